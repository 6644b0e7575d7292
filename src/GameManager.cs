/*
 * Runs one round in the "level1" scene. Start reads the saved level and gun from PlayerPrefs, then
 * picks the time limit, the target count, the level object to activate and the player's spawn
 * point. Update refreshes the ammo, score and target labels each frame, counts the timer down, and
 * starts the win sequence once the static birds counter reaches zero. Running out of time or
 * bullets freezes time and opens a reward panel. It writes "Reward" 1 or 2 so that videoWatched,
 * AddTime or addBullet can undo that loss and restore the HUD. The "Ads" object is found lazily
 * and driven through SendMessage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using DG.Tweening;

public class GameManager : MonoBehaviour
{
    public Slider slider;
    public GunHanddle guns;

    /// <summary>
    /// Guns whose IndexZoom is set from the slider in onChangeValue; the array needs at least five
    /// elements.
    /// </summary>
    public Gun[] currentGun;
    public int level;
    public int GUN;
    /// <summary>
    /// Remaining targets; Update starts the win sequence once this reaches zero or less. Being
    /// static, it belongs to no instance and keeps its value across scene loads until Start sets it
    /// again.
    /// </summary>
    public static int birds;

    public GameObject[] levels;
    public GameObject[] positions;

    public GameObject levelCompletePanel;
    public GameObject LvlFieldPanel;
    public GameObject gamePlay1;
    public GameObject gamePaly2;
    public GameObject WatchVideoPenal;
    public GameObject crossHair;

    public GameObject player;
    public GameObject fire;
    public GameObject zoom;
    public GameObject vidoPenalForBulet;

    public bool complete;
    public bool lose;
    /// <summary>
    /// Set when a loss hid the crosshair and zoom slider, so the resume paths show them again only
    /// if they were visible before.
    /// </summary>
    public bool _bool;

    /// <summary>
    /// Remaining time in seconds; resume paths can extend it.
    /// </summary>
    private float floatTimer;
    /// <summary>
    /// Whole seconds left, the floor of floatTimer; the time-loss check reads this, not floatTimer.
    /// </summary>
    private int duration;
    public Text buletCount;
    public Text countDownText;
    public Text birds_txt;
    public Text levelText;
    public Text Scoretext;
    public Text LevelNumberText;
    
    
    public bool PauseBtn;
    
    public bool gunBulet;

    public AudioSource Bg;

    public AS_ActionCamera _instance;

    /// <summary>
    /// The level's starting target count, shown as the denominator in the "birds/total" label.
    /// </summary>
    public int total;

    
    public GameObject loadingScreenObj;
    private AsyncOperation Ao;

    public PauseScript HideGamePaly;

    /// <summary>
    /// Static like birds; Start resets it to 0 for each round.
    /// </summary>
    public static int score;

    /// <summary>
    /// Filled in by Update once an object named "Ads" exists; the methods that SendMessage through
    /// it depend on that lookup having succeeded.
    /// </summary>
    private GameObject ads;

    private void Start()
    {
        score = 0;
        Scoretext.text = score.ToString();
        LevelNumberText.text = string.Empty + PlayerPrefs.GetInt("CurrentLevel");
        // The saved sound flag becomes the volume directly: 1 plays at full volume and anything
        // else mutes.
        if(PlayerPrefs.GetInt("Sound")==1)
        {
            Bg.volume = 1;
        }else{
            Bg.volume = 0;
        }
        Time.timeScale = 1;
        level = PlayerPrefs.GetInt("CurrentLevel");
        GUN   =PlayerPrefs.GetInt("CurrentGUN");
        // Case N activates levels[N-1]. The time limit falls from 120 s at level 1 to 60 s at
        // level 12, while targets rise from 2 to 20. Spawn points are shared between levels; for
        // example, levels 8 and 10 both use positions[3]. This needs at least 12 level objects and
        // 6 positions.
        switch (level)
        {
            case 1:
                     floatTimer = 120f;
                     birds=2;
                     total=2;
                     levels[0].SetActive(true);
                     player.transform.position = positions[0].transform.position;
                     Debug.Log("Case _1");
                     break;
            case 2:
                     floatTimer = 115f;
                     birds=3;
                     total=3;
                     levels[1].SetActive(true);
                     player.transform.position = positions[0].transform.position;
                     Debug.Log("Case _2");
                     break;
            case 3:
                     floatTimer = 110f;
                     birds=4;
                     total=4;
                     levels[2].SetActive(true);
                     player.transform.position = positions[0].transform.position;
                     Debug.Log("Case _3");
                     break;
            case 4:
                     floatTimer = 100f;
                     birds=5;
                     total=5;
                     levels[3].SetActive(true);
                     player.transform.position = positions[0].transform.position;
                     Debug.Log("Case _4");
                     break;
            case 5:
                     floatTimer = 95f;
                     birds=6;
                     total=6;
                     levels[4].SetActive(true);
                     player.transform.position = positions[1].transform.position;
                     Debug.Log("Case _5");
                     break;
            case 6:
                     floatTimer = 90f;
                     birds=8;
                     total=8;
                     levels[5].SetActive(true);
                     player.transform.position = positions[1].transform.position;
                     Debug.Log("Case _6");
                     break;
            case 7:
                     floatTimer = 85f;
                     birds=10;
                     total=10;
                     levels[6].SetActive(true);
                     player.transform.position = positions[2].transform.position;
                     Debug.Log("Case _7");
                     break;
            case 8:
                     floatTimer = 80f;
                     birds=12;
                     total=12;
                     levels[7].SetActive(true);
                     player.transform.position = positions[3].transform.position;
                     Debug.Log("Case _8");
                     break;
            case 9:
                     floatTimer = 75f;
                     birds=14;
                     total=14;
                     levels[8].SetActive(true);
                     player.transform.position = positions[4].transform.position;
                     Debug.Log("Case _9");
                     break;
            case 10:
                     floatTimer = 70f;
                     birds=16;
                     total=16;
                     levels[9].SetActive(true);
                     player.transform.position = positions[3].transform.position;
                     Debug.Log("Case _10");
                     break;
            case 11:
                     floatTimer = 65f;
                     birds=18;
                     total=18;
                     levels[10].SetActive(true);
                     player.transform.position = positions[5].transform.position;
                     Debug.Log("Case _11");
                     break;
            case 12:
                     floatTimer = 60f;
                     birds=20;
                     total=20;
                     levels[11].SetActive(true);
                     player.transform.position = positions[5].transform.position;
                     Debug.Log("Case _12");
                     break;
          
        }
    }
    /// <summary>
    /// Keeps a second bulletsFinished coroutine from starting while one is waiting; it is cleared
    /// after the wait, so the check can run again if the clip is still empty.
    /// </summary>
    private bool once;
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
        buletCount.text = string.Empty + guns.CurrentGun.Clip;
        Scoretext.text = score.ToString();
        birds_txt.text = birds + "/" + total;
        // The win check comes before the timer, so on the frame the last target falls complete is
        // set and the countdown stops.
        if(birds<=0 && !complete)
        {
            complete = true;
            StartCoroutine(levelComplete());
        }
        if(!complete && !lose)
        {
            // Example: floatTimer 75.4 gives duration 75, 1 minute and 15 seconds, shown as
            // "01:15".
            floatTimer -= Time.deltaTime;
            duration = Mathf.FloorToInt(floatTimer);
            var totalMinutes = (int)(floatTimer / 60);
            var seconds = (int)(floatTimer % 60);

            countDownText.text = string.Format("{0:00}:{1:00}", totalMinutes, seconds);
        }
        
        // This is the time loss, marked as Reward 1. Setting lose keeps this branch and the ammo
        // branch off until a resume path clears it.
        if(duration<=0 && !lose)
        {
            _instance.HaveAnotherTimeSytem = true;
            duration = 0;
            lose = true;
            gamePlay1.SetActive(false);
            gamePaly2.SetActive(true);
            PlayerPrefs.SetInt("Reward", 1);
            vidoPenalForBulet.SetActive(false);
            WatchVideoPenal.SetActive(true);
            PauseBtn   =false;
            zoom.SetActive(false);
            fire.SetActive(false);
            if(crossHair.activeInHierarchy)
            {
                _bool = true;
                crossHair.SetActive(false);
                slider.gameObject.SetActive(false);
            }
            // Freezing time makes deltaTime zero; the countdown is already skipped because lose is
            // set.
            Time.timeScale = 0f;
        }
        else if(guns.CurrentGun.Clip<=0 && !once && !lose)
        {
            once =true;
            StartCoroutine(bulletsFinished());
        }
    }
    /// <summary>
    /// Rechecks after a 3-second wait in scaled time, so a pause stretches the wait. If the last
    /// target fell, or time ran out meanwhile (duration at 0 or less), no ammo loss is applied.
    /// </summary>
    IEnumerator bulletsFinished()
    {
        yield return new WaitForSeconds(3);
        if(birds>0 && duration>0)
        {
            lose = true;
            _instance.HaveAnotherTimeSytem = true;
            gamePlay1.SetActive(false);
            // Reward 2 tells videoWatched to grant bullets instead of time.
            PlayerPrefs.SetInt("Reward", 2);
            vidoPenalForBulet.SetActive(true);
            PauseBtn = false;
            zoom.SetActive(false);
            fire.SetActive(false);
            if(crossHair.activeInHierarchy)
            {
                _bool = true;
                crossHair.SetActive(false);
                slider.gameObject.SetActive(false);
            }
            Time.timeScale = 0f;
        }
        once = false;
    }
    public void watchVideo()
    {
        ads.SendMessage("ShowVideoAd");
    }
    /// <summary>
    /// Reward 1 adds 10 seconds and Reward 2 adds 2 bullets. Any other value grants nothing but
    /// still restores the HUD, clears lose and unfreezes time.
    /// </summary>
    void videoWatched() 
    {
        if(PlayerPrefs.GetInt("Reward")==1){
        floatTimer+=10;
        }else if(PlayerPrefs.GetInt("Reward")==2){
          guns.CurrentGun.Clip +=2;
        }
         gamePlay1.SetActive(true);
        if(_bool){ _bool = false; crossHair.SetActive(true);  slider.gameObject.SetActive(true);}
        zoom.SetActive(true);
        fire.SetActive(true);
        vidoPenalForBulet.SetActive(false);
        WatchVideoPenal.SetActive(false);
        _instance.HaveAnotherTimeSytem = false;
        lose = false;
        Time.timeScale = 1f;
    }
    /// <summary>
    /// Same restore as videoWatched, but for a time amount chosen by the caller; it hides only the
    /// time reward panel.
    /// </summary>
    public void AddTime(float _time)
    {
        Time.timeScale = 1f;
           floatTimer+=_time;
         gamePlay1.SetActive(true);
        if(_bool){
            _bool = false; crossHair.SetActive(true);  
            slider.gameObject.SetActive(true);
        }
        zoom.SetActive(true);
        fire.SetActive(true);
        WatchVideoPenal.SetActive(false);
        _instance.HaveAnotherTimeSytem = false;
        lose = false;
    }
    /// <summary>
    /// Counterpart of AddTime for bullets; it hides only the ammo reward panel.
    /// </summary>
    public void addBullet(int _bulet)
    {
        Time.timeScale = 1f;
        guns.CurrentGun.Clip+=_bulet;
        
        gamePlay1.SetActive(true);
        if(_bool)
        {_bool = false; 
        crossHair.SetActive(true);  
        
        slider.gameObject.SetActive(true);}
        zoom.SetActive(true);
        fire.SetActive(true);
        vidoPenalForBulet.SetActive(false);
        _instance.HaveAnotherTimeSytem = false;
        lose = false;
    }

    /// <summary>
    /// The HUD hides at once and the panel appears 3 seconds later. The interstitial request needs
    /// ads to have been found.
    /// </summary>
    IEnumerator levelComplete()
    {
        gamePlay1.SetActive(false);
        gamePaly2.SetActive(false);
       yield return new WaitForSeconds(3);
        levelCompletePanel.SetActive(true);
        ads.SendMessage("ShowInterstitial");
    }
   
    public void restart()
    {
        Time.timeScale = 1.0f;
        SceneManager.LoadScene("level1");
    }
    public void home()
    {
        SceneManager.LoadScene("MenuAnimations");
        Debug.Log("Menu");
    }
    public void next()
    {
        // Advances the level, up to the last one, and raises the saved highest unlocked level when
        // the new level passes it.
        PlayerPrefs.SetInt("CurrentLevel",Mathf.Min(PlayerPrefs.GetInt("CurrentLevel")+1,levels.Length));
        // "Level" rises by one instead of being set to CurrentLevel. For example, going from level
        // 4 to 5 with Level at 4 gives Level 5.
        if(PlayerPrefs.GetInt("CurrentLevel")>PlayerPrefs.GetInt("Level"))
        {
            PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
        }
        levelText.text = "Level" + PlayerPrefs.GetInt("CurrentLevel");
        SceneManager.LoadScene("level1");
    }
    /// <summary>
    /// Advances the level the same way as next but returns to LevelSelection.
    /// </summary>
    public void homeComplete()
    {
        PlayerPrefs.SetInt("CurrentLevel",Mathf.Min(PlayerPrefs.GetInt("CurrentLevel")+1,levels.Length));
        if(PlayerPrefs.GetInt("CurrentLevel")>PlayerPrefs.GetInt("Level"))
        {
            PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
        }
        SceneManager.LoadScene("LevelSelection");
        Debug.Log("Menu");
    }
    public void onChangeValue()
    {
      // The slider value times 10, floored; for example, 0.37 gives zoom index 3 and 1.0 gives 10.
      // The same index goes to all five guns.
      currentGun[0].IndexZoom = Mathf.FloorToInt(slider.value*10);
      currentGun[1].IndexZoom = Mathf.FloorToInt(slider.value*10);
      currentGun[2].IndexZoom = Mathf.FloorToInt(slider.value*10);
      currentGun[3].IndexZoom = Mathf.FloorToInt(slider.value*10);
      currentGun[4].IndexZoom = Mathf.FloorToInt(slider.value*10);

     }
    /// <summary>
    /// Gives up the reward: shows the failed panel, hides both reward panels and the HUD, and
    /// requests an ad. Time stays frozen because timeScale is not changed here.
    /// </summary>
    public void SkipVideo()
      {      
            LvlFieldPanel.SetActive(true);
            gamePlay1.SetActive(false);
            gamePaly2.SetActive(false);
            WatchVideoPenal.SetActive(false);
            vidoPenalForBulet.SetActive(false);
            ads.SendMessage("ShowUnityAd");
       }
    public void levelSelection()
    {
        SceneManager.LoadScene("LevelSelection");
    }

}
