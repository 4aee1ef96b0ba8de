/*
 * Chooses a car's part in one category and keeps the buy-part button in step. Each Set method
 * passes its category to SelectPart, which tells every CommonPart of that category whether it is
 * the chosen index and keeps the match. SetUnlockedPartsStr, also called by TuningManagerGarage
 * after it sets selectedPart, shows the button with the part's price only while that part is
 * locked.
 */
using UnityEngine;

/// <summary>
/// Sits on each garage car beside TuningManagerCar: the part installed in a category is selected
/// among the car's CommonParts, and the GUI offers it for sale while it is locked.
/// </summary>
public class TuningManagerPrices : MonoBehaviour
{
    public CommonPart selectedPart;

    public void SetFrontBumper(int num) { SelectPart(CarPartCategories.BumperFront, num); }
    public void SetRearBumper(int num) { SelectPart(CarPartCategories.BumperRear, num); }
    public void SetSpoiler(int num) { SelectPart(CarPartCategories.Spoyler, num); }
    public void SetSpoilerBonus(int num) { SelectPart(CarPartCategories.SpoylerBonus, num); }
    public void SetRearLights(int num) { SelectPart(CarPartCategories.RearLights, num); }
    public void SetFrontLights(int num) { SelectPart(CarPartCategories.HeadLights, num); }
    public void SetLowRide(int num) { SelectPart(CarPartCategories.LowRide, num); }
    public void SetRims(int num) { SelectPart(CarPartCategories.Wheels, num); }
    public void SetRimsBonus(int num) { SelectPart(CarPartCategories.WheelsBonus, num); }

    void SelectPart(CarPartCategories category, int num)
    {
        // Cleared first, so an index with no part in the category leaves nothing selected and the
        // buy button hidden.
        selectedPart = null;
        foreach (CommonPart part in GetComponentsInChildren<CommonPart>())
        {
            if (part.carPartCategoryName != category)
                continue;
            part.SendMessage("OnBtnPart", part.carPartIndex == num);
            if (part.carPartIndex == num)
                selectedPart = part;
        }
        SetUnlockedPartsStr();
    }

    public void SetUnlockedPartsStr()
    {
        GarageGUIController guiController = FindObjectOfType<GarageGUIController>();
        if (guiController)
            guiController.ShowBuyPart(selectedPart && !selectedPart.unlocked, selectedPart ? selectedPart.price : 0);
    }
}
