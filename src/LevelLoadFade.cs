using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A full-screen fader: its Image starts at fadeColor and its alpha moves to 0 (fade in) or 1
/// (fade out) over fadeLength seconds.
/// </summary>
public class LevelLoadFade : MonoBehaviour
{
    public void FadeAndLoadLevel(Color fadeColor, float fadeLength, bool fadeIn)
    {
        StartCoroutine(Fade(fadeColor, fadeLength, fadeIn ? 0f : 1f));
    }

    IEnumerator Fade(Color color, float fadeLength, float targetAlpha)
    {
        Image image = GetComponent<Image>();
        float startAlpha = color.a;
        float time = 0f;
        while (time < fadeLength)
        {
            color.a = startAlpha + (targetAlpha - startAlpha) * time / fadeLength;
            image.color = color;
            yield return null;
            time += Time.deltaTime;
        }
        color.a = targetAlpha;
        image.color = color;
    }
}
