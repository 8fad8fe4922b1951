/*
 * Checks options and main-menu behaviour across launches: the sound and music switches and their
 * saving, Escape as both back and quit, the Play Games sign-in switch and the reports it allows,
 * and the link buttons and rating prompt. Each test reads the lines that the stubs and the game
 * print, such as "sound:" or "open URL:".
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void OptionsToggleSoundAndMusicAndKeepThem()
    {
        var game = new Launch();
        // Starts a round, escapes back to the main menu and opens options, so that switching music
        // off stops both menu and game music.
        game.Run("click Back", "click PlayNow", "wait 2", "key Escape", "wait 2", "click Options");
        Assert.Contains("sound stopped: menuClick", game.Run("click AudioEnabler"));
        var musicOff = game.Run("click MusicEnabler");
        Assert.Contains("sound stopped: menuMusic", musicOff);
        Assert.Contains("sound stopped: gameMusic", musicOff);
        Assert.Contains("AudioEnabler[soundOff] MusicEnabler[musicOff]", game.Run("show"));
        // With both switches off, a full round prints no sound at all.
        Assert.DoesNotContain("sound:", game.Run("click BackOptions", "click PlayNow", "hold 8", "release", "wait 30"));

        var next = new Launch(game.save);
        // The next launch keeps both switches off and plays nothing until they are switched on
        // again.
        Assert.DoesNotContain("sound:", next.Run("click closeOtherLORSADEX", "click Options"));
        Assert.Contains("AudioEnabler[soundOff] MusicEnabler[musicOff]", next.Run("show"));
        Assert.Contains("sound: menuClick", next.Run("click AudioEnabler"));
        Assert.Contains("sound: menuMusic", next.Run("click MusicEnabler"));
        Assert.Contains("AudioEnabler[soundOn] MusicEnabler[musicOn]", next.Run("show"));
    }

    [Fact]
    public void EscapeGoesBackToTheMainMenuAndQuitsFromIt()
    {
        var game = new Launch();
        game.Run("click Back", "click Options", "key Escape");
        Assert.Contains("screens: mainMenu\n", game.Run("show"));
        game.Run("click CharacterMenu", "click ChangeHat", "key Escape");
        Assert.Contains("screens: mainMenu\n", game.Run("show"));
        // Escape during a round hides the banner ad and returns to the main menu; at the main
        // menu, Escape asks the host to quit.
        Assert.Contains("ads: banner hidden", game.Run("click PlayNow", "wait 5", "key Escape", "wait 2"));
        Assert.Contains("screens: mainMenu\n", game.Run("show"));
        Assert.False(game.host.Quit);
        game.Run("key Escape");
        Assert.True(game.host.Quit);
    }

    [Fact]
    public void PlayGamesSignInIsToggledSavedAndGatesTheReports()
    {
        var game = new Launch();
        // Before sign-in, the leaderboard button prints nothing.
        Assert.Equal("", game.Run("click LeaderBoards"));
        Assert.Contains("social: sign-in requested", game.Run("click GPlusToggle"));
        Assert.Contains("social: leaderboards shown", game.Run("click LeaderBoards"));
        Assert.Contains("social: achievements shown", game.Run("click Achievements"));
        // This round, played while signed in, reports a landing achievement and a score of 1.
        var round = game.Run("click PlayNow", "hold 23", "release", "wait 90", "hold 8", "release", "wait 30");
        Assert.Contains("play games: achievement YOUR_ACHIEVEMENT_ID_LANDINGS +1", round);
        Assert.Contains("social: score 1 to YOUR_LEADERBOARD_ID_BEST_SCORE", round);

        game = new Launch(game.save);
        // The saved sign-in makes the next launch request it again at start.
        Assert.Contains("social: sign-in requested", game.started);
        Assert.Equal(1, SaveManager.gPlusEnabled);
        Assert.Contains("play games: signed out", game.Run("click closeOtherLORSADEX", "click Options", "click GPlusToggle"));
        Assert.Contains("GPlusToggle[signedOut]", game.Run("show"));
        round = game.Run("click BackOptions", "click PlayNow", "hold 23", "release", "wait 90", "hold 8", "release", "wait 30");
        // After signing out, the same round reports nothing, and Achievements then asks for
        // sign-in instead of showing the list.
        Assert.DoesNotContain("social:", round);
        Assert.DoesNotContain("play games:", round);
        Assert.Contains("social: sign-in requested", game.Run("click BackFromGame", "wait 2", "click Achievements"));
    }

    [Fact]
    public void LinksOpenTheirAddressesAndRatingStopsThePrompt()
    {
        var game = new Launch();
        SaveManager.bestScore = 12;
        Assert.Contains("open URL: http://twitter.com/", game.Run("click Back", "click Twitter"));
        // The best score of 12 is put into the tweet text, URL-escaped with spaces as '+'.
        Assert.Contains("/intent/tweet?text=I+flipped+12+times+in+", game.Run("click TweetScore"));
        Assert.Contains("open URL: http://play.google.com/store/apps/developer?id=", game.Run("click Website"));
        Assert.Contains("open URL: market://details?id=", game.Run("click RateThisApp"));
        // Rating sets ratedAlready, so the prompt that the seventh launch would add is absent
        // after six more launches.
        Assert.Equal(1, SaveManager.ratedAlready);
        for (var i = 2; i < 8; i++) game = new Launch(game.save);
        Assert.DoesNotContain("rateThisApp", game.Run("show"));
        foreach (var other in new[] { "bingbong", "pivot", "rightytighty" })
        {
            Assert.Contains("open URL: https://play.google.com/store/apps/details?id=", game.Run("click " + other));
        }

        // A save that was never rated gets the prompt by its seventh launch; its own button,
        // RateThisApp2, opens the store page, and the prompt does not come back.
        var prompt = new Launch();
        for (var i = 2; i < 8; i++) prompt = new Launch(prompt.save);
        Assert.Contains("open URL: market://details?id=", prompt.Run("click RateThisApp2"));
        Assert.DoesNotContain("rateThisApp", new Launch(prompt.save).Run("show"));
    }
}
