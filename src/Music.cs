/*
 * Starts its AudioSource in Start and survives scene loads via DontDestroyOnLoad; Sound treats
 * volume 0 as off and any other volume as on, switching between 0 and 1.
 */
using UnityEngine;

public class Music : MonoBehaviour {
	public AudioClip[] clip;

	public static Music Instance;

	void Start () {
		Instance = this;
		this.gameObject.GetComponent<AudioSource> ().Play ();
		DontDestroyOnLoad (this.gameObject);
		}
		

	public void Sound () {
		if (this.gameObject.GetComponent<AudioSource> ().volume == 0) {
			this.gameObject.GetComponent<AudioSource> ().volume = 1;
			} else {
			this.gameObject.GetComponent<AudioSource> ().volume = 0;
			}
		}
}
