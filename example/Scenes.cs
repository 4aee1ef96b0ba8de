// The host's part: lays out in code the scenes that the engine would load, with their fields set as
// a scene would set them and blank placeholders for the art. No game logic lives here.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Program hooks Lay to SceneManager.sceneLoaded before loading the garage, so every scene load
/// builds its objects here. Each object is a new GameObject from Make, found later by its name.
/// </summary>
public static class Scenes
{
    public const string Garage = "garage";

    /// <summary>
    /// Chooses by scene name. Any other name, such as the garage controller's prevSceneName "menu",
    /// lays no objects.
    /// </summary>
    public static void Lay(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == Garage)
            LayGarage();
        else if (scene.name == "TrackNN0")
            LayTrack();
    }

    /// <summary>
    /// TrackNN0 is the name given below as the garage controller's nextSceneName. Its scene holds
    /// only these three objects.
    /// </summary>
    static void LayTrack()
    {
        Make<AdsManager>("Ads").market = AdsManager.Market.GooglePlay;
        Make<SocialInstance>("Social");
        Make<CheckExploredTracks>("Finish");
    }

    static void LayGarage()
    {
        Make<Light>("Sun").type = LightType.Directional;
        Make<AdsManager>("Ads").market = AdsManager.Market.GooglePlay;
        Make<SocialInstance>("Social");

        // GarageController, GarageGUIController and PlayerMoney share this one GameObject, so a
        // GetComponent on any of them finds the others. TuningManagerGarage relies on this to
        // reach the GUI controller.
        GameObject garage = Make("Garage");
        garage.tag = "MAIN";
        GarageController controller = garage.AddComponent<GarageController>();
        GarageGUIController gui = garage.AddComponent<GarageGUIController>();
        PlayerMoney money = garage.AddComponent<PlayerMoney>();
        controller.nextSceneName = "TrackNN0";
        controller.prevSceneName = "menu";

        Transform ui = Make("GUI", garage.transform).transform;
        // The five dialogs start hidden, while the lock mark, buy button and tuning buttons start
        // shown.
        gui.dialogBuying = Make("DialogBuying", ui, false);
        gui.dialogNoMoney = Make("DialogNoMoney", ui, false);
        gui.dialogFreeCoins = Make("DialogFreeCoins", ui, false);
        gui.dialogNoVideo = Make("DialogNoVideo", ui, false);
        gui.dialogBuyingPart = Make("DialogBuyingPart", ui, false);
        gui.lockMark = Make("LockMark", ui);
        gui.btnBuy = Make("BtnBuy", ui);
        gui.priceText = Make<Text>("Price", gui.btnBuy.transform);
        gui.tuningButtons = Make("TuningButtons", ui);
        gui.btnSelect = Make("BtnSelect", gui.tuningButtons.transform);
        gui.btnSelected = Make("BtnSelected", gui.tuningButtons.transform);
        gui.partsPanel = Make("PartsPanel", ui, false);
        // ShowBuyPart takes the first Text under BtnBuyPart, searching inactive objects too, so
        // this PartPrice label must stay the button's first Text. The button and its panel both
        // start hidden.
        gui.btnBuyPart = Make("BtnBuyPart", gui.partsPanel.transform, false);
        Make<Text>("PartPrice", gui.btnBuyPart.transform);

        Transform cars = Make("Cars").transform;
        // Three cars, each hidden at first. From the price 1000 * index in LayCar, Car0 is open
        // and free, Car1 costs 1000 and Car2 costs 2000.
        controller.cars = Enumerable.Range(0, 3).Select(i => LayCar(i, cars, ui)).ToArray();

        TuningManagerGarage tuning = Make<TuningManagerGarage>("Tuning");
        tuning.garageController = controller;
        // Each row has eight buttons but a palette has six colours. SetButtons hides buttons past
        // the palette, so buttons 6 and 7 of each row go inactive once a six-colour palette is
        // set.
        tuning.colorBtns = Buttons("ColorBtn", 8, tuning.transform);
        tuning.colorBtnsRims = Buttons("RimColorBtn", 8, tuning.transform);

        DailyGifts gifts = Make<DailyGifts>("DailyGifts");
        gifts.giftGui = Make("GiftPanel", gifts.transform, false);
        gifts.days = 3;

        SpawnBonus bonus = Make<SpawnBonus>("Bonus");
        Transform room = Make("Showroom", null, false).transform;
        bonus.money = money;
        bonus.garageObjs = new[] { ui.gameObject, cars.gameObject, tuning.gameObject };
        bonus.showroomObjs = new[] { room.gameObject };
        // Each fader is a black Image with alpha 0 and a LevelLoadFade, so it shows nothing until
        // a fade moves its alpha.
        bonus.faderGarage = Fader("FaderGarage", ui);
        bonus.faderShowroom = Fader("FaderShowroom", room);
        bonus.boxSpoiler = Mesh("BoxSpoiler", room).gameObject;
        bonus.boxRims = Mesh("BoxRims", room).gameObject;
        bonus.btnBroke = Make("BtnBroke", room);
        bonus.btnTake = Make("BtnTake", room);
        bonus.pointer1 = Make("Pointer1", room);
        bonus.pointer2 = Make("Pointer2", room);
        bonus.spawnSpoilers = Make("SpawnSpoilers", room).transform;
        bonus.spawnSpoilers.position = new Vector3(0, 1, 0);
        bonus.spawnRims = Make("SpawnRims", room).transform;
        bonus.spawnRims.position = new Vector3(1, 0.5f, 0);
        Transform prizes = Make("Prizes", null, false).transform;
        // The prize arrays hold nulls: spoilers[2] and rims[1] are empty slots, which any code
        // reading them by index meets.
        bonus.spoilers = new[] { Mesh("PrizeSpoiler1", prizes).gameObject, Mesh("PrizeSpoiler2", prizes).gameObject, null };
        bonus.rims = new[] { Mesh("PrizeRims1", prizes).gameObject, null, Mesh("PrizeRims3", prizes).gameObject };

        // The showroom's variant, wired to the same objects.
        SpawnBonus2 bonus2 = Make<SpawnBonus2>("Bonus2");
        // Both bonus scripts point at the same GameObjects, so activating or moving one through
        // either script changes what the other sees.
        bonus2.money = money;
        bonus2.garageObjs = bonus.garageObjs;
        bonus2.showroomObjs = bonus.showroomObjs;
        bonus2.faderGarage = bonus.faderGarage;
        bonus2.faderShowroom = bonus.faderShowroom;
        bonus2.boxSpoiler = bonus.boxSpoiler;
        bonus2.boxRims = bonus.boxRims;
        bonus2.btnBroke = bonus.btnBroke;
        bonus2.btnTake = bonus.btnTake;
        bonus2.spawnSpoilers = bonus.spawnSpoilers;
        bonus2.spawnRims = bonus.spawnRims;
        bonus2.spoilers = bonus.spoilers;
        bonus2.rims = bonus.rims;

        ToggleCarDamage settings = Make<ToggleCarDamage>("Settings");
        settings.toggleCarDamage = Make<Toggle>("ShadowsToggle", settings.transform).gameObject;
        ToggleControls controls = Make<ToggleControls>("Controls", settings.transform);
        controls.toggleGSensor = Make<Toggle>("ToggleGSensor", controls.transform).gameObject;
        controls.toggleArrows = Make<Toggle>("ToggleArrows", controls.transform).gameObject;
        controls.toggleWheel = Make<Toggle>("ToggleWheel", controls.transform).gameObject;

        Make<Spinner>("Spinner");
    }

    /// <summary>
    /// Builds one hidden car with its tuning scripts, meshes and part categories. Index sets its
    /// lock, its price and the shift of its body palette.
    /// </summary>
    static GameObject LayCar(int index, Transform parent, Transform ui)
    {
        GameObject car = Make("Car" + index, parent, false);
        CarLocked locked = car.AddComponent<CarLocked>();
        locked.carLocked = index > 0;
        locked.carPrice = 1000 * index;
        TuningManagerCar tuning = car.AddComponent<TuningManagerCar>();
        // TuningManagerPrices must sit on the same GameObject as TuningManagerCar, since
        // TuningManagerGarage reaches it with GetComponent from the car.
        car.AddComponent<TuningManagerPrices>();
        tuning.isGarage = true;
        tuning.carIndex = index;
        // Body palettes differ per car by a shift of 0.2 * index, while every car's rims share the
        // palette shifted by 0.5.
        tuning.colors = Palette(0.2f * index);
        tuning.colorsRims = Palette(0.5f);

        Renderer body = Mesh("Body", car.transform);
        Mesh("Hood", body.transform).gameObject.AddComponent<MeshFilter>();
        Mesh("Doors", body.transform).gameObject.AddComponent<MeshFilter>();
        Make("WheelArches", body.transform);
        tuning.colorParts = new[] { body };
        tuning.frontBumper = Row("BumperFront", 2, car.transform);
        tuning.rearBumper = Row("BumperRear", 2, car.transform);
        tuning.spoiler = Row("Spoiler", 2, car.transform);
        tuning.spoilerBonus = Row("SpoilerBonus", 2, car.transform);
        tuning.rearLightsMesh = Mesh("RearLights", car.transform);
        tuning.rearLightsTex = Textures("RearLights", 2);
        tuning.rearLightsIllumTex = Textures("RearLightsIllum", 2);
        tuning.frontLightsMesh = Mesh("HeadLights", car.transform);
        tuning.frontLightsTex = Textures("HeadLights", 2);
        tuning.frontLightsIllumTex = Textures("HeadLightsIllum", 1);
        tuning.deltaHeight = new[] { 0f, 0.05f };
        tuning.wheels = Make("Wheels", car.transform).transform;
        tuning.wheelsBonus = Make("WheelsBonus", car.transform).transform;
        // Each regular corner gets two rims and each bonus corner one, named like RimFL0 and
        // BonusRimFL0, with a disk mesh below each.
        tuning.rimsFL = Rims("RimFL", 2, tuning.wheels);
        tuning.rimsFR = Rims("RimFR", 2, tuning.wheels);
        tuning.rimsRL = Rims("RimRL", 2, tuning.wheels);
        tuning.rimsRR = Rims("RimRR", 2, tuning.wheels);
        tuning.rimsBonusFL = Rims("BonusRimFL", 1, tuning.wheelsBonus);
        tuning.rimsBonusFR = Rims("BonusRimFR", 1, tuning.wheelsBonus);
        tuning.rimsBonusRL = Rims("BonusRimRL", 1, tuning.wheelsBonus);
        tuning.rimsBonusRR = Rims("BonusRimRR", 1, tuning.wheelsBonus);
        // Must follow the Rims calls, which create the disks it collects. With true it also takes
        // those under the hidden car, giving 4 * 2 + 4 * 1 = 12 renderers named Wheel_Disk_.
        tuning.alloyRims = car.GetComponentsInChildren<Renderer>(true).Where(r => r.name.Contains("Wheel_Disk_")).ToArray();

        Transform parts = Make("Parts", car.transform).transform;
        // Only BumperFront, HeadLights, LowRide, Spoyler and SpoylerBonus get categories, and part
        // 0 of the front bumper is tied to Grille. For the other four categories SelectPart finds
        // no CommonPart, so the buy-part button stays hidden, and OnBtnPart installs any index
        // with no offer.
        Category(parts, CarPartCategories.BumperFront)[0].gameObject.AddComponent<OriginalPart>().originalPart = new[] { Make("Grille", car.transform).transform };
        CommonPart[] lights = Category(parts, CarPartCategories.HeadLights);
        Renderer glass = Mesh("HeadLightsGlass", car.transform);
        // Both headlight parts act on the same glass: part 0 brings back the glass's own material,
        // and part 1 brings the Xenon material.
        MaterialPart ownLights = lights[0].gameObject.AddComponent<MaterialPart>();
        ownLights.material = glass.sharedMaterial;
        ownLights.materialModel = glass.transform;
        MaterialPart xenon = lights[1].gameObject.AddComponent<MaterialPart>();
        xenon.material = new Material("Xenon");
        xenon.materialModel = glass.transform;
        CommonPart[] lowRide = Category(parts, CarPartCategories.LowRide);
        // Part 0 of LowRide keeps the default wheelDeltaPosY, part 1 sets 0.1, and both name the
        // body as chassis.
        lowRide[0].gameObject.AddComponent<LengthSetting>().chassis = body.transform;
        LengthSetting length = lowRide[1].gameObject.AddComponent<LengthSetting>();
        length.wheelDeltaPosY = 0.1f;
        length.chassis = body.transform;
        Category(parts, CarPartCategories.Spoyler);
        Category(parts, CarPartCategories.SpoylerBonus);

        // Only Car0 gets stripes, the car controller and DamageParts, and only its Xenon part is
        // linked to a ColorSetting.
        if (index == 0)
        {
            ColorSetting stripes = Make<ColorSetting>("Stripes", car.transform);
            stripes.carMaterial = new Material("Stripes");
            stripes.carColor = Color.white;
            stripes.cubemap = new Cubemap("Reflection");
            stripes.colorableParts = new[] { Mesh("StripeL", stripes.transform).transform, Mesh("StripeR", stripes.transform).transform };
            // Stripes offer the first three colours of a palette shifted by 0.7, against four
            // stripe buttons placed under the GUI.
            stripes.carColors = Palette(0.7f).Take(3).ToArray();
            stripes.colorBtns = Buttons("StripeBtn", 4, ui).Select(b => b.transform).ToArray();
            stripes.btnOpacity = 0.8f;
            xenon.colorSetting = stripes;

            car.AddComponent<RCC_CarController>();
            car.AddComponent<DamageParts>().deformMeshesList = new List<MeshFilter>();
        }
        return car;
    }

    // A category with two parts: the first open, the second for sale (as set in the scene).
    static CommonPart[] Category(Transform parent, CarPartCategories name)
    {
        // Names follow the enum, so typed commands reach them as CatLowRide, LowRidePart0 and
        // LowRidePart1. Part 1 is locked at price 300 * 1 = 300.
        CarPartCategory category = Make<CarPartCategory>("Cat" + name, parent);
        category.carPartCategoryName = name;
        return Enumerable.Range(0, 2).Select(i =>
        {
            CommonPart part = Make<CommonPart>(name + "Part" + i, category.transform);
            part.carPartCategoryName = name;
            part.carPartIndex = i;
            part.unlocked = i == 0;
            part.price = 300 * i;
            return part;
        }).ToArray();
    }

    static Color[] Palette(float shift)
    {
        // Six colours: red is (shift + i / 6) wrapped below 1, green falls from 1 by sixths and
        // blue rises by twelfths. For shift 0.5 and i = 3 that gives (0, 0.5, 0.25).
        return Enumerable.Range(0, 6).Select(i => new Color((shift + i / 6f) % 1f, 1f - i / 6f, i / 12f)).ToArray();
    }

    static Texture[] Textures(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => new Texture(name + i)).ToArray();
    }

    static GameObject[] Row(string name, int count, Transform parent)
    {
        // Each entry is a mesh with its own material, named by name plus index, such as Spoiler0.
        return Enumerable.Range(0, count).Select(i => Mesh(name + i, parent).gameObject).ToArray();
    }

    // Rims with their disk, the part that takes the rim colour.
    static GameObject[] Rims(string name, int count, Transform parent)
    {
        GameObject[] rims = Row(name, count, parent);
        // The disk is named Wheel_Disk_ plus the rim's name, such as Wheel_Disk_RimFL0, which is
        // the name LayCar filters alloyRims by.
        foreach (GameObject rim in rims)
            Mesh("Wheel_Disk_" + rim.name, rim.transform);
        return rims;
    }

    static Image[] Buttons(string name, int count, Transform parent)
    {
        return Enumerable.Range(0, count).Select(i => Make<Image>(name + i, parent)).ToArray();
    }

    static GameObject Fader(string name, Transform parent)
    {
        Image image = Make<Image>(name, parent);
        image.color = new Color(0, 0, 0, 0);
        image.gameObject.AddComponent<LevelLoadFade>();
        return image.gameObject;
    }

    static Renderer Mesh(string name, Transform parent)
    {
        Renderer renderer = Make<Renderer>(name, parent);
        // Every mesh gets its own Material named after the object, so Program's show lists a
        // distinct material per mesh.
        renderer.sharedMaterial = new Material(name);
        return renderer;
    }

    static T Make<T>(string name, Transform parent = null) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        // With worldPositionStays false the new local position is kept, and a null parent leaves
        // the object at the scene root.
        go.transform.SetParent(parent, false);
        // A child made active under a hidden parent keeps activeSelf true but stays unseen until
        // the parent is shown.
        go.SetActive(active);
        return go;
    }
}
