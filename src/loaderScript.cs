/*
 * Loads a scene by build index in the background; loadLevel starts a coroutine that checks the
 * load once per frame until it is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class loaderScript : MonoBehaviour
{

    public void loadLevel(int Index)
    {
        StartCoroutine(Async(Index));
    }
    IEnumerator Async(int index)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(index);

        while (!operation.isDone)
        {    //This (value position) is running from 0 to 1
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            yield return null;
        }
    }
}
