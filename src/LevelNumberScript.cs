/*
 * Shows "Level" followed by the active scene's build index on this object's Text; the index is
 * read once in Start and the label is rewritten every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelNumberScript : MonoBehaviour
{
    private Text text;
    private int SceneIndex;
    void Start()
    {
        text = this.GetComponent<Text>();
        SceneIndex = SceneManager.GetActiveScene().buildIndex;
    }

    void Update()
    {
        text.text = "Level" + SceneIndex;
    }
}
