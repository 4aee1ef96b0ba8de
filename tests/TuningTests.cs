/*
 * Tests how TuningManagerCar loads, shows, changes and saves a car's parts and colours, both on
 * garage cars and on a car set up outside the garage. A setup comes from a plain InstalledParts
 * string, a bonus string kept through SecureValues and colour indices in prefs.
 * TuningManagerGarage applies choices to the shown car, and browsing away from a car saves its
 * setup.
 */
using UnityEngine;
using Xunit;

public class TuningTests : GameTest
{
    /// <summary>
    /// Car0 is the car shown first when prefs are empty.
    /// </summary>
    static TuningManagerCar Car(string name = "Car0")
    {
        return Get<TuningManagerCar>(name);
    }

    static Color BodyColor()
    {
        return Get<Renderer>("Body").material.GetColor("_Color");
    }

    [Fact]
    public void ShownCarLoadsItsSetupAndSavesItWhenHidden()
    {
        // These saved values set car 0's regular parts, bonus parts and colours before the garage
        // loads it.
        PlayerPrefs.SetString("InstalledParts0", "010000090");
        SecureValues.SetInstalledPartsStr2("99009999", 0);
        PlayerPrefs.SetInt("CarColor0", 2);
        PlayerPrefs.SetInt("RimColor0", 1);
        GarageController garage = Garage();
        Assert.True(Shown("BumperRear1") && Shown("BonusRimFL0"));
        Assert.False(Shown("BumperRear0") || Shown("RimFL0"));
        Assert.Equal(Car().colors[2], BodyColor());
        Assert.Equal(Car().colorsRims[1], Get<Renderer>("Wheel_Disk_RimFL0").material.GetColor("_Color"));

        Get<TuningManagerGarage>("Tuning").OnBtnColor(4);
        // Moving on hides car 0, which saves colour 4 and writes both part strings back unchanged.
        garage.OnBtnNext();
        Assert.Equal(4, PlayerPrefs.GetInt("CarColor0"));
        Assert.Equal("010000090", PlayerPrefs.GetString("InstalledParts0"));
        Assert.Equal("99009999", SecureValues.GetInstalledPartsStr2(0));
    }

    [Fact]
    public void ABadBonusStringIsResetAndSaved()
    {
        // The InstalledParts20 value is stored raw, so it cannot be decrypted. Car 1's bonus
        // string is set to 9x, and car 1 is shown first.
        PlayerPrefs.SetString("InstalledParts20", "not a cipher");
        SecureValues.SetInstalledPartsStr2("9x", 1);
        PlayerPrefs.SetInt("SelectedCarIndex", 1);
        PlayerPrefs.SetInt("Car1Open", 1);
        GarageController garage = Garage();
        Assert.Equal("99999999", SecureValues.GetInstalledPartsStr2(1));
        // Two steps forward from car 1 wrap round to car 0. Its unreadable string is also reset to
        // 99999999 and read as four 99s.
        garage.OnBtnNext();
        garage.OnBtnNext();
        Assert.Equal("99999999", SecureValues.GetInstalledPartsStr2(0));
        Assert.Equal(new[] { 99, 99, 99, 99 }, Car().installedPartsInt2);
    }

    [Fact]
    public void ChosenPartsAreInstalledOnTheShownCar()
    {
        PlayerPrefs.SetString("LockedParts06", "110000000");
        Garage();
        TuningManagerGarage tuning = Get<TuningManagerGarage>("Tuning");
        tuning.OnBtnCategory((int)CarPartCategories.RearLights);
        Assert.True(Shown("PartsPanel"));
        // Choosing rear-light part 1 swaps both the main texture and the illumination texture.
        tuning.OnBtnPart(1);
        Assert.Equal("RearLights1", Get<Renderer>("RearLights").material.mainTexture.name);
        Assert.Equal("RearLightsIllum1", Get<Renderer>("RearLights").material.GetTexture("_Illum").name);

        tuning.OnBtnCategory((int)CarPartCategories.LowRide);
        tuning.OnBtnPart(1);
        // Low ride 1 lowers the body to -0.05 and is recorded at the low-ride index of
        // installedPartsInt.
        Assert.Equal(-0.05f, Get<Transform>("Body").localPosition.y, 4);
        Assert.True(Get<CommonPart>("LowRidePart1").selected);
        Assert.False(Get<CommonPart>("LowRidePart0").selected);
        Assert.Equal(1, Car().installedPartsInt[(int)CarPartCategories.LowRide]);
    }

    [Fact]
    public void RegularAndBonusSpoilersAndRimsExcludeEachOther()
    {
        PlayerPrefs.SetString("LockedParts02", "110000000");
        Garage();
        TuningManagerGarage tuning = Get<TuningManagerGarage>("Tuning");
        tuning.OnBtnCategory((int)CarPartCategories.SpoylerBonus);
        // Bonus spoiler 0 hides the regular spoiler and sets its slot to 9. Regular spoiler 1 then
        // hides the bonus one and sets bonus slot 0 to 99. Rims follow the same rule.
        tuning.OnBtnPart(0);
        Assert.True(Shown("SpoilerBonus0"));
        Assert.False(Shown("Spoiler0"));
        Assert.Equal(9, Car().installedPartsInt[(int)CarPartCategories.Spoyler]);
        tuning.OnBtnCategory((int)CarPartCategories.Spoyler);
        tuning.OnBtnPart(1);
        Assert.True(Shown("Spoiler1"));
        Assert.False(Shown("SpoilerBonus0"));
        Assert.Equal(99, Car().installedPartsInt2[0]);

        tuning.OnBtnCategory((int)CarPartCategories.WheelsBonus);
        tuning.OnBtnPart(0);
        Assert.True(Shown("BonusRimRR0"));
        Assert.False(Shown("RimRR0"));
        tuning.OnBtnCategory((int)CarPartCategories.Wheels);
        tuning.OnBtnPart(1);
        Assert.True(Shown("RimRR1"));
        Assert.False(Shown("BonusRimRR0"));
    }

    [Fact]
    public void ColourButtonsShowThePaletteAndPaintTheShownCar()
    {
        Garage();
        TuningManagerGarage tuning = Get<TuningManagerGarage>("Tuning");
        Assert.Equal(Car().colors[5], Get<UnityEngine.UI.Image>("ColorBtn5").color);
        Assert.Equal(Car().colorsRims[0], Get<UnityEngine.UI.Image>("RimColorBtn0").color);
        // ColorBtn6 and RimColorBtn7 stay hidden, while lower buttons carry the palette colours.
        Assert.False(Shown("ColorBtn6") || Shown("RimColorBtn7"));
        tuning.OnBtnColor(3);
        tuning.OnBtnColorRims(2);
        Assert.Equal(Car().colors[3], BodyColor());
        Assert.Equal(Car().colorsRims[2], Get<Renderer>("Wheel_Disk_RimRR0").material.GetColor("_Color"));
    }

    [Fact]
    public void AnotherCarShowsItsPartsAndSpawnsItsBonusParts()
    {
        Garage();
        TuningManagerCar car = Car("Car2");
        // With isGarage off, bonus parts are spawned as clones under the spawn transforms.
        car.isGarage = false;
        car.spawnSpoiler = new GameObject("SpawnSpoiler").transform;
        // All four rim spawns share one transform. It therefore collects four clones, placed at
        // the position (1, 0, 0) set through the front-right reference.
        car.spawnRimsFL = car.spawnRimsFR = car.spawnRimsRL = car.spawnRimsRR = new GameObject("SpawnRims").transform;
        car.spawnRimsFR.position = new Vector3(1, 0, 0);
        car.SetInstalledPartsStr("110000110", false);
        car.SetInstalledPartsStr2("00009999", false);
        Assert.Equal(0.05f, car.wheels.localPosition.y, 4);
        Assert.True(car.frontBumper[1].activeSelf && car.rimsRR[1].activeSelf);
        Assert.False(car.frontBumper[0].activeSelf);
        Assert.Equal("SpoilerBonus0(Clone)", car.spawnSpoiler.GetChild(0).name);
        Assert.Equal(4, car.spawnRimsFL.childCount);
        Assert.Equal(new Vector3(1, 0, 0).ToString(), car.spawnRimsFL.GetChild(0).position.ToString());
        // Rim colour 3 reaches the renderer under the fourth spawned rim.
        car.SetColorRims(3);
        Assert.Equal(car.colorsRims[3], car.spawnRimsFL.GetChild(3).GetChild(0).GetComponent<Renderer>().material.GetColor("_Color"));

        // An unreadable bonus string leaves a single spoiler under the spawn point.
        car.SetInstalledPartsStr2("bad", false);
        Assert.Equal(1, car.spawnSpoiler.childCount);
    }
}
