/*
 * Checks the garage controller's browsing, buying, selecting, coin rewards and scene exits.
 * Results are read from saved prefs, shown objects and printed Play Games output.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GarageTests : GameTest
{
    [Fact]
    public void StartShowsTheSavedCarAndResetsAnIndexOutOfRange()
    {
        PlayerPrefs.SetInt("SelectedCarIndex", 7);
        Garage();
        // A default of -1 shows that 0 was actually written back for the out-of-range index 7,
        // rather than the key being absent.
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedCarIndex", -1));
        Assert.True(Shown("Car0"));
        Assert.False(Shown("Car1") || Shown("Car2") || Shown("PartsPanel"));
        Assert.True(Shown("BtnSelected") && Shown("TuningButtons"));
        Assert.False(Shown("BtnSelect") || Shown("LockMark") || Shown("BtnBuy"));
    }

    [Fact]
    public void BrowsingWrapsAndShowsALockedCarWithItsPrice()
    {
        GarageController garage = Garage();
        // Going back from the first car wraps to Car2, which is locked and priced 2000, so the
        // tuning buttons are hidden.
        garage.OnBtnPrev();
        Assert.True(Shown("Car2"));
        Assert.True(Shown("LockMark") && Shown("BtnBuy"));
        Assert.Equal("2000", Get<Text>("Price").text);
        Assert.False(Shown("TuningButtons"));
        garage.OnBtnNext();
        Assert.True(Shown("Car0") && Shown("TuningButtons"));
        Assert.False(Shown("Car2") || Shown("LockMark"));
        garage.OnBtnNext();
        Assert.True(Shown("Car1"));
    }

    [Fact]
    public void BuyingACarNeedsTheMoneyAndTheLastOneUnlocksTheAchievement()
    {
        GarageController garage = Garage();
        garage.OnBtnPrev();
        garage.OnBtnBuy();
        Assert.True(Shown("DialogNoMoney"));
        Assert.False(Shown("DialogBuying"));

        // Car2 costs 2000, so 3500 leaves 1500. Car1 is still locked, so this purchase prints no
        // achievement.
        PlayerPrefs.SetInt("Money", 3500);
        garage.OnBtnBuy();
        Assert.True(Shown("DialogBuying"));
        Assert.DoesNotContain(GPGSIds.achievement_unlock_all_cars, Printed(garage.PlayerBuyCar));
        Assert.Equal(1500, PlayerPrefs.GetInt("Money"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car2Open"));
        Assert.False(Shown("LockMark"));
        Assert.True(Shown("BtnSelect") && Shown("TuningButtons"));

        // Prev moves to Car1, the remaining locked car. Buying it prints the unlock and records
        // 100 progress.
        garage.OnBtnPrev();
        Assert.Contains("Unlock achievement " + GPGSIds.achievement_unlock_all_cars, Printed(garage.PlayerBuyCar));
        Assert.Equal(100, PlayGamesPlatform.Instance.progress[GPGSIds.achievement_unlock_all_cars]);
    }

    [Fact]
    public void SelectingAnOwnedCarSavesIt()
    {
        PlayerPrefs.SetInt("Car1Open", 1);
        GarageController garage = Garage();
        garage.OnBtnNext();
        Assert.True(Shown("BtnSelect"));
        garage.OnBtnSelect();
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedCarIndex"));
        Assert.True(Shown("BtnSelected"));
        Assert.False(Shown("BtnSelect"));
    }

    [Fact]
    public void FreeCoinsShowTheirDialogsAndReward()
    {
        GarageController garage = Garage();
        garage.OnBtnFreeCoins();
        Assert.True(Shown("DialogFreeCoins"));
        garage.OnBtnShowRewardedVideo();
        Assert.True(Shown("DialogNoVideo"));
        // Called directly, the reward adds 1000 to the empty balance.
        garage.FreeCoinsReward();
        Assert.Equal(1000, PlayerPrefs.GetInt("Money"));
    }

    [Fact]
    public void BoughtCoinsCountOnceWithinASecondAndTurnAdsOff()
    {
        GarageController garage = Garage();
        garage.PlayerBuyCoins(500);
        // Wait(0.5f) runs 5 steps, so the second 500 falls within a second of the first and is not
        // counted. After 0.6 s more, the third one is counted.
        Wait(0.5f);
        garage.PlayerBuyCoins(500);
        Assert.Equal(500, PlayerPrefs.GetInt("Money"));
        Assert.True(AdsManager.Instance.adsOff);
        Wait(0.6f);
        garage.PlayerBuyCoins(500);
        Assert.Equal(1000, PlayerPrefs.GetInt("Money"));
    }

    [Theory]
    [InlineData("key", "menu")]
    [InlineData("OnBtnExit", "menu")]
    [InlineData("OnBtnNextScene", "TrackNN0")]
    [InlineData("OnBtnPrevScene", "menu")]
    public void LeavingTheGarageLoadsTheScene(string action, string scene)
    {
        GarageController garage = Garage();
        if (action == "key")
        {
            // Escape arrives as a key release on the next step. The other cases call the button
            // method by name through SendMessage.
            EngineLoop.keyUp = KeyCode.Escape;
            EngineLoop.Step(0.1f);
        }
        else
            garage.SendMessage(action);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        // Leaving destroys the garage and saves the shown car's setup under InstalledParts0.
        Assert.False(garage);
        Assert.Equal("000000000", PlayerPrefs.GetString("InstalledParts0"));
    }
}
