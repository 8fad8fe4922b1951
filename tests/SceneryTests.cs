/*
 * Checks the scenery: the stretching of listed objects to fit the camera aspect, the title-screen
 * animation, and the character and success effects during a round.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests
{
    [Fact]
    public void ListedObjectsStretchInXByTheFactorForTheCameraAspect()
    {
        var aspects = new[] { 0.8003731f, 0.75f, 0.6660448f, 0.625f, 0.5634328f, 1.777778f, 0.6007463f, 0.5858209f, 0.5391791f, 0.652f, 0.6486486f, 0.3f };
        var factors = new[] { 1.42f, 1.33f, 1.18f, 1.11f, 1f, 3.16f, 1.07f, 1.04f, 0.96f, 1.11f, 1.07f, 1.5f };
        for (var i = 0; i < aspects.Length; i++)
        {
            var game = new Launch(beforeStart: h => Camera.main.aspect = aspects[i]);
            Assert.Equal(factors[i], Launch.Find("background").transform.localScale.x);
            Assert.Equal(factors[i], Launch.Find("cloud").transform.position.x);
            // Only x is scaled; the cloud's y stays at 3.
            Assert.Equal(3f, Launch.Find("cloud").transform.position.y);
            Assert.Equal(i == aspects.Length - 1, game.started.Contains("Aspect Ratio not found"));
        }
    }

    [Fact]
    public void SceneryMovesAndGoesWhenARoundStarts()
    {
        var game = new Launch();
        Assert.Equal("Ground", Launch.Find("platform").renderer.sortingLayerName);
        var flipper = Launch.Find("flipper1").transform;
        // After 10 frames, flipper1 has risen above -3 and the sun has turned to 5.5 degrees.
        game.Run("wait 10");
        Assert.True(flipper.position.y > -3);
        Assert.Equal(5.5f, Launch.Find("sun").transform.localEulerAngles.z, 3);
        var eyes = Launch.Find("eyes").GetComponent<SpriteRenderer>();
        // Runs 300 single frames; the eyes must switch to eyes01 and later back to eyes00, and by
        // the end flipper1 is gone.
        var seen = Enumerable.Range(0, 300).Select(i => { game.Run("wait 1"); return eyes.sprite.name; }).ToArray();
        Assert.Contains("eyes01", seen);
        Assert.Contains("eyes00", seen.Skip(System.Array.IndexOf(seen, "eyes01")));
        Assert.Null(Launch.Find("flipper1"));

        game = new Launch();
        game.Run("click Back", "click PlayNow");
        // Starting a round removes every flipper.
        Assert.DoesNotContain(Engine.objects, o => o.name.StartsWith("flipper"));
        game.Run("hold 23", "release", "wait 5");
        // The arm is at 180 five frames after the release and back at 0 85 frames later, with
        // success stars shown; the stars are gone after 121 more frames.
        Assert.Equal(180f, Launch.Find("charArmL").transform.localEulerAngles.x);
        game.Run("wait 85");
        Assert.Equal(0f, Launch.Find("charArmL").transform.localEulerAngles.x);
        Assert.NotNull(Launch.Find("successStars"));
        game.Run("wait 121");
        Assert.Null(Launch.Find("successStars"));
        SaveManager.bestScore = 4;
        Assert.Contains("menuBestScoreText '4'", game.Run("hold 8", "release", "wait 30", "click BackFromGame", "wait 2", "show"));
    }
}
