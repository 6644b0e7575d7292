/*
 * Main menu. Start finds the background music, keeps the screen awake and restores normal time. On
 * the first run, with no "Once" key, it seeds the PlayerPrefs keys the other screens read; later
 * runs reapply the saved sound setting. Update finds the Ads object lazily, showing a banner and
 * an interstitial on the first find, and rebinds the music source if it is lost. The buttons open
 * store URLs, load scenes and toggle the quit confirmation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelScne : MonoBehaviour
{
    public GameObject SoundOn;
    public GameObject SoundOff;
    public AudioSource Bg;
    
    public GameObject QuitePenal;
    public GameObject penal;
    private GameObject Pause;
    public GameObject loadingScreenObj;
    public Slider slider;
    private AsyncOperation Ao;
    private GameObject ads;
    public string moreGms;
    public string rateUs;

    void Start() 
    {
        
        // Needs an object named bgMusic; if none exists, Find returns null and GetComponent
        // throws.
        Bg = GameObject.Find("bgMusic").GetComponent<AudioSource>();

        
         Screen.sleepTimeout = SleepTimeout.NeverSleep;
         Time.timeScale = 1;
         if(PlayerPrefs.HasKey("Once"))
         {
            Sound(PlayerPrefs.GetInt("Sound"));
         }
         else{
             // First-run defaults: level 1 reached and selected, one gun owned with gun 0 current,
             // zero Score, and sound on.
             PlayerPrefs.SetInt("Once",1);
            PlayerPrefs.SetInt("Level",1);
            PlayerPrefs.SetInt("CurrentLevel",1);
            PlayerPrefs.SetInt("Unlocked",1);
            PlayerPrefs.SetInt("CurrentGUN",0);
            PlayerPrefs.SetInt("Score",0);
            PlayerPrefs.SetInt("Sound",1);
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
         }

         
    }
    void Update()
    {
        if(!ads)
        {
            ads = GameObject.Find("Ads");
            if(ads != null && AdsManager.datePassed)
            {
                ads.SendMessage("ShowBanner");
               ads.SendMessage("ShowInterstitial");
            }
        }
        if(!Bg)
        {
           Bg = GameObject.Find("bgMusic").GetComponent<AudioSource>();
        }
    }
   /// <summary>
   /// Snd becomes the volume as is, so 1 plays and 0 mutes. Any value other than 1 shows the off
   /// icon and is saved unchanged.
   /// </summary>
   public void Sound(int Snd)
  {
        if(Snd==1)
        {
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
            PlayerPrefs.SetInt("Sound",Snd);
        }else
        {
            SoundOn.SetActive(false);
            SoundOff.SetActive(true);
            PlayerPrefs.SetInt("Sound",Snd);
        }
      Bg.volume = Snd;
  }
   public void rate()
   {
       
       Application.OpenURL(rateUs);
   }
   public void moreGames()
   {
       Application.OpenURL(moreGms);
   }
   public void play()
   {
        SceneManager.LoadScene("LevelSelection");
   }
   public void Quit()
  {
      penal.SetActive(false);
      QuitePenal.SetActive(true);
  }
   public void Yes()
   {
       ads.SendMessage("ShowInterstitial");
       Application.Quit();
   }
   public void No()
   {
       penal.SetActive(true);
       QuitePenal.SetActive(false);
   }
    public void weponSelection()
    {
        // Loads by build index 1 rather than by scene name.
        SceneManager.LoadScene(1);
    }
}
