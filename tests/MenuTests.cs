/*
 * Drives the shark menu through MenuManager and BtnAct_AdsRelated presses, checking the open
 * counter, the rate prompt, page slides, shark browsing and buying, video unlocks, and the calls
 * to ads and social services, which show up as printed lines. Clearing sv_gameStarted between
 * loads makes the next load count as a fresh game start, because the open counter only moves then.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartCountsTheOpenAndShowsCashVideoCounterAndPrices()
    {
        PlayerPrefs.SetInt(SharkGameEnum._inGameCash, 1234);
        PlayerPrefs.SetString("no_ads", "$0.99");
        Run("load SharkMenu");
        // The first start counts one open; the cash and the no-ads price come straight from the
        // stored prefs.
        Assert.Equal(1, PlayerPrefs.GetInt(SharkGameEnum._noOfOpen));
        Assert.Equal("1234", Get<GUIText>("Cash").text);
        Assert.Equal("Watch 5 Videos to\nUnlock the Shark", Get<UnityEngine.UI.Text>("VideoCounter").text);
        Assert.Equal("$0.99", Get<GUIText>("NoAdsPrice").text);
        Assert.Equal("Buy", Get<GUIText>("BuyAllSharksPrice").text);

        // A second load in the same run is not a new start, so the count stays at 1 until
        // sv_gameStarted is cleared.
        Run("load SharkMenu");
        Assert.Equal(1, PlayerPrefs.GetInt(SharkGameEnum._noOfOpen));
        StaticVariables.sv_gameStarted = false;
        Run("load SharkMenu");
        Assert.Equal(2, PlayerPrefs.GetInt(SharkGameEnum._noOfOpen));
    }

    [Fact]
    public void RatePromptComesOnEverySecondStartUntilRated()
    {
        // Each start adds one, so the preset counts 1, 3 and 5 become 2, 4 and 6; the prompt is
        // checked after a 3 second wait.
        PlayerPrefs.SetInt(SharkGameEnum._noOfOpen, 1);
        Run("load SharkMenu", "wait 3");
        Assert.True(Obj("RatePopup").activeSelf);
        Run("press MenuManager.RateNo");
        Assert.False(Obj("RatePopup").activeSelf);
        Assert.True(StaticVariables.sv_noRate);

        foreach (int open in new[] { 3, 5 })
        {
            StaticVariables.sv_gameStarted = false;
            PlayerPrefs.SetInt(SharkGameEnum._noOfOpen, open);
            Run("load SharkMenu", "wait 3");
            // At the count of 5 the game was already rated with RateYes, so no prompt appears.
            Assert.Equal(open == 3, Obj("RatePopup").activeSelf);
            if (open == 3) Run("press MenuManager.RateYes");
        }
        Assert.Equal("true", PlayerPrefs.GetString(SharkGameEnum._ratedGame));
        // RateYes opens a market link, which shows up in the printed output.
        Assert.Contains("OpenURL market://", Printed);
    }

    [Fact]
    public void EachPageButtonBringsItsPageInAndTheOthersOut()
    {
        Run("load SharkMenu");
        foreach (var (button, page) in new[] { ("PlayButton", "PlayPage"), ("SettingsButton", "SettingsPage"),
            ("StoreButton", "StorePage"), ("MenuUI", "MenuPage") })
        {
            Run("press MenuManager." + button, "wait 1.5");
            foreach (string other in new[] { "PlayPage", "SettingsPage", "StorePage", "MenuPage" })
                Assert.Equal(other == page ? 0 : 1, Obj(other).transform.position.x);
        }
    }

    [Fact]
    public void SharkSelectionBrowsesTheSharksWithTheLockOnThoseNotBought()
    {
        // Index 1 of the bought keys is shark 3, because the keys start at shark 2 (index is shark
        // minus 2).
        PlayerPrefs.SetInt(SharkGameEnum._sharkBought[1], 1);
        Run("load SharkMenu", "press MenuManager.SharkSelection", "wait 1.5");
        Assert.Equal(0, Obj("SharkSelectionPage").transform.position.x);
        Assert.False(Obj("PrevShark").activeSelf);
        Assert.False(Get<GUITexture>("SharkLock").enabled);

        // Expected lock for sharks 2 to 5; only shark 3 is bought.
        bool[] lockOn = { true, false, true, true };
        for (int shark = 2; shark <= 5; shark++)
        {
            Run("press MenuManager.ChangeShark 1");
            Assert.Equal(shark, MenuManager._sharkNumber);
            Assert.Equal(lockOn[shark - 2], Get<GUITexture>("SharkLock").enabled);
        }
        // Shark 5 is the last, so its next arrow hides; ChangeShark 0 steps back to 4.
        Assert.False(Obj("NextShark").activeSelf);
        Run("press MenuManager.ChangeShark 0");
        Assert.Equal(4, MenuManager._sharkNumber);
        Assert.True(Obj("NextShark").activeSelf && Obj("PrevShark").activeSelf);

        Run("press MenuManager.BackToTheme", "wait 1.5");
        Assert.Equal(0, Obj("PlayPage").transform.position.x);
        Assert.Equal(1, Obj("SharkSelectionPage").transform.position.x);
        Run("press MenuManager.SharkDisplay", "wait 1.5");
        Assert.Equal(0, Obj("SharkDisplayPage").transform.position.x);
        // The display page places the underwater shark at this x, compared to three decimals.
        Assert.Equal(-4.425316f, Obj("UnderWaterShark").transform.position.x, 3);
    }

    [Fact]
    public void UnlockAllOfferHidesOnceEverySharkIsBought()
    {
        // With three of the four bought keys set the offer stays up; setting the fourth hides it
        // on the next visit to the selection.
        for (int i = 0; i < 3; i++) PlayerPrefs.SetInt(SharkGameEnum._sharkBought[i], 1);
        Run("load SharkMenu", "press MenuManager.SharkSelection");
        Assert.True(Obj("UnlockAllSharksOffer").activeSelf);
        PlayerPrefs.SetInt(SharkGameEnum._sharkBought[3], 1);
        Run("press MenuManager.SharkSelection");
        Assert.False(Obj("UnlockAllSharksOffer").activeSelf);
    }

    [Theory]
    [InlineData(2, 5000)]
    [InlineData(3, 10000)]
    [InlineData(4, 15000)]
    [InlineData(5, 20000)]
    public void BuySharkTakesItsPriceOrShowsNotEnoughMoney(int shark, int price)
    {
        // The data rows price shark n at 5000 times (n minus 1), from 5000 for shark 2 to 20000
        // for shark 5.
        string bought = SharkGameEnum._sharkBought[shark - 2];
        PlayerPrefs.SetInt(SharkGameEnum._inGameCash, price - 1);
        Run("load SharkMenu", "wait 1", "press MenuManager.BuyShark " + shark, "wait 0.3");
        // One short of the price leaves both the cash and the bought flag alone and fades in the
        // not-enough popup.
        Assert.Equal(price - 1, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
        Assert.Equal(0, PlayerPrefs.GetInt(bought));
        Assert.True(Get<GUITexture>("NotEnoughMoneyPopup").color.a > 0);

        PlayerPrefs.SetInt(SharkGameEnum._inGameCash, price + 1);
        Run("wait 1", "press MenuManager.BuyShark " + shark, "wait 0.3");
        // One over the price leaves exactly 1 after the purchase.
        Assert.Equal(1, PlayerPrefs.GetInt(SharkGameEnum._inGameCash));
        Assert.Equal(1, PlayerPrefs.GetInt(bought));
        Assert.True(Get<GUITexture>("SharkBoughtPopup").color.a > 0);
        Run("wait 2");
        // The bought popup has faded fully out within 2 seconds.
        Assert.Equal(0, Get<GUITexture>("SharkBoughtPopup").color.a);
    }

    [Fact]
    public void FiveRewardedVideosUnlockShark2()
    {
        Run("load SharkMenu", "press MenuManager.SharkSelection", "press MenuManager.ChangeShark 1");
        Assert.True(Get<GUITexture>("SharkLock").enabled);
        // Four successful videos bring the counter from 5 down to 1 without unlocking; the fifth
        // unlocks shark 2, the first bought key.
        for (int i = 0; i < 4; i++) Run("press MenuManager.watchSuccess");
        Assert.Equal("Watch 1 Videos to\nUnlock the Shark", Get<UnityEngine.UI.Text>("VideoCounter").text);
        Assert.Equal(0, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]));
        Run("press MenuManager.watchSuccess");
        Assert.Equal(1, PlayerPrefs.GetInt(SharkGameEnum._sharkBought[0]));
        Assert.False(Get<GUITexture>("SharkLock").enabled);
    }

    [Fact]
    public void LevelSelectionButtonLoadsTheLevels()
    {
        Run("load SharkMenu", "press MenuManager.LevelSelectionButton");
        Assert.Equal("LevelSelection", Scene);
    }

    [Fact]
    public void SharkOfferPopupShowsAndGoes()
    {
        Run("load SharkMenu", "press MenuManager.ShowSharkPopup");
        Assert.True(Obj("SharkOfferPopup").activeSelf);
        Run("press MenuManager.RemovePopUp");
        Assert.False(Obj("SharkOfferPopup").activeSelf);
    }

    [Fact]
    public void AdsAndSocialButtonsAskTheServices()
    {
        AdsManager.Instance.promoCoins = 750;
        Run("load SharkMenu");
        // The sign-in state is read first, and each Call_Authenticate is expected to flip it.
        bool signedIn = PlayGameServicesHandler.Instance.IsSignedIn();
        Run("press BtnAct_AdsRelated.Call_Authenticate");
        Assert.NotEqual(signedIn, PlayGameServicesHandler.Instance.IsSignedIn());
        Run("press BtnAct_AdsRelated.Call_Authenticate");
        Assert.Equal(signedIn, PlayGameServicesHandler.Instance.IsSignedIn());

        // Each button is matched to a fragment of what it prints; Call_Promo shows the promo coins
        // set above.
        foreach (var (press, asked) in new[] {
            ("Call_Share", "FacebookHandler: Share True"), ("Call_FbShare", "FacebookHandler: Share True"),
            ("Call_MoreGames", "AdsManager: ShowMoreGames"), ("Call_Like", "OpenURL https://"),
            ("Call_AchShow", "ShowAcheivements"), ("Call_LbShow", "ShowLeaderBoard"), ("Call_Promo", "Get 750 Coins"),
            ("Puchase_Check 2", "Purchaser: product 2 not paid"), ("Call_RewardVideo 0", "ShowRewardedVideo Coins"),
            ("Call_RewardVideo 4", "ShowRewardedVideo WatchVideoForResumeUnderWater") })
            Assert.Contains(asked, Run("press BtnAct_AdsRelated." + press));
        // Reward index 5 asks for no video, while 0 and 4 do.
        Assert.DoesNotContain("ShowRewardedVideo", Run("press BtnAct_AdsRelated.Call_RewardVideo 5"));
    }
}
