using UnityEngine;

/// <summary>
/// The player's coins, kept in PlayerPrefs under "Money".
/// </summary>
public class PlayerMoney : MonoBehaviour
{
    public int GetMoney()
    {
        return PlayerPrefs.GetInt("Money", 0);
    }

    public void AddMoney(int amount)
    {
        PlayerPrefs.SetInt("Money", GetMoney() + amount);
    }
}
