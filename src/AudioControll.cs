/*
 * Plays game audio through three AudioSources, reached anywhere via the static Instance set in
 * Awake: source 0 plays clips from soundClip, 1 plays loseWin clips, and 2 plays its own preset
 * button click.
 */
using UnityEngine;

public class AudioControll : MonoBehaviour {

	public static AudioControll Instance;
	public AudioSource[] source;
	public AudioClip[] soundClip;
	public AudioClip[] loseWin;
	bool play;


	void Awake () {
		Instance = this;
		}
		

	public void Sound(int i) {
			source [0].clip = soundClip [i];
			source [0].Play ();
		}

	public void LoseWin(int i){
		source [1].clip = loseWin [i];
		source [1].Play ();
		}

	public void BClick(){
		source [2].Play ();
		}

	/// <summary>
	/// Mute state is read from source 0 only; sources 0 and 1 switch together, and the click source
	/// 2 keeps its volume.
	/// </summary>
	public void SoundPlay () {

		if (source [0].volume == 0) {
			source [0].volume = 1f;
			source [1].volume = 1f;
			} else {
			source [0].volume = 0f;
			source [1].volume = 0f;
			}

		}
	

}
