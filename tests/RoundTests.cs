/*
 * Tests a game by driving a scripted harness, Launch, with text commands such as "click X", "hold
 * N", "release", "wait N" and "show", then checking the returned transcript and static state. The
 * static state lives in Gameplay and SaveManager. Most tests start in a round through InRound,
 * then chain jumps: a long hold flips the character, and a short hold of 8 lands badly and ends
 * the round. Saved progress is checked by building a new Launch from game.save, and every lookup
 * goes through Launch.Find, so assertions read the most recently built scene.
 */
using System.Linq;
using UnityEngine;
using Unibill.Impl;
using Xunit;

public class RoundTests
{
    /// <summary>
    /// Optionally runs the beforeStart hook when the Launch is built, then clicks Back and PlayNow
    /// so the test begins inside a round.
    /// </summary>
    private static Launch InRound(System.Action<Host> beforeStart = null)
    {
        var game = new Launch(beforeStart: beforeStart);
        game.Run("click Back", "click PlayNow");
        return game;
    }

    /// <summary>
    /// Looks up the component on every access, so after a new Launch it returns the new scene's
    /// Gameplay, not a stale one.
    /// </summary>
    private static Gameplay Play { get { return Launch.Find("Gameplay").GetComponent<Gameplay>(); } }

    [Fact]
    public void FlipsScoreAndABadLandingEndsTheRound()
    {
        var game = InRound();
        // Holding for 23 steps plays the crouch sound and lowers the core below -0.6.
        Assert.Contains("sound: crouching", game.Run("hold 23"));
        Assert.True(Launch.Find("charCore").transform.localPosition.y < -0.6f);
        // A clean landing scores 1 and raises crouchSpeed from the fresh 0.03 (see the replay
        // test) to 0.031.
        Assert.Contains("sound: successJump", game.Run("release", "wait 90"));
        Assert.Equal(1, Gameplay.playerScore);
        Assert.Equal(0.031f, Play.crouchSpeed);
        // A 60-step hold gives a double flip worth 2, taking the score from 1 to 3 and crouchSpeed
        // to 0.033, which is compared to five decimals.
        game.Run("hold 60", "release", "wait 120");
        Assert.Equal(3, Gameplay.playerScore);
        Assert.Equal(0.033f, Play.crouchSpeed, 5);

        // An 8-step hold is the standard failing jump: fail sound, music stop, head detached and
        // end buttons shown.
        var end = game.Run("hold 8", "release", "wait 30");
        Assert.Contains("sound: fail", end);
        Assert.Contains("sound stopped: gameMusic", end);
        Assert.Null(Launch.Find("charHead").transform.parent);
        Assert.Contains("buttons: GoButton BackFromGame\n", game.Run("show"));
        Assert.Equal(new[] { 3, 3, 1 }, new[] { SaveManager.bestScore, SaveManager.jumpPoints, SaveManager.gamesPlayed });
        // Rebuilding from game.save shows that best score, jump points and games played survive a
        // restart.
        new Launch(game.save);
        Assert.Equal(new[] { 3, 3, 1 }, new[] { SaveManager.bestScore, SaveManager.jumpPoints, SaveManager.gamesPlayed });
    }

    [Fact]
    public void ReplayStartsAFreshRoundAndALowerScoreKeepsTheBest()
    {
        var game = InRound();
        game.Run("hold 23", "release", "wait 90", "hold 8", "release", "wait 30");
        Assert.Contains("sound: gameMusic", game.Run("click GoButton"));
        Assert.Equal(Launch.Find("charCore").transform, Launch.Find("charHead").transform.parent);
        Assert.Contains("buttons: \n", game.Run("show"));
        Assert.Equal(0.03f, Play.crouchSpeed);
        game.Run("hold 8", "release", "wait 30");
        Assert.Equal(new[] { 1, 1, 2 }, new[] { SaveManager.bestScore, SaveManager.jumpPoints, SaveManager.gamesPlayed });
        var back = game.Run("click BackFromGame", "wait 2", "show");
        Assert.Contains("screens: mainMenu\n", back);
        Assert.DoesNotContain("sound: fail", back);
    }

    [Fact]
    public void OnlyALandingWithinTenDegreesOfUprightScores()
    {
        var game = InRound();
        // A 24-step hold lands at exactly 10 degrees, the edge of the window, and still scores.
        game.Run("hold 24", "release", "wait 90");
        Assert.Equal(10f, Launch.Find("charCollider").transform.localEulerAngles.z, 3);
        Assert.Equal(1, Gameplay.playerScore);

        game = InRound();
        // A 22-step hold lands at 340, that is -20 degrees, so no point is scored and the next
        // jump stays blocked.
        game.Run("hold 22", "release", "wait 90");
        Assert.Equal(340f, Launch.Find("charCollider").transform.localEulerAngles.z, 3);
        Assert.Equal(0, Gameplay.playerScore);
        Assert.False(Gameplay.readyToJump);

        // A hop lands upright after 10 degrees of spin, outside both flip windows: no point, and the landing damping ends.
        game = InRound();
        game.Run("hold 2", "release", "wait 60");
        Assert.Equal(new[] { 0f, 10f }, new[] { Gameplay.playerScore, Launch.Find("charCollider").transform.localEulerAngles.z });
        Assert.True(Gameplay.readyToJump);
        Assert.Equal(0f, Launch.Find("charCollider").rigidbody.drag);
    }

    [Fact]
    public void UnlocksFollowDoubleFlipsFallsBalanceAndGamesPlayed()
    {
        var game = InRound();
        // Four double flips leave hatS01 locked, and the fifth unlocks it.
        for (var i = 0; i < 4; i++) game.Run("hold 60", "release", "wait 120");
        Assert.Equal(0, SaveManager.hatS01);
        game.Run("hold 60", "release", "wait 120");
        Assert.Equal(1, SaveManager.hatS01);

        game = InRound();
        // Moving the collider to x = 3 makes it fall with no input. The round fails without any
        // "social:" output and unlocks hatS02.
        Launch.Find("charCollider").transform.position = new Vector3(3, 0, 0);
        var fall = game.Run("wait 60");
        Assert.Contains("sound: fail", fall);
        Assert.DoesNotContain("social:", fall);
        Assert.Equal(1, SaveManager.hatS02);

        game = InRound();
        // This repeats the 340-degree tilt from the landing test: hatS03 is still locked after 60
        // steps and unlocks only after 120 more steps of waiting.
        game.Run("hold 22", "release", "wait 60");
        Assert.Equal(0, SaveManager.hatS03);
        game.Run("wait 120");
        Assert.Equal(1, SaveManager.hatS03);

        game = InRound();
        // With the counter set to 99, one finished round leaves hatS05 locked and a second unlocks
        // it while hatS04 stays locked. Raising the counter to 250 lets the next finish unlock
        // hatS04.
        SaveManager.gamesPlayed = 99;
        game.Run("hold 8", "release", "wait 30", "click GoButton");
        Assert.Equal(0, SaveManager.hatS05);
        game.Run("hold 8", "release", "wait 30", "click GoButton");
        Assert.Equal(new[] { 1, 0 }, new[] { SaveManager.hatS05, SaveManager.hatS04 });
        SaveManager.gamesPlayed = 250;
        game.Run("hold 8", "release", "wait 30");
        Assert.Equal(1, SaveManager.hatS04);
    }

    [Fact]
    public void BannerShowsInARoundAndItsPlaceFlipsAndLasts()
    {
        var game = InRound();
        // Leaving a finished round through BackFromGame hides the banner.
        Assert.Contains("ads: banner hidden", game.Run("hold 8", "release", "wait 30", "click BackFromGame", "wait 2"));
        // One click on AdsLocation switches its label to adsTop, and the next round shows the
        // banner at Top.
        game.Run("click Options", "click AdsLocation");
        Assert.Contains("AdsLocation[adsTop]", game.Run("show"));
        Assert.Contains("ads: banner shown at Top", game.Run("click BackOptions", "click PlayNow"));
        // The Top choice is saved, since a rebuilt Launch loads the banner at Top. Clicking
        // AdsLocation again switches it back to Bottom.
        game = new Launch(game.save);
        Assert.Contains("ads: banner loaded at Top", game.started);
        game.Run("click closeOtherLORSADEX", "click Options", "click AdsLocation");
        Assert.Contains("ads: banner shown at Bottom", game.Run("click BackOptions", "click PlayNow"));
    }

    [Fact]
    public void EveryTenthFinishedRoundShowsTheInterstitialAfterTheDelay()
    {
        var game = InRound();
        // Nine finished rounds, each replayed with GoButton, show no interstitial and leave
        // SaveManager.showAd at 9.
        for (var i = 1; i < 10; i++)
        {
            Assert.DoesNotContain("interstitial shown", game.Run("hold 8", "release", "wait 30", "click GoButton"));
        }
        Assert.Equal(9, SaveManager.showAd);
        // The tenth finish does not show the interstitial right away; it appears after 80 more
        // steps.
        Assert.DoesNotContain("interstitial shown", game.Run("hold 8", "release", "wait 30"));
        Assert.Contains("ads: interstitial shown", game.Run("wait 80"));
        // The end buttons stay hidden until 40 more steps pass, and the counter then resets to 0.
        Assert.Contains("buttons: \n", game.Run("show"));
        Assert.Contains("buttons: GoButton BackFromGame\n", game.Run("wait 40", "show"));
        Assert.Equal(0, SaveManager.showAd);
    }

    [Fact]
    public void RemovingAdsIsNotCompletedUnpaidAndAPurchaseHidesEveryAd()
    {
        var game = new Launch();
        // Without a recorded purchase, buying removeads does not complete, restore finds nothing,
        // and the ad options stay visible.
        Assert.Contains("purchase of removeads not completed", game.Run("click Back", "click Options", "click NoAds"));
        Assert.Contains("restore found no purchases", game.Run("click RestorePurchase"));
        Assert.Contains("NoAds RestorePurchase AdsLocation", game.Run("show"));

        // Recording removeads before start removes the interstitial at launch and the two ad
        // options, adds noAdsThanks, and keeps the banner hidden. End buttons appear right after a
        // failed round, and showAd stays 0.
        var paid = new Launch(beforeStart: h => PurchaseRecord.Record("removeads"));
        Assert.DoesNotContain("interstitial", paid.started);
        var options = paid.Run("click Back", "click Options", "show");
        Assert.DoesNotContain("NoAds", options);
        Assert.DoesNotContain("AdsLocation", options);
        Assert.NotNull(Launch.Find("noAdsThanks"));
        var round = paid.Run("click BackOptions", "click PlayNow", "hold 8", "release", "wait 30", "show");
        Assert.DoesNotContain("banner shown", round);
        Assert.Contains("buttons: GoButton BackFromGame\n", round);
        Assert.Equal(0, SaveManager.showAd);
    }

    [Fact]
    public void HatEffectsAppearAtTheirMomentsWithTheirSounds()
    {
        var game = InRound();
        // Ends a first round so that each Round call can click GoButton to replay.
        game.Run("hold 8", "release", "wait 30");
        // Sets the hat before clicking GoButton, so the replayed round uses it.
        string Round(int hat, params string[] commands)
        {
            SaveManager.charHat = hat;
            return game.Run(new[] { "click GoButton" }.Concat(commands).ToArray());
        }
        var fail = new[] { "hold 8", "release", "wait 30" };
        // Hat 16 shows explode with its sound on failure, and switching to hat 17 removes explode
        // in favour of explode2.
        Assert.Contains("sound: explode\n", Round(16, fail));
        Assert.NotNull(Launch.Find("explode"));
        Assert.Contains("sound: explode2\n", Round(17, fail));
        Assert.Null(Launch.Find("explode"));
        Assert.NotNull(Launch.Find("explode2"));

        // With hat 31, upVote appears on release, and downVote appears only after the landing.
        Round(31, "hold 8", "release");
        Assert.NotNull(Launch.Find("upVote"));
        Assert.Null(Launch.Find("downVote"));
        game.Run("wait 30");
        Assert.NotNull(Launch.Find("downVote"));
        Round(32, fail);
        Assert.NotNull(Launch.Find("bones"));
        // Hat 34 shows rainbow as soon as the round starts and clears the previous hat's bones.
        // The failing run that follows ends the round so the next GoButton works.
        Round(34);
        Assert.NotNull(Launch.Find("rainbow"));
        Assert.Null(Launch.Find("bones"));
        game.Run(fail);
        Round(35);
        Assert.NotNull(Launch.Find("batCape"));
        Assert.Null(Launch.Find("rainbow"));
        game.Run(fail);

        Round(36, "hold 8", "release");
        // The jetpack sprite changes from jetpack01 to jetpack02 during the 30-step fall.
        var jetpack = Launch.Find("charS08").GetComponent<SpriteRenderer>();
        Assert.NotNull(Launch.Find("charS08particle"));
        Assert.NotNull(Launch.Find("charS08liftoff"));
        Assert.Equal("jetpack01", jetpack.sprite.name);
        game.Run("wait 30");
        Assert.Equal("jetpack02", jetpack.sprite.name);
        Assert.Contains("sound: laser", Round(37, "hold 8", "release"));
        Assert.NotNull(Launch.Find("lasers"));
        game.Run("wait 30");
        // Hat 38's punker sound plays on release and stops with the punkish effect once the round
        // ends.
        Assert.Contains("sound: punker", Round(38, "hold 8", "release"));
        Assert.NotNull(Launch.Find("punkish"));
        Assert.Contains("sound stopped: punker", game.Run("wait 30"));
        Assert.Null(Launch.Find("punkish"));

        // Clicking AudioEnabler here silences sound, so the next explode hat round prints no
        // explode sound while the explode effect still appears.
        game.Run("wait 150", "click BackFromGame", "wait 2", "click Options", "click AudioEnabler");
        SaveManager.charHat = 16;
        Assert.DoesNotContain("explode", game.Run("click BackOptions", "click PlayNow", "hold 8", "release", "wait 30"));
        Assert.NotNull(Launch.Find("explode"));
    }
}
