using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The garage's tuning buttons: colours and parts for the car GarageController shows.
/// </summary>
public class TuningManagerGarage : MonoBehaviour
{
    public GarageController garageController;
    public Image[] colorBtns;
    public Image[] colorBtnsRims;

    int category;

    public void SetButtonColors(Color[] colors)
    {
        SetButtons(colorBtns, colors);
    }

    public void SetButtonColorsRims(Color[] colors)
    {
        SetButtons(colorBtnsRims, colors);
    }

    // Buttons past the palette are hidden.
    void SetButtons(Image[] buttons, Color[] colors)
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].gameObject.SetActive(i < colors.Length);
            if (i < colors.Length)
                buttons[i].color = colors[i];
        }
    }

    public void OnBtnColor(int num)
    {
        CurCar().SetColor(num);
    }

    public void OnBtnColorRims(int num)
    {
        CurCar().SetColorRims(num);
    }

    public void OnBtnCategory(int category)
    {
        this.category = category;
        garageController.GetComponent<GarageGUIController>().partsPanel.SetActive(true);
        // A new category withdraws any offer, so only a part clicked in it can be bought.
        TuningManagerPrices prices = CurCar().GetComponent<TuningManagerPrices>();
        prices.selectedPart = null;
        prices.SetUnlockedPartsStr();
    }

    /// <summary>
    /// A locked part is only offered for sale; an unlocked one is installed. A bonus spoiler or
    /// bonus rims empties the regular slot (9), and a regular one empties the bonus field (99).
    /// </summary>
    public void OnBtnPart(int num)
    {
        TuningManagerCar car = CurCar();
        CarPartCategories cat = (CarPartCategories)category;

        foreach (CommonPart part in car.GetComponentsInChildren<CommonPart>())
        {
            if (part.carPartCategoryName == cat && part.carPartIndex == num && !part.unlocked)
            {
                TuningManagerPrices prices = car.GetComponent<TuningManagerPrices>();
                prices.selectedPart = part;
                prices.SetUnlockedPartsStr();
                return;
            }
        }

        if (cat == CarPartCategories.SpoylerBonus)
        {
            car.installedPartsInt[(int)CarPartCategories.Spoyler] = 9;
            car.installedPartsInt2[0] = num;
        }
        else if (cat == CarPartCategories.WheelsBonus)
        {
            car.installedPartsInt[(int)CarPartCategories.Wheels] = 9;
            car.installedPartsInt2[1] = num;
        }
        else
        {
            if (cat == CarPartCategories.Spoyler)
                car.installedPartsInt2[0] = 99;
            if (cat == CarPartCategories.Wheels)
                car.installedPartsInt2[1] = 99;
            car.installedPartsInt[category] = num;
        }

        car.RefreshParts(cat);
    }

    TuningManagerCar CurCar()
    {
        return garageController.GetCarTransform().GetComponent<TuningManagerCar>();
    }
}
