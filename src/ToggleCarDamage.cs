/*
 * Controls the game's shadow quality from a UI toggle and stores the choice in PlayerPrefs. Awake
 * looks for an active directional light: with one it loads the saved setting and records "Night"
 * as 0, without one it turns shadows off, hides the first child and records "Night" as 1.
 */
using UnityEngine.UI;

using UnityEngine;

public class ToggleCarDamage : MonoBehaviour
{
    public GameObject toggleCarDamage;

    private int shadowsInt;

    private bool shadows = true;

    void Awake()
    {
        Light[] lights = FindObjectsOfType<Light>();

        foreach (Light light in lights)
        {
            if (light.type == LightType.Directional)
            {
                LoadSetting();
                PlayerPrefs.SetInt("Night", 0);
                return;
            }
        }

        QualitySettings.shadows = ShadowQuality.Disable;

        transform.GetChild(0).gameObject.SetActive(false);
        PlayerPrefs.SetInt("Night", 1);

        return;
    }

    public void OnCarDamageToggle(bool _shadows)
    {
        // The choice applies at once but is stored only when OnBtnOk calls SaveSetting.
        shadows = _shadows;

        if (shadows)
        {
            QualitySettings.shadows = ShadowQuality.HardOnly;
        }
        else
        {
            QualitySettings.shadows = ShadowQuality.Disable;
        }
    }

    public void OnBtnOk()
    {
        SaveSetting();
    }

    void LoadSetting()
    {
        // A setting never saved reads as 0, so shadows start off until the player saves them on.
        shadowsInt = PlayerPrefs.GetInt("Shadows", 0);
        shadows = shadowsInt == 1 ? true : false;
        toggleCarDamage.GetComponent<Toggle>().isOn = shadows;
        if (shadows)
        {
            QualitySettings.shadows = ShadowQuality.HardOnly;
        }
        else
        {
            QualitySettings.shadows = ShadowQuality.Disable;
        }
    }

    void SaveSetting()
    {
        shadowsInt = shadows ? 1 : 0;
        PlayerPrefs.SetInt("Shadows", shadowsInt);
    }
}
