using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsRewared : MonoBehaviour   
{
    public GameObject NoAdsObject;    

    public void ShowAd()  
    {
        
    }
}
