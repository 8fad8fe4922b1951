namespace GoogleMobileAds.Api {
  using System;

  /// <summary>
  /// AD failed to load event arguments.
  /// </summary>
  public class AdFailedToLoadEventArgs : EventArgs {
    /// <summary>
    /// Text supplied with the failure when an ad fails to load.
    /// </summary>
    public string Message { get; set; }
  }
}
