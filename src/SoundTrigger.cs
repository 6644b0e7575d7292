/*
 * Plays the assigned clip once on the assigned AudioSource each time sound1 is called.
 */
using UnityEngine;

public class SoundTrigger : MonoBehaviour {
	public AudioSource SoundSource;
	public AudioClip sound;

	public void sound1(){
		SoundSource.PlayOneShot (sound);
	}
}
