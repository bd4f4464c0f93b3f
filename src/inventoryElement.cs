/*
 * Shows a count on the Text of child 2; if Count runs before Awake has cached that label, it looks
 * the label up and retries.
 */
using UnityEngine;
using UnityEngine.UI;

public class inventoryElement : MonoBehaviour {
	public Text count;
	// Use this for initialization
	void Awake () {
		count = this.transform.GetChild (2).gameObject.GetComponent<Text> ();
		}

		
	void Start () {
		
	}
	public void Count (int ct) {
		if (count != null) {
			count.text = ct.ToString ();
			} else {
			count = this.transform.GetChild (2).gameObject.GetComponent<Text> ();
			Count (ct);
			}
	}
}
