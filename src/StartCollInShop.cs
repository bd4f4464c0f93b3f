/*
 * Fills the count label, child 4, of each of the first 28 children from Inventory: bodyElement
 * when up is false, upElement when true, with child i matching array index i.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartCollInShop : MonoBehaviour {

	public bool up;

	// Use this for initialization
	void Start () {
		if (!up) {
			for (int i = 0; i < 28; i++) {
				this.transform.GetChild (i).gameObject.transform.GetChild (4).gameObject.GetComponent<Text> ().text = Inventory.Instance.bodyElement [i].ToString ();
				}
			} else {
			for (int i = 0; i < 28; i++) {
				this.transform.GetChild (i).gameObject.transform.GetChild (4).gameObject.GetComponent<Text> ().text = Inventory.Instance.upElement [i].ToString ();
				}
			}


		}
}
