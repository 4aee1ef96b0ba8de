/*
 * Covers car parts in the garage: locked parts and buying them, unlock flags saved per car, the
 * transform, texture and material changes a selected part makes, and the stripe colour setting.
 * TuningManagerGarage picks the category and part, and GarageController runs the purchase dialogs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartTests : GameTest
{
    [Fact]
    public void ALockedPartIsOfferedAndOnlyBoughtWithTheMoney()
    {
        GarageController garage = Garage();
        Assert.True(Get<CommonPart>("SpoylerPart0").unlocked);
        Assert.False(Get<CommonPart>("SpoylerPart1").unlocked);
        TuningManagerGarage tuning = Get<TuningManagerGarage>("Tuning");
        tuning.OnBtnCategory((int)CarPartCategories.Spoyler);
        // Picking the locked spoiler only offers it: the buy button and price appear while
        // Spoiler0 stays on the car.
        tuning.OnBtnPart(1);
        Assert.True(Shown("BtnBuyPart") && Shown("Spoiler0"));
        Assert.False(Shown("Spoiler1"));
        Assert.Equal("300", Get<Text>("PartPrice").text);
        tuning.OnBtnCategory((int)CarPartCategories.HeadLights);
        Assert.False(Shown("BtnBuyPart"));
        // Switching category hid the buy button, so the part is picked again before buying.
        tuning.OnBtnCategory((int)CarPartCategories.Spoyler);
        tuning.OnBtnPart(1);

        garage.OnBtnBuyPart();
        Assert.True(Shown("DialogNoMoney"));
        Assert.False(Shown("DialogBuyingPart"));
        PlayerPrefs.SetInt("Money", 1000);
        garage.OnBtnBuyPart();
        Assert.True(Shown("DialogBuyingPart"));
        garage.PlayerBuyPart();
        // Taking 300 from 1000 leaves 700. The second flag in the saved string is set, matching
        // the part's index 1.
        Assert.Equal(700, PlayerPrefs.GetInt("Money"));
        Assert.Equal("110000000", PlayerPrefs.GetString("LockedParts02"));
        Assert.True(Shown("Spoiler1"));
        Assert.False(Shown("BtnBuyPart"));
    }

    [Fact]
    public void SavedFlagsUnlockPartsWhenTheCarWakes()
    {
        PlayerPrefs.SetString("LockedParts16", "010000000");
        PlayerPrefs.SetInt("Car1Open", 1);
        Garage().OnBtnNext();
        // The search is limited to Car1, so only that car's parts are found. The saved string's
        // second flag unlocks part 1 and leaves part 0 locked.
        CommonPart[] parts = EngineLoop.Find("Car1").GetComponentsInChildren<CommonPart>();
        Assert.False(System.Array.Find(parts, p => p.name == "LowRidePart0").unlocked);
        Assert.True(System.Array.Find(parts, p => p.name == "LowRidePart1").unlocked);
    }

    [Fact]
    public void PartsReactToBeingSelected()
    {
        Garage();
        TuningManagerPrices prices = Get<TuningManagerPrices>("Car0");
        prices.SetLowRide(1);
        // Selecting the same low ride twice still leaves the hood at -0.1, so the offset is set,
        // not added on each call.
        prices.SetLowRide(1);
        Assert.Equal(-0.1f, Get<Transform>("Hood").localPosition.y, 4);
        Assert.Equal(0f, Get<Transform>("WheelArches").localPosition.y);
        Assert.True(Get<CommonPart>("LowRidePart1").selected);
        Assert.False(Get<CommonPart>("LowRidePart0").selected);

        Get<TuningManagerCar>("Car0").SetFrontLights(1, true);
        Assert.Equal("HeadLights1", Get<Renderer>("HeadLights").material.mainTexture.name);
        // Lights 1 swap in the Xenon glass material with a Reflection cubemap. Lights 0 restore
        // the original glass material.
        Assert.Equal("Xenon", Get<Renderer>("HeadLightsGlass").material.name);
        Assert.Equal("Reflection", Get<Renderer>("HeadLightsGlass").material.GetTexture("_Cube").name);
        Get<TuningManagerCar>("Car0").SetFrontLights(0, true);
        Assert.Equal("HeadLights0", Get<Renderer>("HeadLights").material.mainTexture.name);
        Assert.Equal("HeadLightsGlass", Get<Renderer>("HeadLightsGlass").material.name);

        prices.SetFrontBumper(1);
        Assert.False(Shown("Grille"));
        prices.SetFrontBumper(0);
        Assert.True(Shown("Grille"));
    }

    [Fact]
    public void ColorSettingPaintsCopiesAndTintsItsButtons()
    {
        Garage();
        EngineLoop.Step(0.1f);
        ColorSetting stripes = Get<ColorSetting>("Stripes");
        Renderer stripe = Get<Renderer>("StripeL");
        // The stripe renders a copy, not carMaterial itself, so painting the stripes leaves
        // carMaterial white, as checked below.
        Assert.NotSame(stripes.carMaterial, stripe.sharedMaterial);
        Assert.Equal("Reflection", stripe.material.GetTexture("_Cube").name);
        Color first = stripes.carColors[0];
        // Each button takes its palette colour at 0.8 alpha, and StripeBtn3 is hidden.
        Assert.Equal(new Color(first.r, first.g, first.b, 0.8f), Get<Image>("StripeBtn0").color);
        Assert.False(Shown("StripeBtn3"));

        stripes.SetColor(2);
        Assert.Equal(stripes.carColors[2], stripe.material.GetColor("_Color"));
        Assert.Equal(stripes.carColors[2], Get<Renderer>("StripeR").material.GetColor("_Color"));
        Assert.Equal(Color.white, stripes.carMaterial.GetColor("_Color"));
    }
}
