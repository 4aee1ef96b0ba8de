/*
 * Drives the daily gift and the two showroom bonus flows through the garage scene, with Wait
 * advancing simulated time past their fades. Prefs start empty, so the first Garage call is day 1
 * with no money. The showroom tests call GoToShowroom, then OnBtnBroke, then OnBtnTake, and check
 * which boxes, buttons and prize clones exist at each stage. The day set through SecureValues
 * decides which prizes are offered.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BonusTests : GameTest
{
    [Fact]
    public void DailyGiftsCountTheDaysUpToTheLast()
    {
        Garage();
        Assert.True(Shown("GiftPanel"));
        // Empty prefs make this the first visit: the gift panel opens, the day count starts at 1
        // and the play time is recorded.
        Assert.Equal(1, SecureValues.GetCurDay());
        Assert.True(PlayerPrefs.HasKey("LastPlayTime"));

        // A second load on the same day does not open the panel again.
        Garage();
        Assert.False(Shown("GiftPanel"));
        // Backdating the stored time by two days makes the next load count as a new day, which
        // moves the count from 1 to 2.
        SecureValues.SetDateLate(DateTime.Now.AddDays(-2).ToString());
        Garage();
        Assert.True(Shown("GiftPanel"));
        Assert.Equal(2, SecureValues.GetCurDay());

        // With the count already at 3, the same two-day gap neither opens the panel nor advances
        // the count. The gift component stays enabled until the count reads 4.
        SecureValues.SetCurDay("3");
        SecureValues.SetDateLate(DateTime.Now.AddDays(-2).ToString());
        Garage();
        Assert.False(Shown("GiftPanel"));
        Assert.Equal(3, SecureValues.GetCurDay());
        Assert.True(Get<DailyGifts>("DailyGifts").enabled);

        SecureValues.SetCurDay("4");
        Garage();
        Assert.False(Get<DailyGifts>("DailyGifts").enabled);
    }

    [Fact]
    public void ShowroomGivesTheSpoilerThenTheRimsThenGoesBack()
    {
        Garage();
        SpawnBonus bonus = Get<SpawnBonus>("Bonus");
        bonus.GoToShowroom();
        Assert.Equal(100, PlayerPrefs.GetInt("Money"));
        // The visit has already paid 100 coins. The box is active itself, but an ancestor stays
        // inactive until the 1.1 s wait shows the showroom.
        Assert.True(Shown("BoxSpoiler") == false && EngineLoop.Find("BoxSpoiler").activeSelf);
        Wait(1.1f);
        Assert.True(Shown("Showroom") && Shown("Pointer1") && Shown("BoxSpoiler"));
        Assert.False(Shown("Cars") || Shown("BoxRims"));

        bonus.OnBtnBroke();
        GameObject prize = EngineLoop.Find("PrizeSpoiler1(Clone)");
        // Positions are compared through ToString, which rounds each component, so tiny float
        // drift does not fail the check.
        Assert.Equal(new Vector3(0, 1, 0).ToString(), prize.transform.position.ToString());
        Assert.True(Shown("BtnTake"));
        Wait(1.1f);
        Assert.True(Get<Renderer>("BoxSpoiler").material.GetColor("_Color").a <= 0);

        bonus.OnBtnTake();
        Wait(2.2f);
        // A destroyed Unity object converts to false, so this checks that the prize clone is gone.
        // The rims box has then replaced the spoiler box.
        Assert.False(prize);
        Assert.True(Shown("BoxRims") && Shown("BtnBroke"));
        Assert.False(Shown("BoxSpoiler"));
        Wait(1f);
        Assert.Equal(0f, Get<Image>("FaderShowroom").color.a);
        bonus.OnBtnBroke();
        Assert.True(EngineLoop.Find("PrizeRims1(Clone)"));
        bonus.OnBtnTake();
        Wait(1.2f);
        // Taking the rims ends the visit: 1.2 s later the car list is back and the rims prize is
        // destroyed.
        Assert.True(Shown("Cars"));
        Assert.False(Shown("Showroom"));
        Assert.False(EngineLoop.Find("PrizeRims1(Clone)"));
        Wait(1f);
        Assert.Equal(0f, Get<Image>("FaderGarage").color.a);

        // A second visit starts again with the spoiler; a day with neither prize only leads back.
        bonus.GoToShowroom();
        bonus.OnBtnBroke();
        Assert.True(EngineLoop.Find("PrizeSpoiler1(Clone)"));
        // On day 4 the break button is inactive on arrival, and Take alone returns to the cars
        // within 0.2 s.
        SecureValues.SetCurDay("4");
        bonus.GoToShowroom();
        Assert.False(EngineLoop.Find("BtnBroke").activeSelf);
        bonus.OnBtnTake();
        Wait(0.2f);
        Assert.True(Shown("Cars"));
    }

    [Fact]
    public void ShowroomVariantMovesToTheRimsAndGoesBackOnNext()
    {
        Garage();
        SpawnBonus2 bonus = Get<SpawnBonus2>("Bonus2");
        bonus.GoToShowroom();
        Wait(1.1f);
        Assert.Equal(100, PlayerPrefs.GetInt("Money"));
        Assert.True(Shown("BoxSpoiler"));
        bonus.OnBtnBroke();
        Assert.True(EngineLoop.Find("PrizeSpoiler1(Clone)"));
        Assert.False(Shown("BtnBroke"));
        bonus.OnBtnTake();
        // This variant moves to the rims box straight after Take, with no wait between.
        Assert.True(Shown("BoxRims") && Shown("BtnBroke"));
        Assert.False(Shown("BoxSpoiler") || Shown("BtnTake"));
        bonus.OnBtnBroke();
        Assert.True(EngineLoop.Find("PrizeRims1(Clone)"));
        Wait(2.6f);
        Assert.True(Get<Renderer>("BoxRims").material.GetColor("_Color").a <= 0);
        bonus.OnBtnTake();
        Assert.False(Shown("BtnBroke"));

        bonus.OnBtnNext();
        Wait(0.5f);
        Assert.True(Get<Image>("FaderShowroom").color.a > 0.3f);
        Wait(0.6f);
        Assert.True(Shown("Cars"));
        Assert.False(Shown("Showroom"));

        // A day with rims only breaks the rims box; a day with neither has nothing to break.
        SecureValues.SetCurDay("3");
        bonus.GoToShowroom();
        bonus.OnBtnBroke();
        Assert.True(EngineLoop.Find("PrizeRims3(Clone)"));
        SecureValues.SetCurDay("4");
        bonus.GoToShowroom();
        Assert.False(EngineLoop.Find("BtnBroke").activeSelf);
    }
}
