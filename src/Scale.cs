/*
 * Pulses the object's scale from a reset value of 1: Up and Down swap every time seconds, and
 * Update grows or shrinks by ScaleValue per second, on x and y, or on x only when left is set.
 */
using UnityEngine;
using System.Collections;

public class Scale : MonoBehaviour {

	bool move;
	public float ScaleValue;
	public float time;
	public bool up;
	Vector3 stScale;

	public bool left;
	// Use this for initialization

	void OnEnable () {

		stScale = new Vector3 (1, 1, 1);
		this.transform.localScale = stScale;

		// up picks the first phase; with ScaleValue 0.2 and time 1, starting with Down goes from 1
		// to about 0.8 and back.
		if (!up) {
			StartCoroutine ("Down");
				} else {
			StartCoroutine ("Up");
				}
		}
		
	void Update () {
		if (!left) {
				if (move) {
						this.transform.localScale += new Vector3 (ScaleValue * Time.deltaTime, ScaleValue * Time.deltaTime, 0);
				} else {
						this.transform.localScale -= new Vector3 (ScaleValue * Time.deltaTime, ScaleValue * Time.deltaTime, 0);
				}
		} else {

			if (move) {
				this.transform.localScale += new Vector3 (ScaleValue * Time.deltaTime, 0, 0);
			} else {
				this.transform.localScale -= new Vector3 (ScaleValue * Time.deltaTime, 0, 0);
			}

		}
		}

		public IEnumerator Up () {
		move = true;
		yield return new WaitForSeconds (time);
		StartCoroutine ("Down");
		}

		public IEnumerator Down () {
		move = false;
		yield return new WaitForSeconds (time);
			StartCoroutine ("Up");
		}
}
