/*
 * Shows a Unity Ads rewarded video if the rewardedVideo placement is ready, otherwise activates
 * NoAdsObject; no result callback is attached.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsRewared : MonoBehaviour   
{
    public GameObject NoAdsObject;    

    public void ShowAd()  
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo");
        }
        else
        {
            NoAdsObject.SetActive(true);
        }
    }
}
