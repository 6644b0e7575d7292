/*
 * Loads a scene by build index in the background, showing a panel and a progress slider.
 * Activation is held back until progress reaches the 0.9 hold point, then released.
 * LoadScreenSlider is the entry point that starts the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LoadingScreenScript : MonoBehaviour
{
    public GameObject loadingScreenObj;
    public Slider slider;
    private AsyncOperation Ao;
    public void LoadScreenSlider(int LVL)
    {
        StartCoroutine(LoadingScreen(LVL));
    }

    IEnumerator LoadingScreen(int lvl)
    {
        loadingScreenObj.SetActive(true);
        Ao = SceneManager.LoadSceneAsync(lvl);
        Ao.allowSceneActivation = false;
        while(!Ao.isDone)
        {
            slider.value = Ao.progress;
            // Unity holds progress at 0.9 while activation is withheld; matching it fills the bar
            // and lets the load finish.
            if(Ao.progress == 0.9f)
            {
                slider.value = 1;
                Ao.allowSceneActivation =true;
            }
            yield return null;
        }
    }
}
