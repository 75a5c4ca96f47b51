/*
 * Plays one-shot sounds. Awake registers the instance and adds an AudioSource, and PlaySound loads
 * the clip at "Sound/" plus the enum name.
 */
using UnityEngine;

public class AudioManger : MonoBehaviour {

	public enum SoundName {
		ShuaiDaiLe, Ohyeah, Baofa
	}

	public static AudioManger Instance;

	private AudioSource audioSource;

	void Awake(){
		Instance = this;
		audioSource = gameObject.AddComponent<AudioSource>();
	}

	public void PlaySound(SoundName name){
		audioSource.PlayOneShot(Resources.Load<AudioClip>("Sound/" + name));
	}
}
