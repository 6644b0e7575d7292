/*
 * Level picker. Start reads the highest unlocked "Level" and hides the lock overlays up to it.
 * Paly starts a coroutine that requests an interstitial, shows the loading screen, saves the
 * choice as CurrentLevel, then loads "level1" in the background and shows progress on the slider.
 * Update finds the Ads object lazily and shows a banner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour
{
    public GameObject[] locks;
    public int level;
    public GameObject penal;
    public GameObject loadingScreenObj;
    public Slider slider;
    private AsyncOperation Ao;
     public Text levelText;
     public Text progressText;

     private GameObject ads;

    void Start()
    {
        Time.timeScale = 1;
        level = PlayerPrefs.GetInt("Level");
        checkLocking();
    }
    private void Update()
    {
        if(!ads)
        {
            ads = GameObject.Find("Ads");
            if(ads != null && AdsManager.datePassed)
            {
                ads.SendMessage("ShowBanner");
            }
        }
    }
    void checkLocking()
    {
        // Example: Level 3 hides locks[0] to locks[2]; locks needs at least Level elements.
        for(int i = 0;i<level;i++)
        {
            locks[i].SetActive(false);
        }
    }

    public void Paly(int LVL)
    {
        StartCoroutine(play(LVL));
    }

    IEnumerator play(int lvl)
    {
        ads.SendMessage("ShowInterstitial");
         loadingScreenObj.SetActive(true);
            penal.gameObject.SetActive(false);
            PlayerPrefs.SetInt("CurrentLevel",lvl);
            // Loads the level scene behind the progress bar.
            Ao = SceneManager.LoadSceneAsync("level1");
            Ao.allowSceneActivation = false;
            while(!Ao.isDone)
            {
                slider.value = Ao.progress;
                 levelText.text = "Levels "+lvl;
                // With activation held back, Unity stops progress at 0.9. This exact comparison
                // catches that point, fills the bar and releases activation so isDone can become
                // true.
                if(Ao.progress == 0.9f)
                {
                    slider.value = 1;
                    Ao.allowSceneActivation =true;
                }
                yield return null;
            }
    }
}
