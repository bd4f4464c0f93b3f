/*
 * Shop and money controller reached through a static Instance. Money lives in PlayerPrefs "money"
 * (100 when absent), and every change goes through ChangeMoney, which saves it and refreshes the
 * label. Purchases parse the element object's name as an Inventory index, add the item, update its
 * count label and log the buy. ShopOn and ShopOff swap the two panelObj screens, and Play hides
 * panel 2 and shows panel 3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Shop : MonoBehaviour {

	public static Shop Instance;
	public GameObject[] panelObj;
	public GameObject textUp;

	[Header("Change Panel")]
	public GameObject[] panels;
	public int curI = 0;
	public Image[] button;
	public Sprite[] buttonSprite;

	[Header("Parametr")]
	public int money;
	public Text Money;
	public Scrollbar[] scroll;

	[Header("Fon")]
	public SpriteRenderer fon1;
	public SpriteRenderer fon2;
	public Sprite[] spriteFon1;
	public Sprite[] spriteFon2;


	[Header("ShopElement")]
	int elementId;

	void Awake () {
		Instance = this;
		// GMenu.Restart sets "rest" to 1 before reloading; here the shop is skipped with Play and
		// the flag is cleared so the next normal load shows it again.
		int rest = PlayerPrefs.GetInt ("rest", 0);
		if (rest == 1) {
			Play ();
			PlayerPrefs.SetInt ("rest", 0);
		}
		// Restores the saved background index, 0 when none was stored.
		ChangeFon(PlayerPrefs.GetInt("curFon"));

		}

	void Start () {
		money = PlayerPrefs.GetInt ("money", 100);
		Money.text = money.ToString ();
		scroll [0].value -= 0.5f;
		}

//  Смена панелей в магазине **************************************************************************************************************

	public void ChangePanel(int i){

		// Only a real tab change swaps panels, tints the old button grey (150) and the new one
		// white, and nudges both scrollbars; curI is stored either way.
		if (curI != i) {

			//** Звук кнопки !! **
			AudioControll.Instance.BClick();


			panels [curI].SetActive (false);
			panels [i].SetActive (true);
			button [curI].GetComponent<Image> ().color = new Color32 (150, 150, 150, 255);
			button [i].GetComponent<Image> ().color = new Color32 (255, 255, 255, 255);

			scroll [0].value -= 0.5f;
			scroll [1].value -= 0.5f;
			}
		curI = i;
		}

	public void ChangeFon(int id){
		fon1.sprite = spriteFon1 [id];
		fon2.sprite = spriteFon2 [id];
		PlayerPrefs.SetInt ("curFon", id);
	}

//  Покупка элементов *********************************************************************************************************************

	public void BuyElement (GameObject obj) {
		// Requires money strictly above the price: with 100 money, an item costing 100 is refused.
		if (money > obj.GetComponent<ShopElement> ().cena) {

			//** Звук покупки !! **
			AudioControll.Instance.Sound(0);


			ChangeMoney (-obj.GetComponent<ShopElement> ().cena);
			// The element's GameObject name must parse as an integer index into the Inventory
			// arrays. If it does not parse, TryParse sets elementId to 0.
			int.TryParse (obj.name, out elementId);
			Inventory.Instance.AddUp (elementId);
			// Child 4 of the element holds its count label.
			obj.transform.GetChild (4).gameObject.GetComponent<Text> ().text = Inventory.Instance.upElement [elementId].ToString();

			GBNHZshow.Instance.Show("upgrade");
			LANRIDORFlurry.Instance.pSetEventKeyVal ("Buy Up ", elementId.ToString ());
			}
		}
	public void BuyElementBody (GameObject obj) {
		if (money > obj.GetComponent<ShopElement> ().cena) {

			//** Звук покупки !! **
			AudioControll.Instance.Sound(0);


			ChangeMoney (-obj.GetComponent<ShopElement> ().cena);
			int.TryParse (obj.name, out elementId);
			Inventory.Instance.AddBody (elementId);
			obj.transform.GetChild (4).gameObject.GetComponent<Text> ().text = Inventory.Instance.bodyElement [elementId].ToString();

			GBNHZshow.Instance.Show("upgrade");
			LANRIDORFlurry.Instance.pSetEventKeyVal ("Buy Body ", elementId.ToString ());
			}
		}
	public void ChangeMoney(int i){
		money += i;
		PlayerPrefs.SetInt ("money", money);
		Money.text = money.ToString ();
		}

//  Выйти из магазина ********************************************************************************************************************

	public void Play(){
		AudioControll.Instance.BClick();
		panels [2].SetActive (false);
		panels [3].SetActive (true);

		}

	public void ShopOn(){
		if (Tutorial.Instance != null) {
			Tutorial.Instance.OpenTutorialInShop ();
		}
		AudioControll.Instance.BClick();
		Inventory.Instance.LoadParametrs ();
			panelObj [1].SetActive (true);
			panelObj [0].SetActive (false);
		}

	public void ShopOff(){

		AudioControll.Instance.BClick();

		panelObj [1].SetActive (false);
		panelObj [0].SetActive (true);
		// Calls Inventory.ChangePanel(0) on leaving only when shop panel 5 is active.
		if (panels [5].active == true) {
			Inventory.Instance.ChangePanel (0);
			}
		}

	}
