/*
 * Gun-pick screen. playLevel maps buttons 1–5 to CurrentGUN 0–4, loads "level1" and requests an
 * interstitial; back loads build index 0. Update finds the Ads object lazily.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PlayBackScript : MonoBehaviour
{
    private GameObject ads;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(!ads)
        {
            ads = GameObject.Find("Ads");
        }    
    }

    public void back()
    {
        SceneManager.LoadScene(0);
    }
    public void playLevel(int i)
    {
        {
            // Values outside 1–5 match no case: no gun is saved and no scene loads, but the
            // interstitial is still requested.
            switch (i)
            {
                case 1:
                    PlayerPrefs.SetInt("CurrentGUN", 0);
                    // The scene switch happens after this frame, so the lines that follow still
                    // run here.
                    SceneManager.LoadScene("level1");
                    PlayerPrefs.GetInt("CurrentLevel");
                    break;
                case 2:
                    PlayerPrefs.SetInt("CurrentGUN", 1);
                   
                    SceneManager.LoadScene("level1");
                    PlayerPrefs.GetInt("CurrentLevel");
                    break;
                case 3:
                    PlayerPrefs.SetInt("CurrentGUN", 2);
                   
                    SceneManager.LoadScene("level1");
                    PlayerPrefs.GetInt("CurrentLevel");
                    break;
                case 4:
                    PlayerPrefs.SetInt("CurrentGUN", 3);
                    
                    SceneManager.LoadScene("level1");
                    PlayerPrefs.GetInt("CurrentLevel");
                    break;
                case 5:
                    PlayerPrefs.SetInt("CurrentGUN", 4);
                   
                    SceneManager.LoadScene("level1");
                    PlayerPrefs.GetInt("CurrentLevel");
                    break;
            }
            // Depends on Update having already found the Ads object.
            ads.SendMessage("ShowInterstitial");
        }
    }
}
