/*
 * Rocks the object about its z axis: OnMoveLeft and OnMoveRight restart each other every time
 * seconds, flipping rot, and Update turns by speed degrees per second in the direction rot
 * selects.
 */
using UnityEngine;
using System.Collections;

public class Rotate : MonoBehaviour {
	public bool rot;
	public float speed;
	public float time;
	// Use this for initialization

	void OnEnable () {

		// Forcing rot false means each enable starts with OnMoveLeft.
		rot = false;
		if (!rot) {
			StartCoroutine ("OnMoveLeft");
				} else {
			StartCoroutine ("OnMoveRight");
				}
		}
		
	// Update is called once per frame
	void Update () {
		if (rot) {
			this.gameObject.transform.Rotate (Vector3.forward * speed * Time.deltaTime);
			} else {
			this.gameObject.transform.Rotate (Vector3.forward * -speed * Time.deltaTime);
			}
		}
	public IEnumerator OnMoveLeft () {
		rot = true;
		yield return new WaitForSeconds (time);
		StartCoroutine ("OnMoveRight");
		}

	public IEnumerator OnMoveRight () {
		rot = false;
		yield return new WaitForSeconds (time);
		StartCoroutine ("OnMoveLeft");
		}
}
