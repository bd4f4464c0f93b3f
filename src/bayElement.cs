/*
 * One-time purchase button: once bought, its key is saved as 1 and the object destroys itself, and
 * on later loads it is destroyed in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class bayElement : MonoBehaviour {

	public Text Cena;
	public int cena;
	/// <summary>
	/// This field hides the inherited Object.name, so the PlayerPrefs key is this inspector string,
	/// not the GameObject's name.
	/// </summary>
	public string name;

	void Awake () {
		int pr = PlayerPrefs.GetInt (name, 0);
		if (pr == 1) {
			Destroy (this.gameObject);
			}
		Cena.text = cena.ToString ();
		}

	public void Bay () {
		if (Shop.Instance.money >= cena) {
			Shop.Instance.ChangeMoney (-cena);
			PlayerPrefs.SetInt (name, 1);


			//** Кнопка магазина !! **
			AudioControll.Instance.Sound(0);


			GBNHZshow.Instance.Show("shop");
			LANRIDORFlurry.Instance.pSetEventKeyVal("Buy",name);
			Destroy (this.gameObject);
			}
		}
}
