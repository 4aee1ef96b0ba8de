/*
 * Runs the same daily showroom bonus as SpawnBonus, but takes the box state from which box is
 * active rather than from a flag. GoToShowroom sets up the day's box before swapping the garage
 * objects for the showroom ones. OnBtnBroke spawns the contents and starts the fade that Update
 * applies to brokenBox, OnBtnTake moves on to the rims box, and OnBtnNext fades the showroom and
 * returns to the garage a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// In this variant, breaking the spoiler box spawns the day's spoiler, and taking it switches to
/// the rims box, whose break spawns the rims.
/// </summary>
public class SpawnBonus2 : MonoBehaviour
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

    private int curDay;

    /// <summary>
    /// brokenBox is set on each break and read every frame by Update while the fade runs.
    /// </summary>
    private GameObject spoiler, rim, brokenBox;

    private bool fade;
    private float alpha = 1.0f;

    public void OnBtnNext()
    {
        faderShowroom.GetComponent<LevelLoadFade>().FadeAndLoadLevel(new Color32(0x0, 0x0, 0x0, 0x0), 1, false);
        StartCoroutine(OnBtnNextCoroutine());    
    }

    IEnumerator OnBtnNextCoroutine()
    {
        yield return new WaitForSeconds(1);
        GoToGarage();
    }

    void GoToGarage()
    {
        foreach (GameObject obj in garageObjs)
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

        curDay = SecureValues.GetCurDay();

        if (curDay == 1)
        {
            // Money is added on each GoToShowroom call while the day is 1.
            money.AddMoney(100);
        }
        // For day 2, an array needs at least two entries and a non-null element at index 1 to
        // pass.
        if (spoilers.Length >= curDay && spoilers[curDay - 1])
        {
            boxSpoiler.SetActive(true);
        }
        else if (rims.Length >= curDay && rims[curDay - 1])
        {
            boxRims.SetActive(true);
        }
        else
        {
            // With no bonus for the day both buttons stay hidden, so of this class's methods only
            // OnBtnNext leads on.
            btnBroke.SetActive(false);
        }
    }

    public void GoToShowroom()
    {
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
        // Opens the shown box: the spoiler box holds spoilers[curDay-1], the rims box rims[curDay-1].
        brokenBox = boxSpoiler.activeSelf ? boxSpoiler : boxRims;
        if (brokenBox == boxSpoiler)
            spoiler = Instantiate(spoilers[curDay-1], spawnSpoilers.position, spawnSpoilers.rotation);
        else
            rim = Instantiate(rims[curDay-1], spawnRims.position, spawnRims.rotation);
        
        btnBroke.SetActive(false);
        btnTake.SetActive(true);
    }

    public void OnBtnTake()
    {
        Debug.Log(curDay);

        // Uses the same bounds check as FirstInit. Without rims for the day, or once the rims box is
        // shown, taking leaves every object as it is.
        if (!boxRims.activeSelf && rims.Length >= curDay && rims[curDay - 1])
        {
            Debug.Log("1");
            boxSpoiler.SetActive(false);
            boxRims.SetActive(true);
            // The break button comes back so the rims box is broken through the same OnBtnBroke,
            // which now finds the spoiler box inactive and picks the rims.
            btnBroke.SetActive(true);
            btnTake.SetActive(false);
        }
    }

    private void Update()
    {
        if (fade)
        {
            // At 0.4 per second the fade takes about 2.5 seconds from 1 to 0; alpha is then reset
            // to 1, so a later rims box fades from nearly opaque.
            alpha -= Time.deltaTime * 0.4f;
            // Only the box that was broken is faded.
            brokenBox.GetComponent<Renderer>().material.SetColor("_Color", new Color(1, 1, 1, alpha));
            if (alpha <= 0)
            {
                alpha = 1;
                fade = false;
            }
        }
    }
}
