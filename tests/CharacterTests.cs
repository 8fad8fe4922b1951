/*
 * Checks the character menu. Colour and hat choices dress both the in-game figure and the menu
 * logo, and they survive a relaunch. Shop hats are bought with jump points at fixed prices, and
 * owned reward hats are moved into shop slots. Each test drives a Launch through clicked buttons,
 * then reads the printed screen or the SaveManager statics, which every new Launch first resets.
 */
using Xunit;

public class CharacterTests
{
    /// <summary>
    /// Opens the hat shop from the first-launch screen and only then sets the points, so the next
    /// click in the shop sees them.
    /// </summary>
    private static Launch InShop(int jumpPoints)
    {
        var game = new Launch();
        game.Run("click Back", "click CharacterMenu", "click ChangeHat");
        SaveManager.jumpPoints = jumpPoints;
        return game;
    }

    [Fact]
    public void ChosenColourAndHatDressBothFiguresAndLast()
    {
        var game = new Launch();
        game.Run("click Back", "click CharacterMenu", "click ChangeColor", "click COLOR07", "click ChangeHat", "click HAT12");
        Assert.Contains("buttons: ChangeColor ChangeHat BackOptions\n", game.Run("show"));
        Assert.Contains("logo: hat hat12, colour 7", game.Run("show"));
        // Leaving the menu and starting a round shows the same hat and colour on the figure; a new
        // Launch on the same save file shows both, so the choice was saved.
        Assert.Contains("figure: hat hat12, colour 7;", game.Run("click BackOptions", "click PlayNow", "show"));
        Assert.Contains("figure: hat hat12, colour 7; logo: hat hat12, colour 7", new Launch(game.save).Run("show"));
    }

    [Fact]
    public void ShopHatIsBoughtWithEnoughPointsThenWorn()
    {
        var game = InShop(15);
        // HATS01L costs 20, so with 15 points the click prints nothing and takes nothing; the L
        // suffix marks a hat not yet bought.
        Assert.Equal("", game.Run("click HATS01L"));
        Assert.Equal(15, SaveManager.jumpPoints);
        Assert.Contains(" HATS01L ", game.Run("show"));
        // HATS03L costs 10: 15 - 10 leaves 5 points, and the button loses its L.
        Assert.Contains("sound: purchase", game.Run("click HATS03L"));
        Assert.Equal(5, SaveManager.jumpPoints);
        var screen = game.Run("show");
        Assert.Contains(" HATS02L HATS03 HATS04L ", screen);
        Assert.Contains("shopJumpPoints '5 JP'", screen);
        // Wearing bought shop hat 3 sets charHat to 33, which the logo shows as hat33.
        Assert.Contains("logo: hat hat33", game.Run("click HATS03", "show"));
        new Launch(game.save);
        Assert.Equal(new[] { 1, 33, 5 }, new[] { SaveManager.hatS03, SaveManager.charHat, SaveManager.jumpPoints });
    }

    [Fact]
    public void EachShopHatHasItsOwnPrice()
    {
        // Prices of shop hats 1 to 8 in order; each hat is tried on a fresh Launch, first one
        // point short (it stays locked) and then with exactly its price, which leaves 0.
        var prices = new[] { 20, 30, 10, 75, 50, 150, 150, 250 };
        for (var i = 1; i <= 8; i++)
        {
            var game = InShop(prices[i - 1] - 1);
            game.Run("click HATS0" + i + "L");
            Assert.Contains(" HATS0" + i + "L ", game.Run("show"));
            SaveManager.jumpPoints = prices[i - 1];
            game.Run("click HATS0" + i + "L");
            Assert.Equal(0, SaveManager.jumpPoints);
            Assert.Contains(" HATS0" + i + " ", game.Run("show"));
        }
    }

    [Fact]
    public void RewardHatsMoveIntoTheShopAndThePromptsLeaveOnlyWhenAllAreOwned()
    {
        var game = new Launch();
        // Owning the five reward hats before the hat menu opens makes the menu set shop slots 1 to
        // 5 and clear the reward flag; only hat09 is checked as cleared.
        SaveManager.hat09 = SaveManager.hat10 = SaveManager.hat15 = SaveManager.hat18 = SaveManager.hat22 = 1;
        game.Run("click Back", "click CharacterMenu", "click ChangeHat");
        Assert.Equal(new[] { 1, 1, 1, 1, 1, 0 }, new[] { SaveManager.hatS01, SaveManager.hatS02, SaveManager.hatS03, SaveManager.hatS04, SaveManager.hatS05, SaveManager.hat09 });
        Assert.Contains(" HATS01 HATS02 HATS03 HATS04 HATS05 HATS06L ", game.Run("show"));
        Assert.Contains("shopPrompt", game.Run("show"));

        SaveManager.hatS06 = SaveManager.hatS07 = 1;
        // A slot value of 2 still shows as owned but keeps the prompt; only every slot equal to 1
        // removes it, and the menu rechecks each time it is reopened through BackCharSub.
        SaveManager.hatS08 = 2;
        game.Run("click BackCharSub", "click ChangeHat");
        var screen = game.Run("show");
        Assert.Contains(" HATS08 ", screen);
        Assert.Contains("shopPrompt", screen);
        SaveManager.hatS08 = 1;
        Assert.DoesNotContain("shopPrompt", game.Run("click BackCharSub", "click ChangeHat", "show"));
    }
}
