/*
 * Holds the game's settings and progress as static ints shared with other classes, and mirrors
 * each one to PlayerPrefs under a fixed key. LoadData fills the fields from storage. If the
 * "FirstTime" marker is absent, it calls SaveData instead, which writes the current in-code values
 * as defaults and creates the marker so later launches read them back. Adding a field requires a
 * matching key string in both methods.
 */
using UnityEngine;

public static class SaveManager {
    
    /// <summary>
    /// Everything stored is an int because PlayerPrefs.SetInt and GetInt are the only calls used;
    /// flags use these ints as well as counters.
    /// </summary>
    public static int showAd;
    public static int hatS01;
    public static int hat09;
    public static int hatS02;
    public static int hat10;
    public static int hatS03;
    public static int hat15;
    public static int hatS04;
    public static int hat18;
    public static int hatS05;
    public static int hat22;
    public static int hatS06;
    public static int hatS07;
    public static int hatS08;
    public static int jumpPoints;
    public static int randChar;
    public static int charColor;
    public static int charHat;
    public static int timesOpened;
    public static int gamesPlayed;
    public static int totalPoints;
    public static int bestScore;
    public static int rateThisApp;
    public static int ratedAlready;
    public static int gPlusEnabled;
    public static int adsDisabled;
    /// <summary>
    /// Only adsLocation, audioEnabled and musicEnabled start at non-zero values, and those reach
    /// storage only through the first-run SaveData.
    /// </summary>
    public static int adsLocation = 1;
    /// <summary>
    /// Neither LoadData nor SaveData reads or writes publicKey, so it always keeps this in-code
    /// value.
    /// </summary>
    public static string publicKey = "YOUR_LICENSE_PUBLIC_KEY";
    public static int audioEnabled = 1;
    public static int musicEnabled = 1;

    public static void LoadData() {
        // "FirstTime" is the marker that tells a first launch apart from later ones; SaveData
        // always sets it to 1.
        if (!PlayerPrefs.HasKey("FirstTime")) {
            SaveData();
        }
        else {
            // GetInt without a default returns 0 for a missing key. A key added after the first
            // save therefore loads as 0, not as the field's initializer; audioEnabled, for
            // example, would load as 0.
            showAd = PlayerPrefs.GetInt("showAd");
            hat09 = PlayerPrefs.GetInt("hat09");
            hatS01 = PlayerPrefs.GetInt("hatS01");
            hat09 = PlayerPrefs.GetInt("hat09");
            hatS02 = PlayerPrefs.GetInt("hatS02"); 
            hat10 = PlayerPrefs.GetInt("hat10");
            hatS03 = PlayerPrefs.GetInt("hatS03");
            hat15 = PlayerPrefs.GetInt("hat15");
            hatS04 = PlayerPrefs.GetInt("hatS04");
            hat18 = PlayerPrefs.GetInt("hat18");
            hatS05 = PlayerPrefs.GetInt("hatS05");
            hat22 = PlayerPrefs.GetInt("hat22");
            hatS06 = PlayerPrefs.GetInt("hatS06");
            hatS07 = PlayerPrefs.GetInt("hatS07");
            hatS08 = PlayerPrefs.GetInt("hatS08");
            jumpPoints = PlayerPrefs.GetInt("jumpPoints");
            randChar = PlayerPrefs.GetInt("randChar");
            charColor = PlayerPrefs.GetInt("charColor");
            charHat = PlayerPrefs.GetInt("charHat");
            adsLocation = PlayerPrefs.GetInt("adsLocation");
            // Several keys contain spaces or differ in case from their field names, such as "Times
            // Opened" for timesOpened. The key strings are what must match between the two
            // methods.
            timesOpened = PlayerPrefs.GetInt("Times Opened");
            gamesPlayed = PlayerPrefs.GetInt("Games Played");
            totalPoints = PlayerPrefs.GetInt("Total Points");
            bestScore = PlayerPrefs.GetInt("Best Score");
            rateThisApp = PlayerPrefs.GetInt("RateThisApp");
            ratedAlready = PlayerPrefs.GetInt("RatedAlready");
            audioEnabled = PlayerPrefs.GetInt("AudioEnabled");
            musicEnabled = PlayerPrefs.GetInt("MusicEnabled");
            gPlusEnabled = PlayerPrefs.GetInt("GplusEnabled");
            adsDisabled = PlayerPrefs.GetInt("AdsDisabled");
        }
    }

    public static void SaveData() {
        // Writing the marker in the same pass as the values means a later LoadData finds every key
        // present.
        PlayerPrefs.SetInt("FirstTime", 1);
        PlayerPrefs.SetInt("showAd", showAd);
        PlayerPrefs.SetInt("hatS01", hatS01);
        PlayerPrefs.SetInt("hat09", hat09);
        PlayerPrefs.SetInt("hatS02", hatS02);
        PlayerPrefs.SetInt("hat10", hat10);
        PlayerPrefs.SetInt("hatS03", hatS03);
        PlayerPrefs.SetInt("hat15", hat15);
        PlayerPrefs.SetInt("hatS04", hatS04);
        PlayerPrefs.SetInt("hat18", hat18);
        PlayerPrefs.SetInt("hatS05", hatS05);
        PlayerPrefs.SetInt("hat22", hat22);
        PlayerPrefs.SetInt("hatS06", hatS06);
        PlayerPrefs.SetInt("hatS07", hatS07);
        PlayerPrefs.SetInt("hatS08", hatS08);
        PlayerPrefs.SetInt("jumpPoints", jumpPoints);
        PlayerPrefs.SetInt("randChar", randChar);
        PlayerPrefs.SetInt("charColor", charColor);
        PlayerPrefs.SetInt("charHat", charHat);
        PlayerPrefs.SetInt("adsLocation", adsLocation);
        PlayerPrefs.SetInt("Times Opened", timesOpened);
        PlayerPrefs.SetInt("Games Played", gamesPlayed);
        PlayerPrefs.SetInt("Total Points", totalPoints);
        PlayerPrefs.SetInt("Best Score", bestScore);
        PlayerPrefs.SetInt("RateThisApp", rateThisApp);
        PlayerPrefs.SetInt("RatedAlready", ratedAlready);
        PlayerPrefs.SetInt("AudioEnabled", audioEnabled);
        PlayerPrefs.SetInt("MusicEnabled", musicEnabled);
        PlayerPrefs.SetInt("GplusEnabled", gPlusEnabled);
        PlayerPrefs.SetInt("AdsDisabled", adsDisabled);
        // Save writes the preferences to disk at once instead of waiting for the application to
        // quit.
        PlayerPrefs.Save();
    }
}
