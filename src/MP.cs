/*
 * Spawns pref[0] on wake only when no object tagged "sound" exists yet.
 */
using UnityEngine;

public class MP : MonoBehaviour {

	public GameObject[] pref;
	GameObject mus;

	// Use this for initialization
	void Awake () {
		mus = GameObject.FindGameObjectWithTag ("sound");
		if (mus == null) {
			Instantiate (pref [0]);
			}	
		}
}
