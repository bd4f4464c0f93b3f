using UnityEngine;
using UnityEngine.UI;

public class ShopElement : MonoBehaviour {

	public int cena;

	void Awake () {
		// Child 2 shows the price. It is filled in Awake, so it is set before the first frame.
		this.transform.GetChild (2).gameObject.GetComponent<Text> ().text = cena.ToString ();
		}


	void Start () {
			
		}
	
	// Update is called once per frame
	void Update () {
		
	}
}
