/*
 * Builds in code the full object tree that the game's scripts expect, creating each GameObject,
 * adding its components and wiring public fields between them. The constructor runs in a fixed
 * order: camera, GUI and input, then shared sprites, colours and audio, then the menu panels and
 * their buttons, then the logo figure and the GUIManager and CharacterMenu fields, and finally
 * BuildRound and BuildScenery. Find only looks at a panel's direct children, so a button must be
 * made with Buttons under that panel before Find or Toggle names it. BuildScenery reads platform
 * and logoChar, so it has to run after BuildRound and the logo code. The public fields expose the
 * objects that Host reads each frame and prints.
 */
using System.Linq;
using UnityEngine;

// The game's scene as the Unity scene would hold it, built in code: every object with its scripts,
// their public fields wired, blank placeholder sprites and named placeholder clips.
public class GameScene
{
    /// <summary>
    /// Height of charCollider when the figure rests on the platform. BuildRound places the figure
    /// there, and Host.Contacts snaps the body back to it and treats any greater height as being in
    /// the air.
    /// </summary>
    public const float RestY = -0.539f;

    public Camera camera;
    public GameObject charCollider, feet, head, platform, logoChar, charCore;
    public GameObject[] panels;
    public SpriteRenderer logoHat, figureHat;
    public Color[] colors;

    /// <summary>
    /// Counts the buttons made so far across all panels, so that every button gets its own grid
    /// cell in Buttons.
    /// </summary>
    private int buttonCount;

    public GameScene(bool useTouch)
    {
        camera = Make("Main Camera").AddComponent<Camera>();
        camera.transform.localPosition = new Vector3(0, 0, -10);

        var gui = Make("GUI").AddComponent<GUIManager>();
        var input = gui.gameObject.AddComponent<InputManager>();
        input.guiManager = gui;
        input.useTouch = useTouch;

        // Gives 39 sprites named hat00 to hat38. GUIManager, CharacterMenu and Gameplay all
        // receive this same array instance.
        var hats = Sprites("hat", 39);
        // Makes 21 colours that step by 1/20. For example, i = 0 gives (0, 1, 0.5) and i = 20
        // gives (1, 0, 0.5). Host.Show looks up a figure's colour in this array with
        // Array.IndexOf, so any other colour prints as -1.
        colors = Enumerable.Range(0, 21).Select(i => new Color(i / 20f, 1 - i / 20f, 0.5f)).ToArray();
        // BuildAudio returns the GameObject of the game-music AudioSource, which BuildRound hands
        // to Gameplay.
        var gameMusic = BuildAudio();

        // Menus: each button is named as the GUIManager case it sends.
        var mainMenu = Make("mainMenu");
        Buttons(mainMenu, "PlayNow", "Options", "CharacterMenu", "LeaderBoards", "Achievements", "RateThisApp",
            "Twitter", "TweetScore", "Website");
        // SetBestScore goes on menuBestScore, and its text field points at the sibling
        // menuBestScoreText under the same panel.
        Make("menuBestScore", mainMenu).AddComponent<SetBestScore>().bestScoreText = Text("menuBestScoreText", mainMenu);

        var options = Make("optionsMenu");
        Buttons(options, "AudioEnabler", "MusicEnabler", "GPlusToggle", "NoAds", "RestorePurchase", "AdsLocation", "BackOptions");
        // noAdsThanks is an empty child with no button tag. noAds is taken from the button that
        // Buttons made just above.
        gui.noAdsThanks = Make("noAdsThanks", options).transform;
        gui.noAds = Find(options, "NoAds").transform;
        // Toggle puts a SpriteRenderer on the existing button and fills the out array with the on
        // sprite at index 0 and the off sprite at index 1.
        gui.audioButton = Toggle(options, "AudioEnabler", out gui.audioButtonTextures, "soundOn", "soundOff");
        gui.musicButton = Toggle(options, "MusicEnabler", out gui.musicButtonTextures, "musicOn", "musicOff");
        gui.GPlusToggleButton = Toggle(options, "GPlusToggle", out gui.GPlusToggleButtonTextures, "signedIn", "signedOut");
        gui.adsLocationButton = Toggle(options, "AdsLocation", out gui.adsLocationButtonTextures, "adsBottom", "adsTop");

        var characterMenu = Make("characterMenu");
        // BackOptions also exists under optionsMenu, and GPlusToggle exists under both optionsMenu
        // and googlePlus. Find only searches the panel it is given, so the two never clash there.
        Buttons(characterMenu, "ChangeColor", "ChangeHat", "BackOptions");
        var hatMenu = Make("hatMenu", characterMenu);
        // Makes the buttons HAT01 to HAT20. The "00" format keeps two digits.
        Buttons(hatMenu, Enumerable.Range(1, 20).Select(i => "HAT" + i.ToString("00")).ToArray());
        // For i from 1 to 8 this yields HATS01L, HATS01, up to HATS08L, HATS08: 16 buttons, in the
        // same naming that Pair looks up below.
        Buttons(hatMenu, Enumerable.Range(1, 8).SelectMany(i => new[] { "HATS0" + i + "L", "HATS0" + i }).ToArray());
        Buttons(hatMenu, "BackCharSub");
        var colorMenu = Make("colorMenu", characterMenu);
        Buttons(colorMenu, Enumerable.Range(1, 20).Select(i => "COLOR" + i.ToString("00")).ToArray());
        Buttons(colorMenu, "BackCharSub");

        var gameGUI = Make("gameGUI");
        Buttons(gameGUI, "GoButton", "BackFromGame");
        var others = Make("otherGames");
        Buttons(others, "bingbong", "pivot", "rightytighty", "closeOtherLORSADEX");
        var googlePlus = Make("googlePlus");
        Buttons(googlePlus, "GPlusToggle", "Back");
        var rate = Make("rateThisApp");
        Buttons(rate, "RateThisApp2", "BackRate");
        // Holds the nine panels whose active state Host.Show prints as the current screens.
        // hatMenu and colorMenu count as active only while characterMenu is active too.
        panels = new[] { mainMenu, options, characterMenu, hatMenu, colorMenu, gameGUI, others, googlePlus, rate };

        // The logo figure on the menus.
        logoChar = Make("logoChar", null, 0, 2);
        logoChar.AddComponent<SpriteRenderer>();
        logoHat = Make("logoHat", logoChar).AddComponent<SpriteRenderer>();

        gui.mainMenu = mainMenu;
        gui.optionsMenu = options;
        gui.characterMenu = characterMenu;
        gui.hatMenu = hatMenu;
        gui.colorMenu = colorMenu;
        gui.gameGUI = gameGUI;
        gui.otherLORSADEX = others;
        gui.googlePlus = googlePlus;
        gui.rateThisApp = rate;
        gui.charColor = colors;
        gui.hat = logoHat;
        gui.hats = hats;
        gui.changeHat = Find(characterMenu, "ChangeHat");
        gui.changeColor = Find(characterMenu, "ChangeColor");
        gui.logoChar = logoChar;

        var shop = characterMenu.AddComponent<CharacterMenu>();
        shop.charColor = colors;
        shop.hat = logoHat;
        shop.logoChar = logoChar;
        shop.hats = hats;
        // Returns the two hat buttons for slot i, in the order HATS0iL then HATS0i, both taken
        // from hatMenu.
        GameObject[] Pair(int i) { return new[] { Find(hatMenu, "HATS0" + i + "L"), Find(hatMenu, "HATS0" + i) }; }
        shop.hatS01 = Pair(1);
        shop.hatS02 = Pair(2);
        shop.hatS03 = Pair(3);
        shop.hatS04 = Pair(4);
        shop.hatS05 = Pair(5);
        shop.hatS06 = Pair(6);
        shop.hatS07 = Pair(7);
        shop.hatS08 = Pair(8);
        // The two prompt texts are passed as GameObjects, while the jump-point text is passed as
        // the TextMesh itself.
        shop.textOFF = Text("shopPrompt", hatMenu, "Buy hats with jump points").gameObject;
        shop.textOFF2 = Text("shopPrompt2", hatMenu, "Flip to earn them").gameObject;
        shop.jumpPointsText = Text("shopJumpPoints", hatMenu);

        // BuildRound must run first because it sets platform, which BuildScenery hands to
        // ResolutionManager.
        BuildRound(hats, gameGUI, gameMusic);
        BuildScenery();
    }

    /// <summary>
    /// Creates an AudioManager with one child AudioSource per player. Only musicPlayer and
    /// GameMusicPlayer get a clip here; every other source starts with none. The loose clips are
    /// stored on the manager itself.
    /// </summary>
    private GameObject BuildAudio()
    {
        var audio = Make("Audio").AddComponent<AudioManager>();
        // Local helper that makes a named child of the audio object with an AudioSource holding
        // the given clip, which may be null.
        AudioSource Source(string name, AudioClip clip = null)
        {
            var source = Make(name, audio.gameObject).AddComponent<AudioSource>();
            source.clip = clip;
            return source;
        }
        audio.musicPlayer = Source("musicPlayer", new AudioClip("menuMusic"));
        audio.buttonPlayer = Source("buttonPlayer");
        audio.ScorePlayer = Source("ScorePlayer");
        audio.FailPlayer = Source("FailPlayer");
        audio.SpringPlayer = Source("SpringPlayer");
        audio.QuietSpringPlayer = Source("QuietSpringPlayer");
        audio.CrouchingPlayer = Source("CrouchingPlayer");
        audio.GameMusicPlayer = Source("GameMusicPlayer", new AudioClip("gameMusic"));
        audio.ExplodePlayer = Source("ExplodePlayer");
        audio.PurchasePlayer = Source("PurchasePlayer");
        audio.LaserPlayer = Source("LaserPlayer");
        audio.menuClickClip = new AudioClip("menuClick");
        audio.successJump = new AudioClip("successJump");
        audio.fail = new[] { new AudioClip("fail1"), new AudioClip("fail2") };
        audio.spring = new[] { new AudioClip("spring1"), new AudioClip("spring2") };
        audio.crouching = new[] { new AudioClip("crouching1"), new AudioClip("crouching2") };
        audio.explode = new AudioClip("explode");
        audio.explode2 = new AudioClip("explode2");
        audio.purchase = new AudioClip("purchase");
        audio.punker = new AudioClip("punker");
        audio.laser = new AudioClip("laser");
        return audio.GameMusicPlayer.gameObject;
    }

    // The figure resting on the platform, its parts, the hat effects and the round's text.
    private void BuildRound(Sprite[] hats, GameObject gameGUI, GameObject gameMusic)
    {
        // Creates Gameplay and wires the camera, the two buttons of gameGUI, the music object, and
        // the three round texts. Each text is passed both as a TextMesh and as the GameObject
        // whose active state shows or hides it.
        var play = Make("Gameplay").AddComponent<Gameplay>();
        play.mainCamera = camera.gameObject;
        play.replayButton = Find(gameGUI, "GoButton");
        play.backButton = Find(gameGUI, "BackFromGame");
        play.GameMusicPlayer = gameMusic;
        play.playerScoreText = Text("score", gameGUI);
        play.scoreVisible = play.playerScoreText.gameObject;
        play.playerHighScoreText = Text("bestScore", gameGUI);
        play.highScoreVisible = play.playerHighScoreText.gameObject;
        play.jumpPointsText = Text("jumpPoints", gameGUI);
        play.jumpPointsVisible = play.jumpPointsText.gameObject;
        play.spinSpeed = 10;
        play.crouchMax = -1.33f;

        // Sits at (0, -1) with the tag Base. Host.Contacts measures the figure's x against this
        // object's x, and passes its Collider as the contact argument.
        platform = Make("platform", null, 0, -1);
        platform.tag = "Base";
        platform.AddComponent<Collider>();
        platform.AddComponent<SpriteRenderer>();
        var layer = platform.AddComponent<SetRenderingLayer>();
        layer.sortingLayer = "Ground";
        layer.sortingOrder = 1;

        // The top-level body of the figure, with mass 0.75. charCore is its child, and the limbs
        // are children of charCore, so they all follow its position.
        charCollider = Make("charCollider", null, 0, RestY);
        charCollider.AddComponent<Rigidbody>().mass = 0.75f;
        charCollider.AddComponent<Collider>();
        charCore = Make("charCore", charCollider);
        charCore.AddComponent<SpriteRenderer>();
        play.charCollider = charCollider;
        play.charCore = charCore;
        // Part reads the charCore field, so charCore has to be set before these calls. Each part
        // gets its own kinematic body and an inactive collider child, handed back through the out
        // field.
        play.charCore2 = Part("charCore2", out play.charCore2Collider);
        play.charArmL = Part("charArmL", out play.charArmLCollider);
        play.charArmR = Part("charArmR", out play.charArmRCollider);
        play.charLegL = Part("charLegL", out play.charLegLCollider);
        play.charLegR = Part("charLegR", out play.charLegRCollider);
        play.charHead = Part("charHead", out play.charHeadCollider);
        play.charArmL.AddComponent<armsUP>().arm = play.charArmL;
        play.charArmR.AddComponent<armsUP>().arm = play.charArmR;
        // figureHat is a child of the head, and Host.Show prints the name of its sprite.
        figureHat = Make("hat", play.charHead).AddComponent<SpriteRenderer>();
        play.hat = figureHat;
        play.hats = hats;
        var blink = Make("eyes", play.charHead).AddComponent<eyeBlink>();
        blink.eyes = blink.gameObject.AddComponent<SpriteRenderer>();
        blink.eyeChoice = Sprites("eyes", 2);
        // Both sweat drops start inactive, at 0.2 left and right and 0.3 above charCore.
        play.sweatDropL = Make("sweatDropL", charCore, -0.2f, 0.3f, false);
        play.sweatDropR = Make("sweatDropR", charCore, 0.2f, 0.3f, false);
        play.charS08 = Make("charS08", charCore).AddComponent<SpriteRenderer>();
        play.charS08Hats = Sprites("jetpack", 3);
        play.charS08particle = Make("charS08particle", charCore, 0, 0, false);
        play.rainbow = Make("rainbow", charCore, 0, 0, false);
        play.batCape = Make("batCape", charCore, 0, 0, false);
        play.punkish = Make("punkish", charCore, 0, 0, false);

        // feet sits 0.4 below the body centre. On a landing upright, and on every frame resting
        // upright, Host sends the trigger messages here, and SendMessage hands them to each script
        // on this object that has the method. headTrigger, 0.4 above, gets OnTriggerEnter only
        // when the figure lands upside down.
        feet = Make("feet", charCollider, 0, -0.4f);
        feet.AddComponent<Collider>();
        feet.AddComponent<coreDetection>();
        feet.AddComponent<pointDetection>();
        head = Make("headTrigger", charCollider, 0, 0.4f);
        head.AddComponent<Collider>();
        head.AddComponent<failDetection>();

        // Effect prefabs: inactive originals that Gameplay copies. Short effects remove themselves;
        // the debris tagged Explode stays until the next round clears it.
        play.successStars = Effect("successStars", true);
        play.upVote = Effect("upVote", true);
        play.downVote = Effect("downVote", true);
        play.lasers = Effect("lasers", true);
        play.charS08liftoff = Effect("charS08liftoff", true);
        play.explode = Effect("explode", false);
        play.explode2 = Effect("explode2", false);
        play.bones = Effect("bones", false);
    }

    /// <summary>
    /// Builds the background, a cloud, a sun that rotates at speed 0.5, and three flippers, then
    /// hands some of their transforms to ResolutionManager.
    /// </summary>
    private void BuildScenery()
    {
        var background = Make("background", null, 0, 0);
        var cloud = Make("cloud", null, 1, 3);
        Make("sun", null, -1, 4).AddComponent<SimpleRotate>().speed = 0.5f;
        for (var i = 0; i < 3; i++)
        {
            // x = i - 1 places flipper1, flipper2 and flipper3 at x = -1, 0 and 1, all at y = -3.
            // Each one gets its own inactive child named flipperRainbow, so that name occurs three
            // times.
            var flipper = Make("flipper" + (i + 1), null, i - 1, -3);
            flipper.AddComponent<Rigidbody>();
            var fly = flipper.AddComponent<ScreenFlipper>();
            fly.screenFlipper = flipper.AddComponent<SpriteRenderer>();
            fly.screenFlippers = Sprites("flipper", 3);
            fly.screenFlippersSpecial = Sprites("flipperSpecial", 2);
            fly.rainbow = Make("flipperRainbow", flipper, 0, 0, false);
        }
        // toScale needs platform from BuildRound, and toCenter needs logoChar from the
        // constructor.
        var fit = Make("ScreenFit").AddComponent<ResolutionManager>();
        fit.toScale = new[] { background.transform, platform.transform };
        fit.toReposition = new[] { cloud.transform };
        fit.toCenter = new[] { logoChar.transform };
        fit.scale4x5 = 1.42f;
        fit.scale3x4 = 1.33f;
        fit.scale2x3 = 1.18f;
        fit.scale10x16 = 1.11f;
        fit.scale9x16 = 1f;
        fit.scale16x9 = 3.16f;
        fit.scale3x5 = 1.07f;
        fit.scaleNOOKTablet = 1.04f;
        fit.scaleNOOKTablet2 = 0.96f;
    }

    /// <summary>
    /// The parent is assigned before the position is set, so x and y are relative to the parent. An
    /// object made inactive still exists and can still be found by name.
    /// </summary>
    private static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var o = new GameObject(name);
        if (parent != null) o.transform.parent = parent.transform;
        o.transform.localPosition = new Vector3(x, y, 0);
        o.SetActive(active);
        return o;
    }

    // Each button sits at a place of its own, away from the figure.
    private void Buttons(GameObject panel, params string[] names)
    {
        foreach (var name in names)
        {
            // Lays the buttons on a grid 10 wide, with cells 2 apart starting at (20, 20). For
            // example, the 13th button (count 12) lands at (24, 22). With the 1 by 1
            // BoxCollider2D, no two boxes overlap.
            var button = Make(name, panel, 20 + buttonCount % 10 * 2, 20 + buttonCount / 10 * 2);
            button.tag = "Button";
            button.AddComponent<BoxCollider2D>();
            buttonCount++;
        }
    }

    /// <summary>
    /// Searches only the panel's direct children. An unknown name gives a null Transform, and
    /// reading .gameObject from it then throws.
    /// </summary>
    private static GameObject Find(GameObject panel, string name)
    {
        return panel.transform.Find(name).gameObject;
    }

    private static SpriteRenderer Toggle(GameObject panel, string name, out Sprite[] states, string on, string off)
    {
        states = new[] { new Sprite(on), new Sprite(off) };
        return Find(panel, name).AddComponent<SpriteRenderer>();
    }

    /// <summary>
    /// Creates a child TextMesh with the given text, which is empty unless one is passed.
    /// </summary>
    private static TextMesh Text(string name, GameObject parent, string text = "")
    {
        var mesh = Make(name, parent).AddComponent<TextMesh>();
        mesh.text = text;
        return mesh;
    }

    /// <summary>
    /// Names each sprite as the name plus a two-digit index. For example, Sprites("eyes", 2) gives
    /// eyes00 and eyes01.
    /// </summary>
    private static Sprite[] Sprites(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => new Sprite(name + i.ToString("00"))).ToArray();
    }

    /// <summary>
    /// Adds the part under charCore, with a SpriteRenderer and a kinematic body that ignores
    /// gravity. Its collider sits on an inactive child named after the part plus "Collider".
    /// </summary>
    private GameObject Part(string name, out Collider collider)
    {
        var part = Make(name, charCore);
        part.AddComponent<SpriteRenderer>();
        var body = part.AddComponent<Rigidbody>();
        body.isKinematic = true;
        body.useGravity = false;
        collider = Make(name + "Collider", part, 0, 0, false).AddComponent<Collider>();
        return part;
    }

    /// <summary>
    /// The effect is top-level and inactive. A short-lived one gets destroyAfter; any other is
    /// tagged Explode instead of getting that script.
    /// </summary>
    private static GameObject Effect(string name, bool shortLived)
    {
        var effect = Make(name, null, 0, 0, false);
        if (shortLived) effect.AddComponent<destroyAfter>();
        else effect.tag = "Explode";
        return effect;
    }
}
