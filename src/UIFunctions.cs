/*
 * Settings screen handlers: _Update copies the sound slider value into its label and the music
 * volume, Save stores it under the sound key, and delete clears all PlayerPrefs and reloads scene
 * 0.
 */
using UnityEngine;
using UnityEngine.UI;

  public class UIFunctions : MonoBehaviour
{
    public Slider soundSlider, Brightness;
	public Text textSlider;

	public AudioSource mymusic;
	float bri;
	public void _Update()
	{
		textSlider.text = soundSlider.value.ToString ();
		mymusic.volume = soundSlider.value;
	}

    public void Save()
    {
        
        PlayerPrefs.SetFloat("sound", soundSlider.value);
       
    }
    public void delete()
    {
        PlayerPrefs.DeleteAll();
        Application.LoadLevel(0); 

    }
}
