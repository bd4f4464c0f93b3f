/*
 * Floating combo label: TextPlus shows "Combo x" with the count and destroys the object 2 seconds
 * later, while LateUpdate moves it up at speed units per second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class texUP : MonoBehaviour {
	public Text Money;
	public int money;
	public float speed;

	public void TextPlus(int count) {
		Money.text = "Combo x" + count.ToString ();
		StartCoroutine ("end");
		}

	void LateUpdate () {
		transform.Translate (Vector2.up * speed * Time.deltaTime);
		}

	IEnumerator end () {
		yield return new WaitForSeconds (2);
		Destroy (this.gameObject);
		}


}
