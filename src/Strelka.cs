/*
 * Moves the object back and forth between its position at enable time and an offset point. EndPos
 * is xx to the right, or to the left when left is set, and yy up. Up and Down swap every time
 * seconds, and Update slides toward the current target.
 */
using UnityEngine;
using System.Collections;

public class Strelka : MonoBehaviour {
	public Vector2 pos;
	public Vector2 EndPos;
	public float xx;
	public float yy;
	public bool left;
	public float speed;
	public float time;
	public bool move;

	// Use this for initialization
	void Start () {
		StartCoroutine ("Up");
	}

	void OnEnable () {
		// Re-enabling the object mid-move makes its current spot the new home position.
		pos = this.gameObject.transform.localPosition;
		if (!left) {
				EndPos = new Vector2 (this.gameObject.transform.localPosition.x + xx, this.gameObject.transform.localPosition.y + yy);
				} else {
						EndPos = new Vector2 (this.gameObject.transform.localPosition.x - xx, this.gameObject.transform.localPosition.y + yy);
				}

		StartCoroutine ("Up");
				}

	void Update () {
		if (move) {
						// Example: xx 10 and speed 20 reach EndPos in 0.5 seconds; with time below
						// that, the object turns back early.
						this.transform.localPosition = Vector2.MoveTowards (this.transform.localPosition, EndPos, speed * Time.deltaTime);
				} else {
			this.transform.localPosition = Vector2.MoveTowards (this.transform.localPosition, pos, speed * Time.deltaTime);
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
