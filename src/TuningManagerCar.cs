/*
 * Applies and stores the visual tuning of one car: body and rim colours, bumpers, spoiler, lights,
 * ride height, rims, and bonus spoiler and rims. Its state is two arrays, installedPartsInt with
 * one digit per CarPartCategories index, and installedPartsInt2 with four two-digit slots where
 * slot 0 is the spoiler bonus, slot 1 the rims bonus and 99 means none. In garage mode, OnEnable
 * loads the saved strings and applies them, OnDisable saves them, and the part setters toggle
 * pre-placed objects and pass the chosen index to TuningManagerPrices. Outside the garage, bonus
 * parts are instantiated at spawn transforms instead, and the ride offset moves the wheels rather
 * than the chassis. Regular and bonus spoiler or rims exclude each other: a bonus shows only while
 * the regular slot holds 9, and the own car's regular part shows only while the bonus slot holds
 * 99.
 */
using UnityEngine;

public class TuningManagerCar : MonoBehaviour {

    /// <summary>
    /// Appended to the PlayerPrefs keys and passed to SecureValues, so each car index keeps its own
    /// saved configuration.
    /// </summary>
    public int carIndex;

    [Header("Garage")]
    [Space(6f)]
    public bool isGarage = false;

    [Header("Color")]
    [Space(6f)]
    [Space(3f)]
    public Color[] colors;
    [Space(3f)]
    public Renderer[] colorParts;

    [Header("Color Rims")]
    [Space(6f)]
    [Space(3f)]
    public Color[] colorsRims;
    [Space(3f)]
    public Renderer[] alloyRims;

    [Header("Front Bumper")]
    [Space(6f)]
    [Space(3f)]
    public GameObject[] frontBumper;

    [Header("Rear Bumper")]
    [Space(6f)]
    [Space(3f)]
    public GameObject[] rearBumper;

    [Header("Spoiler")]
    [Space(6f)]
    [Space(3f)]
    public GameObject[] spoiler;

    [Header("Rear Lights")]
    [Space(6f)]
    [Space(3f)]
    public Texture[] rearLightsTex;
    /// <summary>
    /// May be shorter than rearLightsTex; an index past its end leaves the "_Illum" texture
    /// unchanged.
    /// </summary>
    public Texture[] rearLightsIllumTex;
    public Renderer rearLightsMesh;

    [Header("Front Lights")]
    [Space(6f)]
    [Space(3f)]
    public Texture[] frontLightsTex;
    public Texture[] frontLightsIllumTex;
    public Renderer frontLightsMesh;

    [Header("Low Ride")]
    [Space(6f)]
    [Space(3f)]
    public float[] deltaHeight;
    /// <summary>
    /// Both wheel transforms are excluded from the chassis list that the garage ride height lowers.
    /// </summary>
    public Transform wheels;
    public Transform wheelsBonus;
    /// <summary>
    /// Rebuilt on each garage SetLowRide call and sized childCount minus 2, so wheels and
    /// wheelsBonus must both be direct children of this transform for the fill loop to fit.
    /// </summary>
    Transform[] chassis;

    [Header("Rims")]
    [Space(6f)]
    [Space(3f)]
    public GameObject[] rimsFL;
    public GameObject[] rimsFR;
    public GameObject[] rimsRL;
    public GameObject[] rimsRR;

    [Header("Rims Bonus")]
    [Space(6f)]
    [Space(3f)]
    public GameObject[] rimsBonusFL;
    public GameObject[] rimsBonusFR;
    public GameObject[] rimsBonusRL;
    public GameObject[] rimsBonusRR;

    [Header("Spoiler Bonus")]
    [Space(6f)]
    [Space(3f)]
    public GameObject[] spoilerBonus;

    [Space(6f)]
    public string installedPartsStr;

    [HideInInspector]
    public int[] installedPartsInt;
    [HideInInspector]
    public int[] installedPartsInt2;

    /// <summary>
    /// Used directly as an index into colors by SetColor, with no clamping.
    /// </summary>
    public int carColorInt;
    public int rimColorInt;

    [Space(6f)]

    public Transform spawnSpoiler;
    /// <summary>
    /// Each corner's instantiated bonus rim takes its position and rotation from this transform and
    /// becomes its child.
    /// </summary>
    public Transform spawnRimsFL;
    public Transform spawnRimsFR;
    public Transform spawnRimsRL;
    public Transform spawnRimsRR;

    /// <summary>
    /// The offset applied by the last SetLowRide call. It is undone before the next offset is
    /// applied, so heights replace each other instead of adding up.
    /// </summary>
    float prevHeight = 0f;

    /// <summary>
    /// LoadConfig runs before the palettes are sent to TuningManagerGarage; the hand-off is skipped
    /// when no such object exists in the scene.
    /// </summary>
    void OnEnable()
    {
        if (isGarage)
        {
            LoadConfig();

            TuningManagerGarage tuningManagerGarage = FindObjectOfType<TuningManagerGarage>();
            if (tuningManagerGarage)
            {
                tuningManagerGarage.SetButtonColors(colors);
                tuningManagerGarage.SetButtonColorsRims(colorsRims);
            }
        }
    }

    /// <summary>
    /// Saving on disable keeps the garage selections that the setters wrote into the arrays and
    /// colour fields.
    /// </summary>
    void OnDisable()
    {
        if (isGarage)
        {
            SaveConfig();
        }
    }

    public void SetColor(int colorInt)
    {
        carColorInt = colorInt;
        SetColor();
    }

    /// <summary>
    /// Writes the same palette entry to every colour part; Unity's Renderer.material gives each
    /// renderer its own material instance, so shared materials on other cars are not changed.
    /// </summary>
    public void SetColor()
    {
        foreach (Renderer rend in colorParts)
            rend.material.SetColor("_Color", colors[carColorInt]);
    }

    public void SetColorRims(int colorInt)
    {
        rimColorInt = colorInt;
        SetColorRims();
    }

    public void SetColorRims()
    {
        foreach (Renderer rend in alloyRims)
            rend.material.SetColor("_Color", colorsRims[rimColorInt]);
    }

    /// <summary>
    /// Clamps the index, hides every variant and shows one; with 4 variants a requested 7 shows
    /// index 3, and the Length check skips showing anything when the array is empty.
    /// </summary>
    public void SetFrontBumper(int num, bool myCar)
    {
        num = Mathf.Clamp(num, 0, frontBumper.Length - 1);

        foreach (GameObject go in frontBumper)
            go.SetActive(false);

        if (frontBumper.Length > 0)
            frontBumper[num].SetActive(true);

        SetColor();

        // In the garage the clamped index, not the requested one, goes to TuningManagerPrices on
        // the same object.
        if (isGarage)
            GetComponent<TuningManagerPrices>().SetFrontBumper(num);
    }

    public void SetRearBumper(int num, bool myCar)
    {
        num = Mathf.Clamp(num, 0, rearBumper.Length - 1);

        foreach (GameObject go in rearBumper)
            go.SetActive(false);

        if (rearBumper.Length > 0)
            rearBumper[num].SetActive(true);

        SetColor();

        if (isGarage)
            GetComponent<TuningManagerPrices>().SetRearBumper(num);
    }

    /// <summary>
    /// Hides every regular spoiler; for the own car it shows the chosen one only when no bonus
    /// spoiler is recorded, while other cars show it directly.
    /// </summary>
    public void SetSpoiler(int num, bool myCar)
    {
        if (num == 9) // Default, no spoiler
        {
            // Recording 9 for the own car is what lets SetSpoilerBonus show or spawn a bonus
            // spoiler.
            if (myCar)
                installedPartsInt[(int)CarPartCategories.Spoyler] = 9;

            foreach (GameObject go in spoiler)
                go.SetActive(false);

            return;
        }

        // Clamping comes after the sentinel check, so 9 keeps its meaning even when there are
        // fewer than ten spoilers.
        num = Mathf.Clamp(num, 0, spoiler.Length - 1);

        foreach (GameObject go in spoiler)
            go.SetActive(false);

        if (myCar)
        {
            // With a bonus spoiler recorded, every regular spoiler stays hidden and the price
            // update is skipped.
            if (installedPartsInt2[0] == 99) // Default, no spoiler bonus
            {
                if (spoiler.Length > 0)
                    spoiler[num].SetActive(true);

                SetColor();

                if (isGarage)
                    GetComponent<TuningManagerPrices>().SetSpoiler(num);
            }
        }
        else
        {
            if (spoiler.Length > 0)
                spoiler[num].SetActive(true);

            SetColor();
        }
    }

    /// <summary>
    /// In the garage it toggles pre-placed bonus objects and records 99 for none; elsewhere it
    /// instantiates the prefab under spawnSpoiler.
    /// </summary>
    public void SetSpoilerBonus(int num, bool myCar)
    {
        if (isGarage)
        {
            if (num == 99) // Default, no spoiler bonus
            {
                installedPartsInt2[0] = 99;

                foreach (GameObject go in spoilerBonus)
                    go.SetActive(false);

                return;
            }

            num = Mathf.Clamp(num, 0, spoilerBonus.Length - 1);

            foreach (GameObject go in spoilerBonus)
                go.SetActive(false);

            // The bonus shows only when the regular spoiler slot holds 9; otherwise all bonus
            // spoilers stay hidden and no price update is sent.
            if (installedPartsInt[(int)CarPartCategories.Spoyler] == 9)
            {
                if (spoilerBonus.Length > 0)
                    spoilerBonus[num].SetActive(true);

                GetComponent<TuningManagerPrices>().SetSpoilerBonus(num);
            }
        }
        else
        {
            // Outside the garage, 99 spawns nothing and returns.
            if (num == 99) // Default, no spoiler bonus
                return;

            num = Mathf.Clamp(num, 0, spoilerBonus.Length - 1);

            if (myCar)
            {
                if (installedPartsInt[(int)CarPartCategories.Spoyler] == 9)
                {
                    // The Instantiate overload with a parent places the copy at the spawn point's
                    // world pose and then parents it there.
                    Instantiate(spoilerBonus[num], spawnSpoiler.position, spawnSpoiler.rotation, spawnSpoiler);
                }
            }
            else
            {
                Instantiate(spoilerBonus[num], spawnSpoiler.position, spawnSpoiler.rotation, spawnSpoiler);
            }
        }
    }

    /// <summary>
    /// Sets the main texture from the clamped index; for example with 3 main and 2 illumination
    /// textures, index 2 changes only the main texture.
    /// </summary>
    public void SetRearLights(int num, bool myCar)
    {
        num = Mathf.Clamp(num, 0, rearLightsTex.Length - 1);

        rearLightsMesh.material.mainTexture = rearLightsTex[num];
        if (rearLightsIllumTex.Length > num)
            rearLightsMesh.material.SetTexture("_Illum", rearLightsIllumTex[num]);

        if (isGarage)
            GetComponent<TuningManagerPrices>().SetRearLights(num);
    }

    public void SetFrontLights(int num, bool myCar)
    {
        num = Mathf.Clamp(num, 0, frontLightsTex.Length - 1);

        frontLightsMesh.material.mainTexture = frontLightsTex[num];
        if (frontLightsIllumTex.Length > num)
            frontLightsMesh.material.SetTexture("_Illum", frontLightsIllumTex[num]);

        if (isGarage)
            GetComponent<TuningManagerPrices>().SetFrontLights(num);
    }

    /// <summary>
    /// In the garage it lowers every chassis child; elsewhere it raises the wheels transform. In
    /// both branches prevHeight is undone before the new offset is applied.
    /// </summary>
    public void SetLowRide(int num, bool myCar)
    {
        num = Mathf.Clamp(num, 0, deltaHeight.Length - 1);
        if (isGarage)
        {
            int i = 0;
            chassis = new Transform[transform.childCount - 2];

            foreach (Transform child in transform)
                if (child != wheels && child != wheelsBonus)
                    chassis[i++] = child;

            foreach (Transform child in chassis)
            {
                // Example: if prevHeight is 0.05 and the new level is 0.1, the child moves up 0.05
                // and then down 0.1, ending 0.1 below its base height.
                child.localPosition += new Vector3(0f, prevHeight, 0f);
                child.localPosition -= new Vector3(0f, deltaHeight[num], 0f);
            }

            // Stored so the next call can undo this offset first.
            prevHeight = deltaHeight[num];

            GetComponent<TuningManagerPrices>().SetLowRide(num);
        }
        else
        {
            wheels.localPosition -= new Vector3(0f, prevHeight, 0f); // so lowride effect is resetable and appliable to many cars
            wheels.localPosition += new Vector3(0f, deltaHeight[num], 0f);
            prevHeight = deltaHeight[num];
        }
    }

    /// <summary>
    /// Same pattern as SetSpoiler, using the Wheels slot and bonus slot 1, applied to all four
    /// corner arrays.
    /// </summary>
    public void SetRims(int num, bool myCar)
    {
        if (num == 9) // Default, no rims
        {
            if (myCar)
                installedPartsInt[(int)CarPartCategories.Wheels] = 9;

            foreach (GameObject go in rimsFL)
                go.SetActive(false);
            foreach (GameObject go in rimsFR)
                go.SetActive(false);
            foreach (GameObject go in rimsRL)
                go.SetActive(false);
            foreach (GameObject go in rimsRR)
                go.SetActive(false);

            return;
        }

        // All four corner arrays are cleared before one variant is shown, so switching variants
        // leaves no earlier rim active.
        num = Mathf.Clamp(num, 0, rimsFL.Length - 1);

        foreach (GameObject go in rimsFL)
            go.SetActive(false);
        foreach (GameObject go in rimsFR)
            go.SetActive(false);
        foreach (GameObject go in rimsRL)
            go.SetActive(false);
        foreach (GameObject go in rimsRR)
            go.SetActive(false);

        if (myCar)
        {
            // With bonus rims recorded, every regular rim stays hidden and the price update is
            // skipped.
            if (installedPartsInt2[1] == 99) // Default, no wheels bonus
            {
                if (rimsFL.Length > 0)
                    rimsFL[num].SetActive(true);
                if (rimsFR.Length > 0)
                    rimsFR[num].SetActive(true);
                if (rimsRL.Length > 0)
                    rimsRL[num].SetActive(true);
                if (rimsRR.Length > 0)
                    rimsRR[num].SetActive(true);

                if (isGarage)
                    GetComponent<TuningManagerPrices>().SetRims(num);
            }
        }
        else
        {
            if (rimsFL.Length > 0)
                rimsFL[num].SetActive(true);
            if (rimsFR.Length > 0)
                rimsFR[num].SetActive(true);
            if (rimsRL.Length > 0)
                rimsRL[num].SetActive(true);
            if (rimsRR.Length > 0)
                rimsRR[num].SetActive(true);
        }
    }

    /// <summary>
    /// In the garage it toggles pre-placed bonus rims on all four corners; elsewhere it
    /// instantiates FL and RL prefabs at the four spawn points and collects their disk renderers
    /// for tinting.
    /// </summary>
    public void SetRimsBonus(int num, bool myCar)
    {
        if (isGarage)
        {
            if (num == 99) // Default, no rims bonus
            {
                installedPartsInt2[1] = 99;

                foreach (GameObject go in rimsBonusFL)
                    go.SetActive(false);
                foreach (GameObject go in rimsBonusFR)
                    go.SetActive(false);
                foreach (GameObject go in rimsBonusRL)
                    go.SetActive(false);
                foreach (GameObject go in rimsBonusRR)
                    go.SetActive(false);

                return;
            }

            num = Mathf.Clamp(num, 0, rimsBonusFL.Length - 1);

            foreach (GameObject go in rimsBonusFL)
                go.SetActive(false);
            foreach (GameObject go in rimsBonusFR)
                go.SetActive(false);
            foreach (GameObject go in rimsBonusRL)
                go.SetActive(false);
            foreach (GameObject go in rimsBonusRR)
                go.SetActive(false);

            // Bonus rims show only when the regular Wheels slot holds 9.
            if (installedPartsInt[(int)CarPartCategories.Wheels] == 9)
            {
                if (rimsBonusFL.Length > 0)
                    rimsBonusFL[num].SetActive(true);
                if (rimsBonusFR.Length > 0)
                    rimsBonusFR[num].SetActive(true);
                if (rimsBonusRL.Length > 0)
                    rimsBonusRL[num].SetActive(true);
                if (rimsBonusRR.Length > 0)
                    rimsBonusRR[num].SetActive(true);

                GetComponent<TuningManagerPrices>().SetRimsBonus(num);
            }
        }
        else
        {
            // Outside the garage, 99 spawns nothing and leaves alloyRims unchanged.
            if (num == 99) // Default, no rims bonus
                return;

            num = Mathf.Clamp(num, 0, rimsBonusFL.Length - 1);

            if (myCar)
            {
                if (installedPartsInt[(int)CarPartCategories.Wheels] == 9)
                {
                    GameObject rimFL = Instantiate(rimsBonusFL[num], spawnRimsFL.position, spawnRimsFL.rotation);
                    // The right-side wheels reuse the left-side prefabs, turned 180 degrees about
                    // the spawn point's local forward axis.
                    GameObject rimFR = Instantiate(rimsBonusFL[num], spawnRimsFR.position, spawnRimsFR.rotation * Quaternion.Euler(Vector3.forward * 180f));
                    GameObject rimRL = Instantiate(rimsBonusRL[num], spawnRimsRL.position, spawnRimsRL.rotation);
                    GameObject rimRR = Instantiate(rimsBonusRL[num], spawnRimsRR.position, spawnRimsRR.rotation * Quaternion.Euler(Vector3.forward * 180f));

                    // SetParent keeps world position by default, so the pose given to Instantiate
                    // is kept.
                    rimFL.transform.SetParent(spawnRimsFL);
                    rimFR.transform.SetParent(spawnRimsFR);
                    rimRL.transform.SetParent(spawnRimsRL);
                    rimRR.transform.SetParent(spawnRimsRR);

                    // Slots 0 to 3 are FL, FR, RL and RR; each slot takes the renderer of the last
                    // direct child whose name contains "Wheel_Disk_" and stays null if no child
                    // matches. These renderers get the rim colour only when SetColorRims runs
                    // afterwards.
                    alloyRims = new Renderer[4];
                    foreach (Transform child in rimFL.transform)
                    {
                        if (child.name.Contains("Wheel_Disk_"))
                            alloyRims[0] = child.GetComponent<Renderer>();
                    }
                    foreach (Transform child in rimFR.transform)
                    {
                        if (child.name.Contains("Wheel_Disk_"))
                            alloyRims[1] = child.GetComponent<Renderer>();
                    }
                    foreach (Transform child in rimRL.transform)
                    {
                        if (child.name.Contains("Wheel_Disk_"))
                            alloyRims[2] = child.GetComponent<Renderer>();
                    }
                    foreach (Transform child in rimRR.transform)
                    {
                        if (child.name.Contains("Wheel_Disk_"))
                            alloyRims[3] = child.GetComponent<Renderer>();
                    }
                }
            }
            else
            {
                // Other cars spawn bonus rims without checking the regular Wheels slot.
                GameObject rimFL = Instantiate(rimsBonusFL[num], spawnRimsFL.position, spawnRimsFL.rotation);
                GameObject rimFR = Instantiate(rimsBonusFL[num], spawnRimsFR.position, spawnRimsFR.rotation * Quaternion.Euler(Vector3.forward * 180f));
                GameObject rimRL = Instantiate(rimsBonusRL[num], spawnRimsRL.position, spawnRimsRL.rotation);
                GameObject rimRR = Instantiate(rimsBonusRL[num], spawnRimsRR.position, spawnRimsRR.rotation * Quaternion.Euler(Vector3.forward * 180f));

                rimFL.transform.SetParent(spawnRimsFL);
                rimFR.transform.SetParent(spawnRimsFR);
                rimRL.transform.SetParent(spawnRimsRL);
                rimRR.transform.SetParent(spawnRimsRR);

                alloyRims = new Renderer[4];
                foreach (Transform child in rimFL.transform)
                {
                    if (child.name.Contains("Wheel_Disk_"))
                        alloyRims[0] = child.GetComponent<Renderer>();
                }
                foreach (Transform child in rimFR.transform)
                {
                    if (child.name.Contains("Wheel_Disk_"))
                        alloyRims[1] = child.GetComponent<Renderer>();
                }
                foreach (Transform child in rimRL.transform)
                {
                    if (child.name.Contains("Wheel_Disk_"))
                        alloyRims[2] = child.GetComponent<Renderer>();
                }
                foreach (Transform child in rimRR.transform)
                {
                    if (child.name.Contains("Wheel_Disk_"))
                        alloyRims[3] = child.GetComponent<Renderer>();
                }
            }
        }
    }

    /// <summary>
    /// The order matters: both arrays are parsed before any setter reads them, and the bonus parts
    /// are applied before the regular ones.
    /// </summary>
    public void LoadConfig()
    {
        // With no saved value, the nine-zero default puts every category at variant 0.
        installedPartsStr = PlayerPrefs.GetString("InstalledParts" + carIndex, "000000000");
        ParseInstalledPartsStr(installedPartsStr);

        // A value that fails ParseInstalledPartsStr2 is replaced by all-99, meaning no bonus
        // parts, and written back so the next load parses it.
        string tuningStr2 = SecureValues.GetInstalledPartsStr2(carIndex);
        // A successful parse has already filled installedPartsInt2, so the own-car path of
        // SetInstalledPartsStr2 can use the array without parsing again.
        if (ParseInstalledPartsStr2(tuningStr2))
            SetInstalledPartsStr2(tuningStr2, true);
        else
        {
            tuningStr2 = "99999999";
            ParseInstalledPartsStr2(tuningStr2);
            SetInstalledPartsStr2(tuningStr2, true);
            SecureValues.SetInstalledPartsStr2(tuningStr2, carIndex);
        }

        SetInstalledPartsStr(installedPartsStr, true);

        Debug.Log("SetInstalledPartsStr from loadconfig " + installedPartsStr);

        // With no saved colour, a random palette index is picked; SaveConfig stores it on disable,
        // so it stays the same afterwards.
        carColorInt = PlayerPrefs.GetInt("CarColor" + carIndex, Random.Range(0, colors.Length));
        SetColor();

        rimColorInt = PlayerPrefs.GetInt("RimColor" + carIndex, 5);
        SetColorRims();
    }

    public void SaveConfig()
    {
        // Rebuilds the string from the array, one character per slot and as many slots as the
        // current string is long; for example {1,0,9,0,0,0,0,0,0} becomes "109000000".
        string[] arr = new string[installedPartsStr.Length];
        for (int i = 0; i < installedPartsStr.Length; i++)
            arr[i] = installedPartsInt[i].ToString();
        installedPartsStr = string.Join(string.Empty, arr);

        PlayerPrefs.SetString("InstalledParts" + carIndex, installedPartsStr);

        // Each slot is padded to two digits, so {99,3,99,99} becomes "99039999", the
        // eight-character form that ParseInstalledPartsStr2 accepts.
        string tuningStr2 = installedPartsInt2[0].ToString("00") +
              installedPartsInt2[1].ToString("00") +
              installedPartsInt2[2].ToString("00") +
              installedPartsInt2[3].ToString("00");

        SecureValues.SetInstalledPartsStr2(tuningStr2, carIndex);

        PlayerPrefs.SetInt("CarColor" + carIndex, carColorInt);
        PlayerPrefs.SetInt("RimColor" + carIndex, rimColorInt);
    }

    /// <summary>
    /// Reapplies one category from the arrays. For the spoiler and wheel pairs both setters run,
    /// because each reads the other's slot to decide whether its own part may show.
    /// </summary>
    public void RefreshParts(CarPartCategories cat)
    {
        // Each slot of installedPartsInt is read at its category's index in CarPartCategories.
        switch (cat)
        {
            case CarPartCategories.BumperFront:
                SetFrontBumper(installedPartsInt[(int)CarPartCategories.BumperFront], true);
                break;
            case CarPartCategories.BumperRear:
                SetRearBumper(installedPartsInt[(int)CarPartCategories.BumperRear], true);
                break;
            case CarPartCategories.Spoyler:
                Debug.Log("1 " + (int)CarPartCategories.Spoyler + " " + installedPartsInt2[0]);
                SetSpoiler(installedPartsInt[(int)CarPartCategories.Spoyler], true);
                SetSpoilerBonus(installedPartsInt2[0], true);
                break;
            case CarPartCategories.RearLights:
                SetRearLights(installedPartsInt[(int)CarPartCategories.RearLights], true);
                break;
            case CarPartCategories.HeadLights:
                SetFrontLights(installedPartsInt[(int)CarPartCategories.HeadLights], true);
                break;
            case CarPartCategories.LowRide:
                SetLowRide(installedPartsInt[(int)CarPartCategories.LowRide], true);
                break;
            case CarPartCategories.Wheels:
                Debug.Log("2 " + (int)CarPartCategories.Wheels + " " + installedPartsInt2[1]);
                SetRims(installedPartsInt[(int)CarPartCategories.Wheels], true);
                SetRimsBonus(installedPartsInt2[1], true);
                break;
            case CarPartCategories.WheelsBonus:
                Debug.Log("3 " + (int)CarPartCategories.Wheels + " " + installedPartsInt2[1]);
                SetRimsBonus(installedPartsInt2[1], true);
                SetRims(installedPartsInt[(int)CarPartCategories.Wheels], true);
                break;
            case CarPartCategories.SpoylerBonus:
                Debug.Log("4 " + (int)CarPartCategories.Spoyler + " " + installedPartsInt2[0]);
                SetSpoilerBonus(installedPartsInt2[0], true);
                SetSpoiler(installedPartsInt[(int)CarPartCategories.Spoyler], true);
                break;
        }
    }

    /// <summary>
    /// Each character becomes one array element, so the array length equals the string length; a
    /// non-digit character makes int.Parse throw.
    /// </summary>
    public void ParseInstalledPartsStr(string tuningStr)
    {
        installedPartsInt = new int[tuningStr.Length];

        for (int i = 0; i < tuningStr.Length; i++)
        {
            installedPartsInt[i] = int.Parse(tuningStr[i].ToString());
        }
    }

    /// <summary>
    /// Accepts exactly eight characters read as four two-digit numbers; for example "99029999"
    /// gives {99,2,99,99}. On a wrong length or a non-numeric pair it returns false, leaving a
    /// fresh array that may be only partly filled.
    /// </summary>
    public bool ParseInstalledPartsStr2(string tuningStr)
    {
        installedPartsInt2 = new int[4];

        if (tuningStr.Length == 8)
        {
            try
            {
                installedPartsInt2[0] = int.Parse(tuningStr[0].ToString() + tuningStr[1].ToString());
            }
            catch
            {
                return false;
            }

            try
            {
                installedPartsInt2[1] = int.Parse(tuningStr[2].ToString() + tuningStr[3].ToString());
            }
            catch
            {
                return false;
            }

            try
            {
                installedPartsInt2[2] = int.Parse(tuningStr[4].ToString() + tuningStr[5].ToString());
            }
            catch
            {
                return false;
            }

            try
            {
                installedPartsInt2[3] = int.Parse(tuningStr[6].ToString() + tuningStr[7].ToString());
            }
            catch
            {
                return false;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// For the own car, tuningStr is not read: the setters use installedPartsInt, which must
    /// already be parsed. For other cars the string is stored and parsed first.
    /// </summary>
    public void SetInstalledPartsStr(string tuningStr, bool myCar)
    {
        if (myCar)
        {
            SetFrontBumper(installedPartsInt[(int)CarPartCategories.BumperFront], myCar);
            SetRearBumper(installedPartsInt[(int)CarPartCategories.BumperRear], myCar);
            SetSpoiler(installedPartsInt[(int)CarPartCategories.Spoyler], myCar);
            SetRearLights(installedPartsInt[(int)CarPartCategories.RearLights], myCar);
            SetFrontLights(installedPartsInt[(int)CarPartCategories.HeadLights], myCar);
            SetLowRide(installedPartsInt[(int)CarPartCategories.LowRide], myCar);
            SetRims(installedPartsInt[(int)CarPartCategories.Wheels], myCar);

            if (isGarage)
                GetComponent<TuningManagerPrices>().SetUnlockedPartsStr();
        }
        else
        {
            installedPartsStr = tuningStr;
            ParseInstalledPartsStr(installedPartsStr);

            SetFrontBumper(installedPartsInt[(int)CarPartCategories.BumperFront], myCar);
            SetRearBumper(installedPartsInt[(int)CarPartCategories.BumperRear], myCar);
            SetSpoiler(installedPartsInt[(int)CarPartCategories.Spoyler], myCar);
            SetRearLights(installedPartsInt[(int)CarPartCategories.RearLights], myCar);
            SetFrontLights(installedPartsInt[(int)CarPartCategories.HeadLights], myCar);
            SetLowRide(installedPartsInt[(int)CarPartCategories.LowRide], myCar);
            SetRims(installedPartsInt[(int)CarPartCategories.Wheels], myCar);
        }
    }

    /// <summary>
    /// For the own car it applies the already parsed bonus slots. For other cars it parses the
    /// string, and if that fails it passes 99 to both setters, which outside the garage spawns
    /// nothing.
    /// </summary>
    public void SetInstalledPartsStr2(string tuningStr2, bool myCar)
    {
        if (myCar)
        {
            SetSpoilerBonus(installedPartsInt2[0], myCar);
            SetRimsBonus(installedPartsInt2[1], myCar);
        }
        else
        {
            if (ParseInstalledPartsStr2(tuningStr2))
            {
                SetSpoilerBonus(installedPartsInt2[0], myCar);
                SetRimsBonus(installedPartsInt2[1], myCar);
            }
            else
            {
                SetSpoilerBonus(99, myCar);
                SetRimsBonus(99, myCar);
            }
        }
    }
}
