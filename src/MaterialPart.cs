/*
 * On selection, swaps the model's material. On every call, it also applies the ColorSetting
 * cubemap to the model's current material when both exist.
 */
using UnityEngine;

public class MaterialPart : MonoBehaviour
{
    public Material material;
    public Transform materialModel;
    public ColorSetting colorSetting;
    
    private void OnBtnPart(bool selected)
    {
        if (selected)
        {
            materialModel.GetComponent<Renderer>().material = material;
        }

        if (colorSetting && colorSetting.cubemap)
        {
            materialModel.GetComponent<Renderer>().material.SetTexture("_Cube", colorSetting.cubemap);
        }
    }
}
