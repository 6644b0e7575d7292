/*
 * In-round pause menu. pause acts only at normal speed: it hides the HUD controls, flags the
 * camera, requests an interstitial and freezes time. resume restores time and controls, showing
 * the crosshair and slider only if one of the first five guns is zooming. PlayAgain and home reset
 * timeScale before loading, because timeScale is global and keeps its value across scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class PauseScript : MonoBehaviour
{
    public GameObject Pause;
    public GameObject GamePlay;
    public GameObject crossHiar;
    public GameObject slider;
    public GameObject zoom;
    public GameObject fire;
    public AS_ActionCamera _instance;
    public Gun[] currentGun;
    private GameObject ads;
    void Start()
    {
        Time.timeScale = 1;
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
    public void pause()
    {
        // At any timeScale other than 1, including 0 while already paused or frozen by a loss
        // panel, this does nothing.
        if(Time.timeScale == 1)
        {
            Pause.SetActive(true);
            crossHiar.SetActive(false);
            zoom.SetActive(false);
             fire.SetActive(false);
            slider.SetActive(false);
            _instance.HaveAnotherTimeSytem = true;
            ads.SendMessage("ShowInterstitial");
            Time.timeScale = 0f;
        }
    }

   public void resume()
    {
        Time.timeScale = 1f;
        Pause.SetActive(false);
        zoom.SetActive(true);
         fire.SetActive(true);
        GamePlay.SetActive(true);
        // Checks guns in order; any one zooming is enough to show the crosshair and slider, and
        // currentGun needs five elements.
        if(currentGun[0].Zooming)
        {
             crossHiar.SetActive(true);
            slider.gameObject.SetActive(true);
        }else if(currentGun[1].Zooming)
        {
            crossHiar.SetActive(true);
            slider.gameObject.SetActive(true);
        }
        else if(currentGun[2].Zooming)
        {
            crossHiar.SetActive(true);
            slider.gameObject.SetActive(true);
        }
        else if(currentGun[3].Zooming)
        {
            crossHiar.SetActive(true);
            slider.gameObject.SetActive(true);
        }else if(currentGun[4].Zooming)
        {
            crossHiar.SetActive(true);
            slider.gameObject.SetActive(true);
        }
        else
        {
            crossHiar.SetActive(false);
            slider.gameObject.SetActive(false);
        }
        _instance.HaveAnotherTimeSytem = false;
    }
   public void PlayAgain()
   {
       Time.timeScale = 1.0f;
       SceneManager.LoadScene("level1");
   }
   public void home()
   {
       Time.timeScale = 1.0f;
       SceneManager.LoadScene("MenuAnimations");
   }
}
