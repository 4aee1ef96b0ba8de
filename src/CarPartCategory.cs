/*
 * Finds the CommonPart children of this object and marks each one locked or unlocked from a flag
 * string saved in PlayerPrefs for each car and category. UnlockedPart later rewrites that string.
 * Awake must run first, because it fills the flag array and the car index.
 */
using UnityEngine;

public class CarPartCategory : MonoBehaviour
{
    [HideInInspector]
    public CommonPart[] parts;
    [HideInInspector]
    public int installedPartIndex;
    public CarPartCategories carPartCategoryName;
    public Sprite carPartCategoryIcon;

    private string[] partsUnlockedArray;
    private int carIndex;
    /// <summary>
    /// There is one character per part, in child order, and only "1" means unlocked. This default
    /// leaves the first part unlocked and the next eight locked.
    /// </summary>
    private string partsUnlockedDefaultValue = "100000000";
    
    private void Awake()
    {
        parts = GetComponentsInChildren<CommonPart>();
        
        // If the garage lookup throws, Awake stops here and no part flags are loaded.
        try
        {
            carIndex = GameObject.FindGameObjectWithTag("MAIN").GetComponent<GarageController>().CurCarIndex;
        }
        catch
        {
            return;
        }

        // For example, car 2 with a category value of 3 reads "LockedParts23".
        string key = "LockedParts" + carIndex + (int) carPartCategoryName;
        string value = PlayerPrefs.GetString(key, partsUnlockedDefaultValue);
        
        partsUnlockedArray = new string[value.Length];
        for (int i = 0; i < value.Length; i++)
        {
            partsUnlockedArray[i] = value[i].ToString();
        }
        
        int index = 0;
        foreach (CommonPart part in parts)
        {
            // Flags match parts by position: the i-th child gets the i-th character.
            part.unlocked = IsUnlockedPart(partsUnlockedArray[index++]);
        }
    }

    private bool IsUnlockedPart(string partUnlockedFlag)
    {
        if (partUnlockedFlag.Equals("1"))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sets flag num to "1", saves the joined string back under the same name, and records num as
    /// the installed part.
    /// </summary>
    public void UnlockedPart(int num)
    {
        partsUnlockedArray[num] = "1";
        
        PlayerPrefs.SetString("LockedParts" + carIndex + (int) carPartCategoryName, string.Join(string.Empty, partsUnlockedArray));
        
        installedPartIndex = num;
    }
}
