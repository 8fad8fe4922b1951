/*
 * Drives the main-menu side of the game: on start it loads saved settings, counts launches, picks
 * which panel and prompt to show, prepares a hidden ad banner, starts in-app billing and may sign
 * in to Google Play Games. UI buttons send their names to ButtonPressed, which switches panels,
 * toggles settings and dispatches to the per-item hat and colour methods. Each of those writes to
 * the static SaveManager fields and calls SaveData. ToggleRefresh re-reads those fields to bring
 * button sprites and the character preview back in line. Update handles the Escape key and polls
 * the static backFromTheGame flag to return from gameplay to the main menu.
 */
using System;
using UnityEngine;
using Unibill;
using Unibill.Impl;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GoogleMobileAds.Api;

public class GUIManager : MonoBehaviour
{
    /// <summary>
    /// Each of these panels is shown or hidden only through SetActive, mostly via the paired ON/OFF
    /// methods further down.
    /// </summary>
    public GameObject mainMenu;
    public GameObject optionsMenu;
	public GameObject characterMenu;
	public GameObject hatMenu;
	public GameObject colorMenu;
    public GameObject gameGUI;
    public GameObject otherLORSADEX;
    public GameObject scoreVisible;
    public GameObject googlePlus;
    public GameObject rateThisApp;

    /// <summary>
    /// Set while the Google Play or rate prompt is open. Most buttons in ButtonPressed do nothing
    /// until QuestionsOFF clears it.
    /// </summary>
    public static bool questionOpen = false;
    public static bool disableTouch = false;
    /// <summary>
    /// Set from outside this class. Update checks it every frame, returns to the main menu once,
    /// then clears it.
    /// </summary>
    public static bool backFromTheGame = false;
    public SpriteRenderer GPlusToggleButton;
    /// <summary>
    /// For every two-sprite toggle here, index 0 is the enabled look and index 1 the disabled look.
    /// The toggle methods compare the current sprite against these entries to decide which way to
    /// flip.
    /// </summary>
    public Sprite[] GPlusToggleButtonTextures;
    public SpriteRenderer audioButton;
    public Sprite[] audioButtonTextures;
    public SpriteRenderer musicButton;
    public Sprite[] musicButtonTextures;
    public Transform noAds;
    public Transform noAdsThanks;
    public TextMesh playerBestScoreText;
    /// <summary>
    /// Holds the single live banner. LoadSavedAdsLocation creates it, AdsLocation destroys and
    /// recreates it, and gameplay buttons show it.
    /// </summary>
    private BannerView bannerView;
    public SpriteRenderer adsLocationButton;
    /// <summary>
    /// Index 0 goes with adsLocation 1 (bottom banner) and index 1 with adsLocation 0 (top banner).
    /// </summary>
    public Sprite[] adsLocationButtonTextures;
	/// <summary>
	/// Indexed by SaveManager.charColor, so it needs at least 21 entries for COLOR20.
	/// </summary>
	public Color[] charColor;
	/// <summary>
	/// Static, so other classes can read the tint last applied to the logo character.
	/// </summary>
	public static Color currentColor;
	public SpriteRenderer hat;
	/// <summary>
	/// Indexed by SaveManager.charHat. HAT methods use 1 to 20 and HATS methods use 31 to 38, so
	/// the array must reach index 38.
	/// </summary>
	public Sprite[] hats;
	public GameObject changeHat;
	public GameObject changeColor;
	public GameObject logoChar;

    // Use this for initialization
    void Start()
    {
        Application.targetFrameRate = 60;

		// Must run before anything below reads a SaveManager field.
		SaveManager.LoadData();
        QuestionsOFF();
        questionOpen = false;
        // Incremented and saved straight away, so every launch is counted even if the app closes
        // during this one.
        SaveManager.timesOpened = SaveManager.timesOpened + 1;
        SaveManager.SaveData();
		// Draws the preview from saved values first. The random pick further down may replace
		// these.
		hat.sprite = hats[SaveManager.charHat];
		currentColor = charColor [SaveManager.charColor];
		logoChar.GetComponent<SpriteRenderer> ().color = currentColor;
        
        // The platform is activated before any Social.localUser.Authenticate call below or in
        // GPlusToggle.
        PlayGamesPlatform.DebugLogEnabled = true;
        // Activate the Play Games platform. This will make it the default
        // implementation of Social.Active
        PlayGamesPlatform.Activate();

        // On the first launch the main menu shows directly. On later launches the otherLORSADEX
        // panel shows instead, and HideOtherLORSADEX brings up the main menu when it is closed.
        if (SaveManager.timesOpened == 1)
        {
            mainmenuON();
            optionsOFF();
            characterMenuOFF();
			hatMenuOFF();
			colorMenuOFF();
            gameGUIOFF();
            otherLORSADEX.gameObject.SetActive(false);
        }
        else
        {
            otherLORSADEX.gameObject.SetActive(true);
            mainmenuOFF();
            optionsOFF();
            characterMenuOFF();
			hatMenuOFF();
			colorMenuOFF();
            gameGUIOFF();
        }

        // Reads adsLocation, so it must come after LoadData. It creates the banner hidden; only
        // GoButton and PlayNow show it.
        LoadSavedAdsLocation();

        Unibiller.onBillerReady += (state) =>
        {
            if (state == UnibillState.SUCCESS)
            {
            }
        };

        // Billing is started here because ToggleRefresh and the ad checks call
        // GetPurchaseCount("removeads").
        Unibiller.Initialise();

        // If the player enabled Google Play earlier, sign-in is attempted again silently at every
        // launch.
        if (SaveManager.gPlusEnabled != 0)
        {
            Social.localUser.Authenticate((bool success) =>
            {
            });

        }

        // The sign-in prompt appears only on the first launch and only if Google Play is not
        // enabled. It sets questionOpen so the menu buttons are blocked until the prompt is
        // answered.
        if (SaveManager.timesOpened == 1 && SaveManager.gPlusEnabled == 0)
        {
            questionOpen = true;
            googlePlus.gameObject.SetActive(true);
        }

        // Example: on the 7th launch with ratedAlready 0 the prompt opens, and it keeps opening on
        // every later launch until BackRate or a rate button sets ratedAlready to 1. This cannot
        // coincide with the first-launch prompt, because that one needs timesOpened == 1.
        if (SaveManager.timesOpened >= 7 && SaveManager.ratedAlready == 0)
        {
            questionOpen = true;
            rateThisApp.gameObject.SetActive(true);
        }
		// randChar stays 0 until characterMenuON sets it, so the character is re-rolled on each
		// launch until the player has opened the character menu.
		if (SaveManager.randChar == 0) {
			// The integer Random.Range excludes its maximum. This gives a colour index of 1 to 4
			// and a hat index of 0 to 6.
			SaveManager.charColor = UnityEngine.Random.Range (1, 5);
			SaveManager.charHat = UnityEngine.Random.Range (0, 7);
			hat.sprite = hats[SaveManager.charHat];
			currentColor = charColor [SaveManager.charColor];
			logoChar.GetComponent<SpriteRenderer> ().color = currentColor;
			SaveManager.SaveData ();
		}
    }

    /// <summary>
    /// Dispatches on the button name string. A name that matches no case does nothing.
    /// </summary>
    public void ButtonPressed(string name)
    {
        switch (name)
        {
            case "GoButton":
                if (!questionOpen)
                {
                    Gameplay.goButtonActivated = true;
                    // The banner is shown only while the removeads product has never been bought.
                    if (Unibiller.GetPurchaseCount("removeads") < 1)
                    {
                        bannerView.Show();
                    }
                }
                break;

            case "Options":
                if (!questionOpen)
                {
                    ToggleRefresh();
                    mainmenuOFF();
                    optionsON();
                    AudioManager.Instance.PlayMenuClick();
                }
                break;
            case "CharacterMenu":
                if (!questionOpen)
                {
                    ToggleRefresh();
                    mainmenuOFF();
                    characterMenuON();
                    AudioManager.Instance.PlayMenuClick();
                }
                break;

            // Restoring is not blocked by questionOpen. ToggleRefresh runs right away, so it shows
            // the purchase count as it stands before the restore reports back.
            case "RestorePurchase":
                AudioManager.Instance.PlayMenuClick();
                Unibiller.restoreTransactions();
                ToggleRefresh();
                break;

            case "Back":
                AudioManager.Instance.PlayMenuClick();
                QuestionsOFF();
                break;

            // Closing the rate prompt this way counts as rated, so the prompt from Start never
            // comes back.
            case "BackRate":
                AudioManager.Instance.PlayMenuClick();
                SaveManager.ratedAlready = 1;
                SaveManager.SaveData();
                QuestionsOFF();
                break;

            // Returns from options or the character menu. Every sub-panel is closed, because any
            // of them may be open.
            case "BackOptions":
                AudioManager.Instance.PlayMenuClick();
                ToggleRefresh();
                QuestionsOFF();
                mainmenuON();
                optionsOFF();
				characterMenuOFF();
				hatMenuOFF();
				colorMenuOFF();
                break;

            case "BackFromGame":
                if (!questionOpen)
                {
                    // The flag is handed to Gameplay; leaving the game screen is then driven by
                    // backFromTheGame in Update.
                    Gameplay.backToMainCheck = true;
                    BackFromGame();
                    AudioManager.Instance.PlayMenuClick();
                }
                break;

            case "PlayNow":
                if (!questionOpen)
                {
                    AudioManager.Instance.PlayMenuClick();
                    StartGame();
                    // Same banner rule as GoButton. StartGame has already swapped the main menu
                    // for the game GUI.
                    Gameplay.goButtonActivated = true;
                    if (Unibiller.GetPurchaseCount("removeads") < 1)
                    {
                        bannerView.Show();
                    }
                }
                break;

            // The setting is changed first. AudioToggle then only flips the sprite to match,
            // without reading the saved value.
            case "AudioEnabler":
                AudioManager.Instance.ChangeAudioState();
                AudioManager.Instance.PlayMenuClick();
                AudioToggle();
                break;

            case "MusicEnabler":
                AudioManager.Instance.ChangeMusicState();
                AudioManager.Instance.PlayMenuClick();
                MusicToggle();
                break;

            case "LeaderBoards":
                if (!questionOpen)
                {
                    LeaderBoards();
                }
                break;

            case "Achievements":
                if (!questionOpen)
                {
                    Achievements();
                }
                break;

            case "RateThisApp":
                // The rate buttons also close any open prompt. RateThisApp2 skips the questionOpen
                // guard, so it works from inside the rate prompt itself.
                if (!questionOpen)
                {
                    RateThisApp();
                    QuestionsOFF();
                }
                break;

            case "RateThisApp2":
                RateThisApp2();
                QuestionsOFF();
                break;

            // A purchase starts only if removeads is not owned yet. The refresh right after it
            // still shows the old state, because the purchase result comes back later.
            case "NoAds":
                if (!questionOpen)
                {

                    if (Unibiller.GetPurchaseCount("removeads") < 1)
                    {
                        Unibiller.initiatePurchase("removeads");

                    }

                    ToggleRefresh();
                    QuestionsOFF();
                }
                break;

            // Refreshing first syncs the sprite with gPlusEnabled. GPlusToggle decides its
            // direction from that sprite.
            case "GPlusToggle":
                ToggleRefresh();
                GPlusToggle();
                QuestionsOFF();
                AudioManager.Instance.PlayMenuClick();
                break;

            case "Twitter":
                Application.OpenURL("http://twitter.com/cysanex");
                break;

            case "TweetScore":
                // The whole message, including the best score, is escaped so it can go into the
                // query string.
                Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL("I flipped " + SaveManager.bestScore.ToString() + " times in Flip Flop by @cysanex #android https://goo.gl/I25F9z"));
                break;

            case "Website":
                Application.OpenURL("http://play.google.com/store/apps/developer?id=Cysanex+Studios");
                break;

            case "closeOtherLORSADEX":
                AudioManager.Instance.PlayMenuClick();
                HideOtherLORSADEX();
                break;

            case "bingbong":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.LORSADEX.bingbong");
                break;

            case "pivot":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.LORSADEX.pivot");
                break;

            case "rightytighty":
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.LORSADEX.rightytighty");
                break;

            case "AdsLocation":
                // The banner's position is switched without reading questionOpen.
                AdsLocation();
                break;
				case "ChangeColor":
				colorMenuON();
				break;
			case "ChangeHat":
				hatMenuON();
				break;
			// Closes both character sub-menus and, through hatMenuOFF, brings the change buttons
			// back.
			case "BackCharSub":
				hatMenuOFF();
				colorMenuOFF();
				break;
			// HAT01 to HAT20 map to hats[1] to hats[20] and charHat 1 to 20.
			case "HAT01":
				HAT01();
				break;
			case "HAT02":
				HAT02();
				break;
			case "HAT03":
				HAT03();
				break;
			case "HAT04":
				HAT04();
				break;
			case "HAT05":
				HAT05();
				break;
			case "HAT06":
				HAT06();
				break;
			case "HAT07":
				HAT07();
				break;
			case "HAT08":
				HAT08();
				break;
			case "HAT09":
				HAT09();
				break;
			case "HAT10":
				HAT10();
				break;
			case "HAT11":
				HAT11();
				break;
			case "HAT12":
				HAT12();
				break;
			case "HAT13":
				HAT13();
				break;
			case "HAT14":
				HAT14();
				break;
			case "HAT15":
				HAT15();
				break;
			case "HAT16":
				HAT16();
				break;
			case "HAT17":
				HAT17();
				break;
			case "HAT18":
				HAT18();
				break;
			case "HAT19":
				HAT19();
				break;
			case "HAT20":
				HAT20();
				break;
			// Each HATSnn equips a special hat. Each HATSnnL spends jump points to unlock it.
			case "HATS01":
				HATS01();
				break;
			case "HATS01L":
				HATS01L();
				break;
			case "HATS02":
				HATS02();
				break;
			case "HATS02L":
				HATS02L();
				break;
			case "HATS03":
				HATS03();
				break;
			case "HATS03L":
				HATS03L();
				break;
			case "HATS04":
				HATS04();
				break;
			case "HATS04L":
				HATS04L();
				break;
			case "HATS05":
				HATS05();
				break;
			case "HATS05L":
				HATS05L();
				break;
			case "HATS06":
				HATS06();
				break;
			case "HATS06L":
				HATS06L();
				break;
			case "HATS07":
				HATS07();
				break;
			case "HATS07L":
				HATS07L();
				break;
			case "HATS08":
				HATS08();
				break;
			case "HATS08L":
				HATS08L();
				break;
			// COLOR01 to COLOR20 set charColor 1 to 20.
			case "COLOR01":
				COLOR01();
				break;
			case "COLOR02":
				COLOR02();
				break;
			case "COLOR03":
				COLOR03();
				break;
			case "COLOR04":
				COLOR04();
				break;
			case "COLOR05":
				COLOR05();
				break;
			case "COLOR06":
				COLOR06();
				break;
			case "COLOR07":
				COLOR07();
				break;
			case "COLOR08":
				COLOR08();
				break;
			case "COLOR09":
				COLOR09();
				break;
			case "COLOR10":
				COLOR10();
				break;
			case "COLOR11":
				COLOR11();
				break;
			case "COLOR12":
				COLOR12();
				break;
			case "COLOR13":
				COLOR13();
				break;
			case "COLOR14":
				COLOR14();
				break;
			case "COLOR15":
				COLOR15();
				break;
			case "COLOR16":
				COLOR16();
				break;
			case "COLOR17":
				COLOR17();
				break;
			case "COLOR18":
				COLOR18();
				break;
			case "COLOR19":
				COLOR19();
				break;
			case "COLOR20":
				COLOR20();
				break;
        }
    }

    /// <summary>
    /// Only adsLocation values 1 (bottom) and 0 (top) create a banner. Either way, the ad loads
    /// while the banner stays hidden.
    /// </summary>
    private void LoadSavedAdsLocation()
    {
        if (SaveManager.adsLocation == 1)
        {
            bannerView = new BannerView("YOUR_ADMOB_BANNER_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
            AdRequest request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID_1").AddTestDevice("YOUR_TEST_DEVICE_ID_2").Build();
            bannerView.LoadAd(request);
            bannerView.Hide();
        }

        if (SaveManager.adsLocation == 0)
        {
            bannerView = new BannerView("YOUR_ADMOB_BANNER_UNIT_ID", AdSize.Banner, AdPosition.Top);
            AdRequest request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID_1").AddTestDevice("YOUR_TEST_DEVICE_ID_2").Build();
            bannerView.LoadAd(request);
            bannerView.Hide();
        }
    }

    /// <summary>
    /// The new position comes from the button's current sprite, not from adsLocation. If the sprite
    /// shows top (index 1), the banner moves to the bottom, and the other way round.
    /// </summary>
    private void AdsLocation()
    {
        if (adsLocationButton.sprite == adsLocationButtonTextures[1])
        {
            adsLocationButton.sprite = adsLocationButtonTextures[0];
            SaveManager.adsLocation = 1;
            // The old banner is destroyed before the replacement is made, so only one banner
            // exists at a time.
            bannerView.Destroy();
            bannerView = new BannerView("YOUR_ADMOB_BANNER_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
            AdRequest request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID_1").AddTestDevice("YOUR_TEST_DEVICE_ID_2").Build();
            bannerView.LoadAd(request);
            bannerView.Hide();
            SaveManager.SaveData();
        }
        else
        {
            adsLocationButton.sprite = adsLocationButtonTextures[1];
            SaveManager.adsLocation = 0;
            bannerView.Destroy();
            bannerView = new BannerView("YOUR_ADMOB_BANNER_UNIT_ID", AdSize.Banner, AdPosition.Top);
            AdRequest request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID_1").AddTestDevice("YOUR_TEST_DEVICE_ID_2").Build();
            bannerView.LoadAd(request);
            bannerView.Hide();
            SaveManager.SaveData();
        }
    }

    /// <summary>
    /// Closes the panel shown on later launches, then opens the main menu with every other panel
    /// closed.
    /// </summary>
    private void HideOtherLORSADEX()
    {
        otherLORSADEX.gameObject.SetActive(false);

        mainmenuON();
        optionsOFF();
        gameGUIOFF();
		characterMenuOFF();
		hatMenuOFF();
		colorMenuOFF();
    }

    /// <summary>
    /// The game GUI replaces the main menu. Gameplay itself starts through
    /// Gameplay.goButtonActivated, which the callers set.
    /// </summary>
    private void StartGame()
    {
        mainmenuOFF();
        gameGUION();
    }

    private void Share()
    {
    }

    /// <summary>
    /// Rebuilds every toggle sprite, the ad buttons and the character preview from SaveManager and
    /// the purchase count. The toggle methods flip sprites in place, so this method is what brings
    /// them back in line with saved state.
    /// </summary>
    private void ToggleRefresh()
    {

        if (SaveManager.gPlusEnabled == 1)
        {
            GPlusToggleButton.sprite = GPlusToggleButtonTextures[0];
        }
        else
        {
            GPlusToggleButton.sprite = GPlusToggleButtonTextures[1];
        }

        if (SaveManager.audioEnabled == 1)
        {
            audioButton.sprite = audioButtonTextures[0];
        }
        else
        {
            audioButton.sprite = audioButtonTextures[1];
        }

        if (SaveManager.musicEnabled == 1)
        {
            musicButton.sprite = musicButtonTextures[0];
        }
        else
        {
            musicButton.sprite = musicButtonTextures[1];
        }

        // The ads position button is only updated while ads are still active. Once removeads is
        // owned, the next block hides it.
        if (Unibiller.GetPurchaseCount("removeads") < 1)
        {
            if (SaveManager.adsLocation == 1)
            {
                adsLocationButton.sprite = adsLocationButtonTextures[0];

            }
            else
            {
                adsLocationButton.sprite = adsLocationButtonTextures[1];
            }
        }

        // After a purchase, the no-ads button is swapped for the thank-you object.
        if (Unibiller.GetPurchaseCount("removeads") >= 1)
        {
            noAds.gameObject.SetActive(false);
            noAdsThanks.gameObject.SetActive(true);
            adsLocationButton.gameObject.SetActive(false);
        }
        else
        {
            noAds.gameObject.SetActive(true);
            noAdsThanks.gameObject.SetActive(false);
        }
		// Brings the preview back to the saved hat and colour. COLOR methods change only the saved
		// index, and the new tint appears here or in characterMenuOFF.
		hat.sprite = hats[SaveManager.charHat];
		currentColor = charColor [SaveManager.charColor];
		logoChar.GetComponent<SpriteRenderer> ().color = currentColor;
    }

    /// <summary>
    /// The direction comes from the sprite. A disabled sprite means sign in, and anything else
    /// means sign out.
    /// </summary>
    public void GPlusToggle()
    {
        if (GPlusToggleButton.sprite == GPlusToggleButtonTextures[1])
        {
            GPlusToggleButton.sprite = GPlusToggleButtonTextures[0];
            SaveManager.gPlusEnabled = 1;
            Social.localUser.Authenticate((bool success) =>
            {
                // If sign-in fails, calling this method again takes the other branch, because the
                // sprite was already set to enabled. That signs out and turns the setting back to
                // 0.
                if (!success) GPlusToggle();
            });
            Debug.Log("GooglePlus Logging In Toggle");
            SaveManager.SaveData();
        }
        else
        {
            GPlusToggleButton.sprite = GPlusToggleButtonTextures[1];
            // Signing out also saves gPlusEnabled as 0, so Start will not try to sign in silently
            // next launch.
            PlayGamesPlatform.Instance.SignOut();
            Debug.Log("GooglePlus SIGN OUT");
            SaveManager.gPlusEnabled = 0;
            SaveManager.SaveData();
        }
    }

    /// <summary>
    /// Opens the store listing and marks the app as rated, so the launch-count prompt in Start
    /// stops appearing.
    /// </summary>
    public void RateThisApp() {
        Application.OpenURL("market://details?id=com.LORSADEX.flipflop");
        SaveManager.ratedAlready = 1;
        SaveManager.SaveData();

    }

    public void RateThisApp2() {
        Application.OpenURL("market://details?id=com.LORSADEX.flipflop");
        SaveManager.ratedAlready = 1;
        SaveManager.SaveData();

    }

    /// <summary>
    /// Flips the sprite from whatever it currently shows. If it has drifted from the saved state,
    /// the next ToggleRefresh corrects it.
    /// </summary>
    public void AudioToggle()
    {
        if (audioButton.sprite == audioButtonTextures[1])
        {
            audioButton.sprite = audioButtonTextures[0];
        }
        else
        {
            audioButton.sprite = audioButtonTextures[1];
        }
    }

    public void MusicToggle()
    {

        if (musicButton.sprite == musicButtonTextures[1])
        {
            musicButton.sprite = musicButtonTextures[0];
        }
        else
        {
            musicButton.sprite = musicButtonTextures[1];
        }
    }

    /// <summary>
    /// When Google Play is off, this starts sign-in instead of showing the leaderboard. The player
    /// must press the button again after signing in.
    /// </summary>
    public void LeaderBoards()
    {
        if (SaveManager.gPlusEnabled != 0)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            GPlusToggle();
        }
    }

    public void Achievements()
    {
        if (SaveManager.gPlusEnabled != 0)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            GPlusToggle();
        }
    }

    /// <summary>
    /// Opening the main menu always refreshes the toggles and preview, so it reflects changes made
    /// in other panels.
    /// </summary>
    public void mainmenuON()
    {
        mainMenu.gameObject.SetActive(true);
        ToggleRefresh();
    }
    public void mainmenuOFF()
    {
        mainMenu.gameObject.SetActive(false);
    }

    public void optionsON()
    {
        optionsMenu.gameObject.SetActive(true);
    }
    public void optionsOFF()
    {
        optionsMenu.gameObject.SetActive(false);
    }

	/// <summary>
	/// Marks randChar in memory without calling SaveData. This stops the re-roll in Start once some
	/// later save writes it.
	/// </summary>
	public void characterMenuON()
	{
		characterMenu.gameObject.SetActive(true);
		SaveManager.randChar = 1;
	}
	/// <summary>
	/// Closing the character menu also reapplies the saved hat and colour, which is where a COLOR
	/// choice first becomes visible.
	/// </summary>
	public void characterMenuOFF()
	{
		characterMenu.gameObject.SetActive(false);
		hat.sprite = hats[SaveManager.charHat];
		currentColor = charColor [SaveManager.charColor];
		logoChar.GetComponent<SpriteRenderer> ().color = currentColor;
	}

	/// <summary>
	/// Sets refreshHats so CharacterMenu redraws the hat list. It also hides the two change buttons
	/// while the hat list is open.
	/// </summary>
	public void hatMenuON()
	{
		CharacterMenu.refreshHats = true;
		hatMenu.gameObject.SetActive(true);
		changeHat.gameObject.SetActive(false);
		changeColor.gameObject.SetActive(false);
	}
	public void hatMenuOFF()
	{
		hatMenu.gameObject.SetActive(false);
		changeHat.gameObject.SetActive(true);
		changeColor.gameObject.SetActive(true);
	}

	public void colorMenuON()
	{
		colorMenu.gameObject.SetActive(true);

	}
	public void colorMenuOFF()
	{
		colorMenu.gameObject.SetActive(false);
	}

    public void gameGUION()
    {
        gameGUI.gameObject.SetActive(true);
    }
    public void gameGUIOFF()
    {
        gameGUI.gameObject.SetActive(false);
    }

    public static void BackFromGame()
    {
    }

    /// <summary>
    /// Hides both prompts and clears questionOpen, which unblocks the menu buttons in
    /// ButtonPressed.
    /// </summary>
    public void QuestionsOFF()
    {
        googlePlus.gameObject.SetActive(false);
        rateThisApp.gameObject.SetActive(false);
        questionOpen = false;
    }

    /// <summary>
    /// Runs every frame. It handles Escape and returns from gameplay when backFromTheGame is set.
    /// </summary>
    void Update()
    {

        // Quit game if Escape pressed
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // These are separate ifs, not else-ifs. The main-menu check comes first, so a later
            // branch that reopens the main menu does not also quit on the same key press.
            if (mainMenu.gameObject.activeSelf == true)
            {
                Application.Quit();
            }
            if (optionsMenu.gameObject.activeSelf == true)
            {
                QuestionsOFF();
                mainmenuON();
                optionsOFF();
            }
			if (characterMenu.gameObject.activeSelf == true)
			{
				QuestionsOFF();
				mainmenuON();
				optionsOFF();
				colorMenuOFF();
				hatMenuOFF();
				characterMenuOFF();
			}

            // During play, Escape only sets the flag on Gameplay; the return to the menu happens
            // through backFromTheGame.
            if (gameGUI.gameObject.activeSelf == true)
            {
                Gameplay.backToMainCheck = true;
            }
        }
        if (backFromTheGame == true)
        {
            // The banner is hidden when leaving the game, so it only appears during play.
            bannerView.Hide();
            mainmenuON();
            optionsOFF();
            gameGUIOFF();
            backFromTheGame = false;
        }
    }


	/// <summary>
	/// Stores the colour index and closes the colour menu. The logo keeps its old tint until
	/// ToggleRefresh or characterMenuOFF reapplies charColor.
	/// </summary>
	public void COLOR01()
	{
		SaveManager.charColor = 1;
		SaveManager.SaveData();
		colorMenuOFF();
	}
	public void COLOR02()
	{
		SaveManager.charColor = 2;
		SaveManager.SaveData();
		colorMenuOFF();
	}
	public void COLOR03()
	{
		SaveManager.charColor = 3;
		SaveManager.SaveData();
		colorMenuOFF();
	}
	public void COLOR04()
	{
		SaveManager.charColor = 4;
		SaveManager.SaveData();
		colorMenuOFF();
	}
	public void COLOR05()
	{
		SaveManager.charColor = 5;
		SaveManager.SaveData();
		colorMenuOFF();
	}
	public void COLOR06()
	{
		SaveManager.charColor = 6;
		SaveManager.SaveData();
		colorMenuOFF();
	}
	public void COLOR07()
	{
		SaveManager.charColor = 7;
		SaveManager.SaveData();
		colorMenuOFF();
	}
	public void COLOR08()
	{
		SaveManager.charColor = 8;
		SaveManager.SaveData();
		colorMenuOFF();
	}
	public void COLOR09()
	{
		SaveManager.charColor = 9;
		SaveManager.SaveData();
		colorMenuOFF();
	}
	public void COLOR10()
	{
		SaveManager.charColor = 10;
		SaveManager.SaveData();
		colorMenuOFF();
	}
	public void COLOR11()
	{
		SaveManager.charColor = 11;
		SaveManager.SaveData();
		colorMenuOFF();
	}
	public void COLOR12()
	{
		SaveManager.charColor = 12;
		SaveManager.SaveData();
		colorMenuOFF();
	}
	public void COLOR13()
	{
		SaveManager.charColor = 13;
		SaveManager.SaveData();
		colorMenuOFF();
	}
	public void COLOR14()
	{
		SaveManager.charColor = 14;
		SaveManager.SaveData();
		colorMenuOFF();
	}
	public void COLOR15()
	{
		SaveManager.charColor = 15;
		SaveManager.SaveData();
		colorMenuOFF();
	}
	public void COLOR16()
	{
		SaveManager.charColor = 16;
		SaveManager.SaveData();
		colorMenuOFF();
	}
	public void COLOR17()
	{
		SaveManager.charColor = 17;
		SaveManager.SaveData();
		colorMenuOFF();
	}
	public void COLOR18()
	{
		SaveManager.charColor = 18;
		SaveManager.SaveData();
		colorMenuOFF();
	}
	public void COLOR19()
	{
		SaveManager.charColor = 19;
		SaveManager.SaveData();
		colorMenuOFF();
	}
	public void COLOR20()
	{
		SaveManager.charColor = 20;
		SaveManager.SaveData();
		colorMenuOFF();
	}


	/// <summary>
	/// Unlike colours, a hat change updates the preview sprite at once, then saves and closes the
	/// hat menu.
	/// </summary>
	public void HAT01()
	{
		hat.sprite = hats[1];
		SaveManager.charHat = 1;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HAT02()
	{
		hat.sprite = hats[2];
		SaveManager.charHat = 2;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HAT03()
	{
		hat.sprite = hats[3];
		SaveManager.charHat = 3;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HAT04()
	{
		hat.sprite = hats[4];
		SaveManager.charHat = 4;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HAT05()
	{
		hat.sprite = hats[5];
		SaveManager.charHat = 5;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HAT06()
	{
		hat.sprite = hats[6];
		SaveManager.charHat = 6;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HAT07()
	{
		hat.sprite = hats[7];
		SaveManager.charHat = 7;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HAT08()
	{
		hat.sprite = hats[8];
		SaveManager.charHat = 8;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HAT09()
	{
		hat.sprite = hats[9];
		SaveManager.charHat = 9;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HAT10()
	{
		hat.sprite = hats[10];
		SaveManager.charHat = 10;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HAT11()
	{
		hat.sprite = hats[11];
		SaveManager.charHat = 11;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HAT12()
	{
		hat.sprite = hats[12];
		SaveManager.charHat = 12;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HAT13()
	{
		hat.sprite = hats[13];
		SaveManager.charHat = 13;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HAT14()
	{
		hat.sprite = hats[14];
		SaveManager.charHat = 14;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HAT15()
	{
		hat.sprite = hats[15];
		SaveManager.charHat = 15;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HAT16()
	{
		hat.sprite = hats[16];
		SaveManager.charHat = 16;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HAT17()
	{
		hat.sprite = hats[17];
		SaveManager.charHat = 17;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HAT18()
	{
		hat.sprite = hats[18];
		SaveManager.charHat = 18;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HAT19()
	{
		hat.sprite = hats[19];
		SaveManager.charHat = 19;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HAT20()
	{
		hat.sprite = hats[20];
		SaveManager.charHat = 20;
		SaveManager.SaveData();
		hatMenuOFF();
	}



	/// <summary>
	/// Special hats occupy hats[31] to hats[38]. Equipping one does not read its hatS unlock flag
	/// here.
	/// </summary>
	public void HATS01()
	{
		hat.sprite = hats[31];
		SaveManager.charHat = 31;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	/// <summary>
	/// Unlocks only when the player has enough points. For example, 45 points minus 20 leaves 25.
	/// With 19 points nothing changes, and no sound plays.
	/// </summary>
	public void HATS01L()
	{
		if (SaveManager.jumpPoints >= 20) {
			SaveManager.jumpPoints -= 20;
			SaveManager.hatS01 = 1;
			CharacterMenu.refreshHats = true;
			AudioManager.Instance.PlayPurchase();
			SaveManager.SaveData();
		}
	}
	public void HATS02()
	{
		hat.sprite = hats[32];
		SaveManager.charHat = 32;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HATS02L()
	{
		if (SaveManager.jumpPoints >= 30) {
			SaveManager.jumpPoints -= 30;
			SaveManager.hatS02 = 1;
			CharacterMenu.refreshHats = true;
			AudioManager.Instance.PlayPurchase();
			SaveManager.SaveData();
		}
	}
	public void HATS03()
	{
		hat.sprite = hats[33];
		SaveManager.charHat = 33;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HATS03L()
	{
		if (SaveManager.jumpPoints >= 10) {
			SaveManager.jumpPoints -= 10;
			SaveManager.hatS03 = 1;
			CharacterMenu.refreshHats = true;
			AudioManager.Instance.PlayPurchase();
			SaveManager.SaveData();
		}
	}
	public void HATS04()
	{
		hat.sprite = hats[34];
		SaveManager.charHat = 34;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HATS04L()
	{
		if (SaveManager.jumpPoints >= 75) {
			SaveManager.jumpPoints -= 75;
			SaveManager.hatS04 = 1;
			CharacterMenu.refreshHats = true;
			AudioManager.Instance.PlayPurchase();
			SaveManager.SaveData();
		}
	}
	public void HATS05()
	{
		hat.sprite = hats[35];
		SaveManager.charHat = 35;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HATS05L()
	{
		if (SaveManager.jumpPoints >= 50) {
			SaveManager.jumpPoints -= 50;
			SaveManager.hatS05 = 1;
			CharacterMenu.refreshHats = true;
			AudioManager.Instance.PlayPurchase();
			SaveManager.SaveData();
		}
	}
	public void HATS06()
	{
		hat.sprite = hats[36];
		SaveManager.charHat = 36;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HATS06L()
	{
		if (SaveManager.jumpPoints >= 150) {
			SaveManager.jumpPoints -= 150;
			SaveManager.hatS06 = 1;
			CharacterMenu.refreshHats = true;
			AudioManager.Instance.PlayPurchase();
			SaveManager.SaveData();
		}
	}
	public void HATS07()
	{
		hat.sprite = hats[37];
		SaveManager.charHat = 37;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HATS07L()
	{
		if (SaveManager.jumpPoints >= 150) {
			SaveManager.jumpPoints -= 150;
			SaveManager.hatS07 = 1;
			CharacterMenu.refreshHats = true;
			AudioManager.Instance.PlayPurchase();
			SaveManager.SaveData();
		}
	}
	public void HATS08()
	{
		hat.sprite = hats[38];
		SaveManager.charHat = 38;
		SaveManager.SaveData();
		hatMenuOFF();
	}
	public void HATS08L()
	{
		// This is the most expensive unlock. Exactly 250 points is enough and leaves 0.
		if (SaveManager.jumpPoints >= 250) {
			SaveManager.jumpPoints -= 250;
			SaveManager.hatS08 = 1;
			CharacterMenu.refreshHats = true;
			AudioManager.Instance.PlayPurchase();
			SaveManager.SaveData();
		}
	}
}
