/*
 * Holds a part's shop data and unlock state, and records its selection when OnBtnPart is called.
 */
using UnityEngine;

public class CommonPart : MonoBehaviour
{
    public CarPartCategories carPartCategoryName;
    public int carPartIndex;
    public Sprite carPartIcon;
    public bool unlocked;
    public int price;
    public bool selected;
    
    private void OnBtnPart(bool _selected)
    {
        selected = _selected;
    }
}
