/*
 * Checks what launches do with the save file. It covers the first-launch question and random
 * colour, the other-games screen on later launches with the rating prompt joining it on the
 * seventh, the saving of a colour choice and of first-run defaults, and that SaveManager writes
 * and reads back every int field.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LaunchTests
{
    [Fact]
    public void FirstLaunchAsksAboutPlayGamesAndLaterLaunchesOpenOnTheOtherGames()
    {
        var first = new Launch();
        Assert.Contains("screens: mainMenu googlePlus\n", first.Run("show"));
        // While the question is open, PlayNow changes nothing.
        Assert.Contains("screens: mainMenu googlePlus\n", first.Run("click PlayNow", "show"));
        Assert.InRange(SaveManager.charColor, 1, 4);

        var second = new Launch(first.save);
        Assert.Equal(2, SaveManager.timesOpened);
        Assert.Contains("screens: otherGames\n", second.Run("show"));
        Assert.Contains("screens: mainMenu\n", second.Run("click closeOtherLORSADEX", "show"));
        // Launches three to six on the same save all open on the other-games screen.
        for (var i = 3; i < 7; i++) Assert.Contains("screens: otherGames\n", new Launch(first.save).Run("show"));
        var seventh = new Launch(first.save);
        Assert.Equal(7, SaveManager.timesOpened);
        Assert.Contains("screens: otherGames rateThisApp\n", seventh.Run("show"));
    }

    [Fact]
    public void TheCharacterStopsBeingRandomOnceTheCharacterMenuIsOpened()
    {
        var first = new Launch();
        first.Run("click Back", "click CharacterMenu", "click ChangeColor", "click COLOR09");
        new Launch(first.save);
        Assert.Equal(9, SaveManager.charColor);
    }

    [Fact]
    public void FirstRunDefaultsReachTheSave()
    {
        var first = new Launch();
        var second = new Launch(first.save);
        var screen = second.Run("click closeOtherLORSADEX", "click Options", "show");
        Assert.Contains("AudioEnabler[soundOn] MusicEnabler[musicOn] GPlusToggle[signedOut]", screen);
        Assert.Contains("AdsLocation[adsBottom]", screen);
    }

    [Fact]
    public void EverySaveKeyReadsBackWhatWasWritten()
    {
        Launch.Fresh();
        var save = Path.GetTempFileName();
        var fields = typeof(SaveManager).GetFields(BindingFlags.Static | BindingFlags.Public).Where(f => f.FieldType == typeof(int)).ToArray();
        PlayerPrefs.Open(save);
        // Each int field gets its own value from 2 up, so a field left unsaved (read back as 0) or
        // two fields sharing a key would break the sequence.
        for (var i = 0; i < fields.Length; i++) fields[i].SetValue(null, i + 2);
        SaveManager.SaveData();
        foreach (var f in fields) f.SetValue(null, 0);
        // Opening the file again rereads it from disk, so the values can only come back through
        // what SaveData wrote.
        PlayerPrefs.Open(save);
        SaveManager.LoadData();
        Assert.Equal(Enumerable.Range(2, fields.Length), fields.Select(f => (int)f.GetValue(null)));
    }
}
