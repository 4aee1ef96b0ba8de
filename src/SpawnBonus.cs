/*
 * Runs the showroom visit where the day's bonus box is broken open. GoToShowroom resets the boxes
 * and buttons for the day read from SecureValues, then swaps the garage objects for the showroom
 * ones behind the two faders. OnBtnBroke spawns the day's spoiler or rims and starts a box fade
 * that Update carries out. OnBtnTake either brings out the rims box for a second break or returns
 * to the garage. The takeRims flag picks both the array to spawn from and the box to fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnBonus : MonoBehaviour
{
    public Transform spawnSpoilers;
    public Transform spawnRims;
    public GameObject[] spoilers;
    public GameObject[] rims;
    public GameObject[] garageObjs;
    public GameObject[] showroomObjs;

    public GameObject faderGarage, faderShowroom;

    public PlayerMoney money;
    public GameObject boxSpoiler, boxRims;

    public GameObject btnBroke, btnTake;

    /// <summary>
    /// Entry curDay-1 of spoilers and rims is that day's bonus, so day 1 uses index 0; a day of 0
    /// would pass the length checks and then index -1.
    /// </summary>
    private int curDay;

    private GameObject spoiler, rim;

    public GameObject pointer1, pointer2;

    private bool takeRims, fade;
    private float alpha = 1.0f;

    IEnumerator OnBtnTakeCoroutine()
    {
        yield return new WaitForSeconds(Time.deltaTime);
        btnTake.SetActive(false);
        if (spoiler)
            Destroy(spoiler);
        // Destroyed Unity objects test false, so a rim left from an earlier visit does not count
        // here; only a rim spawned on this visit leads to the garage.
        if (rim)
        {
            Destroy(rim);
            yield return new WaitForSeconds(1);
            GoToGarage();
        }
        else if (rims.Length >= curDay && rims[curDay-1])
        {
            // When the day also has rims, the showroom fades out. After two seconds the rims box
            // replaces the spoiler box, takeRims sends the next break to the rims, and the showroom
            // fades back in.
            faderShowroom.GetComponent<LevelLoadFade>().FadeAndLoadLevel(new Color32(0x0, 0x0, 0x0, 0x0), 1, false);
            yield return new WaitForSeconds(2);
            btnBroke.SetActive(true);
            boxSpoiler.SetActive(false);
            boxRims.SetActive(true);
            takeRims = true;
            faderShowroom.GetComponent<LevelLoadFade>().FadeAndLoadLevel(new Color32(0x0, 0x0, 0x0, 0xFF), 1, true);
        }
        else
        {
            GoToGarage();
        }
    }

    void GoToGarage()
    {
        foreach(GameObject obj in garageObjs)
        {
            obj.SetActive(true);
        }
        foreach (GameObject obj in showroomObjs)
        {
            obj.SetActive(false);
        }

        faderGarage.GetComponent<LevelLoadFade>().FadeAndLoadLevel(new Color32(0x0, 0x0, 0x0, 0xFF), 1, true);
    }

    void FirstInit()
    {
        boxSpoiler.SetActive(false);
        boxRims.SetActive(false);
        btnBroke.SetActive(true);
        btnTake.SetActive(false);
        takeRims = false;

        curDay = SecureValues.GetCurDay();
        
        if (curDay == 1)
        {
            // This runs on every GoToShowroom call while the day is 1.
            money.AddMoney(100);
            pointer1.SetActive(true);
            pointer2.SetActive(true);
        }
        else
        {
            pointer1.SetActive(false);
            pointer2.SetActive(false);
        }
        // A spoiler comes first. A null entry or a short array falls through to rims, and with
        // neither, no box is shown and the take button leads back to the garage.
        if (spoilers.Length >= curDay && spoilers[curDay-1])
        {
            boxSpoiler.SetActive(true);
        }
        else if (rims.Length >= curDay && rims[curDay - 1])
        {
            boxRims.SetActive(true);
            takeRims = true;
        }
        else
        {
            btnBroke.SetActive(false);
            btnTake.SetActive(true);
        }
    }

    public void GoToShowroom()
    {
        // FirstInit runs first so the boxes and buttons are already set when the showroom objects
        // appear a second later.
        FirstInit();
        faderGarage.GetComponent<LevelLoadFade>().FadeAndLoadLevel(new Color32(0x0, 0x0, 0x0, 0x0), 1, false);
        StartCoroutine(GoToShowroomCoroutine());
    }

    IEnumerator GoToShowroomCoroutine()
    {
        yield return new WaitForSeconds(1);

        foreach (GameObject obj in garageObjs)
        {
            obj.SetActive(false);
        }
        foreach (GameObject obj in showroomObjs)
        {
            obj.SetActive(true);
        }

        faderShowroom.GetComponent<LevelLoadFade>().FadeAndLoadLevel(new Color32(0x0, 0x0, 0x0, 0xFF), 1, true);
    }

    public void OnBtnBroke()
    {
        fade = true;
        if (!takeRims)
        {
           // No bounds check here: this relies on the break button being shown only when FirstInit
           // or the take coroutine has found this entry.
           spoiler = Instantiate(spoilers[curDay-1], spawnSpoilers.position, spawnSpoilers.rotation);
        }
        else
        {
            rim = Instantiate(rims[curDay-1], spawnRims.position, spawnRims.rotation);
        }
        btnBroke.SetActive(false);
        btnTake.SetActive(true);
        
    }

    public void OnBtnTake()
    {
        StartCoroutine(OnBtnTakeCoroutine());
    }

    private void Update()
    {
        if (fade)
        {
            // At 60 frames per second alpha reaches 0 after about 60 frames; it is then reset to 1
            // for the next break, while the box keeps the last colour it was given.
            alpha -= Time.deltaTime;
            if (!takeRims)
            {
                boxSpoiler.GetComponent<Renderer>().material.SetColor("_Color", new Color(1, 1, 1, alpha));
            }
            else
            {
                boxRims.GetComponent<Renderer>().material.SetColor("_Color", new Color(1, 1, 1, alpha));
            }
            if (alpha <= 0)
            {
                alpha = 1;
                fade = false;
            }
        }
    }
}
