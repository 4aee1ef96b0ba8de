/*
 * Paints a set of car parts with a chosen color and fills the color-picker buttons from the same
 * color list. Start applies the initial carColor. SetColor repaints with the color at the given
 * index.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ColorSetting : MonoBehaviour
{
    public Material carMaterial;
    public Color carColor;
    public Cubemap cubemap;
    public Transform[] colorableParts;
    public Color[] carColors;
    public Transform[] colorBtns;
    [Range(0,1)]
    public float btnOpacity;
    
    private void Start()
    {
        PaintCar();
        SetColorButtons();
    }
    
    /// <summary>
    /// Each part gets carMaterial with carColor as "_Color". Parts without a Renderer are skipped,
    /// and "_Cube" is set only when a cubemap is assigned.
    /// </summary>
    private void PaintCar()
    {
        foreach (Transform part in colorableParts)
        {
            if (part.GetComponent<Renderer>())
            {
                part.GetComponent<Renderer>().material = carMaterial;
                part.GetComponent<Renderer>().material.SetColor("_Color", carColor);
                if (cubemap)
                {
                    part.GetComponent<Renderer>().material.SetTexture("_Cube", cubemap);
                }
            }
        }
    }

    private void SetColorButtons()
    {
        // Buttons past the end of carColors are hidden. For example, 3 colors and 5 buttons show
        // buttons 0 to 2, tinted with those colors at btnOpacity alpha, and hide 3 and 4. Null
        // slots are left alone.
        for (int i = 0; i < colorBtns.Length; i++)
        {
            if(colorBtns[i] != null)
            {
                if (i < carColors.Length)
                {
                    colorBtns[i].gameObject.SetActive(true);
                    colorBtns[i].GetComponent<Image>().color = new Color(carColors[i].r, carColors[i].g, carColors[i].b, btnOpacity);
                }
                else
                {
                    colorBtns[i].gameObject.SetActive(false);
                }
            }
        }
    }

    public void SetColor(int num)
    {
        carColor = carColors[num];

        PaintCar();
    }
}
