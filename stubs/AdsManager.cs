// Plain stand-in for the ad service (not its code): there is no video to show here, and a coin
// purchase can turn the ads off.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public enum Market { GooglePlay }

    public static AdsManager Instance;
    public Market market;
    public bool adsOff;

    void Awake()
    {
        Instance = this;
    }

    public bool ShowAdsReward()
    {
        Debug.Log("Ads: no video to show");
        return false;
    }

    public void TurnAdsOff()
    {
        adsOff = true;
        Debug.Log("Ads: turned off");
    }
}
