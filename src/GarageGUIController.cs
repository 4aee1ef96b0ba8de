/*
 * Turns garage state into what is shown. Each method sets the active flag of one or two GUI
 * objects, a price label's text, or both; the class keeps no state of its own, and its objects are
 * assigned from outside.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows and hides the garage's dialogs and buttons for GarageController.
/// </summary>
public class GarageGUIController : MonoBehaviour
{
    public GameObject dialogBuying;
    public GameObject dialogNoMoney;
    public GameObject dialogFreeCoins;
    public GameObject dialogNoVideo;
    public GameObject dialogBuyingPart;
    public GameObject partsPanel;
    public GameObject tuningButtons;
    public GameObject lockMark;
    public GameObject btnBuy;
    public Text priceText;
    public GameObject btnSelect;
    public GameObject btnSelected;
    public GameObject btnBuyPart;

    public void ShowDialogFreeCoins()
    {
        dialogFreeCoins.SetActive(true);
    }

    public void ShowDialogNoVideo()
    {
        dialogNoVideo.SetActive(true);
    }

    public void ShowTuningButtons(bool show)
    {
        tuningButtons.SetActive(show);
    }

    public void CarLocked(bool locked)
    {
        lockMark.SetActive(locked);
        btnBuy.SetActive(locked);
    }

    public void SetPrice(int price)
    {
        priceText.text = price.ToString();
    }

    public void DisabledAll()
    {
        btnSelect.SetActive(false);
        btnSelected.SetActive(false);
    }

    public void CarSelected(bool selected)
    {
        // Select and Selected always show opposite states here, and only DisabledAll hides both.
        btnSelected.SetActive(selected);
        btnSelect.SetActive(!selected);
    }

    // The buy-part button carries the part's price in its label.
    public void ShowBuyPart(bool show, int price)
    {
        btnBuyPart.SetActive(show);
        // The label is set even while the button is hidden, and true lets it find the label under
        // an inactive button.
        btnBuyPart.GetComponentsInChildren<Text>(true)[0].text = price.ToString();
    }
}
