/*
 * Shows the listed original parts when selected and hides them when not.
 */
using UnityEngine;

public class OriginalPart : MonoBehaviour
{
    public Transform[] originalPart;

    private void OnBtnPart(bool selected)
    {
        foreach (Transform part in originalPart)
        {
            part.gameObject.SetActive(selected);
        }
    }
}
