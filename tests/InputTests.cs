/*
 * Checks that a menu button grows while pressed and fires once the press ends or slides off it,
 * for mouse and for touch input.
 */
using UnityEngine;
using Xunit;

public class InputTests
{
    [Fact]
    public void PointerPressGrowsTheButtonFiresOnReleaseAndOnSlidingOff()
    {
        var game = new Launch();
        var back = Launch.Find("Back").transform;
        game.Hold(back.position, true, TouchPhase.Began);
        Assert.Equal(1.015f, back.localScale.x);
        Assert.True(GUIManager.questionOpen);
        // Hold always sets mouseHeld, so the release is written straight into Input before one
        // more frame; the button then fires with its click sound and shrinks back to scale 1.
        Input.mouseHeld = false;
        Input.mouseUp = true;
        Assert.Equal("sound: menuClick\n", game.Run("wait 1"));
        Assert.Equal(1f, back.localScale.x);
        Assert.False(GUIManager.questionOpen);

        Assert.Equal("", game.Run("hold 3", "release", "click BackOptions", "click Nothing").Replace("no button named Nothing\n", ""));
        Assert.Contains("screens: mainMenu\n", game.Run("show"));

        game.Hold(Launch.Find("Options").transform.position, true, TouchPhase.Began);
        // Moving the held pointer off Options without a release still opens the options menu.
        game.Hold(new Vector3(-50, -50, 0), false, TouchPhase.Moved);
        Assert.Contains("screens: optionsMenu\n", game.Run("show"));
    }

    [Fact]
    public void TouchPressFiresOnLiftAndOnSlidingOff()
    {
        // In touch mode, clicking Back closes the sign-in question as with the mouse, and a finger
        // that only begins on Options does not fire yet.
        var game = new Launch(touch: true);
        game.Run("click Back");
        Assert.False(GUIManager.questionOpen);
        game.Hold(Launch.Find("Options").transform.position, true, TouchPhase.Began);
        Assert.Contains("screens: mainMenu\n", game.Run("show"));
        game.Hold(new Vector3(-50, -50, 0), false, TouchPhase.Moved);
        Assert.Contains("screens: optionsMenu\n", game.Run("show"));
    }
}
