/*
 * Main menu controller reached through a static Instance. Panel 2 acts as a cover: it is shown in
 * Awake, hidden when GBNHZinit reports loading whatever the result, and shown again by PlayLevel
 * and StartLevel. Other handlers swap panels 0/1 and 3/4, toggle the settings animation and
 * persist the music setting.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Menu: MonoBehaviour {

	// Инициализировали Instanse 
	public static Menu Instance;
	// Звук Кнопок
	public AudioSource buttonClick;
	public AudioClip click; 

	// Массив панелей
	public GameObject[] panels;

	// Кнопка музыки и массив спрайтов состояния
	public Image music;
	public Sprite[] musicSprite;
	// Переменная состояния настроек
	bool sett;

	//  ***** START ********

	void Awake () { 
		panels [2].SetActive (true);
		// Icnstanse = this
		Instance = this; 
		GBNHZinit.AddOnLoadListener(LoadOff);
	}

	void LoadOff(bool off){
		panels [2].SetActive (false);
	}

	/// <summary>
	/// Removes the listener added in Awake so LoadOff is not called on this destroyed menu.
	/// </summary>
	void OnDestroy(){
		GBNHZinit.RemoveOnLoadListener(LoadOff);
	}

	void Start(){
	}

	// BUTTON CLICK ***************** START
	public void BClick(){
		buttonClick.PlayOneShot (click);
	}

	// ЛИЦЕНЗИЯ и АВТОРЫ
	public void License(){
		BClick ();
		if (panels [1].active == false) {
			panels [0].SetActive (false);
			panels [1].SetActive (true);
			} else {
			panels [1].SetActive (false);
			panels [0].SetActive (true);
			}
		}

	// СТАРТ ИГРЫ
	public void PlayLevel(){
		BClick ();

		panels [2].SetActive (true);
		panels [3].SetActive (false);
		panels [4].SetActive (true);
		}

	// МУЗЫКА и НАСТРОЙКИ
	public void MusicOn(){
		BClick ();
		// The click source's volume is the toggle state and the new value is saved under "music";
		// Music.Sound then flips the background track's own volume separately.
		if (buttonClick.volume == 0) {
			music.sprite = musicSprite [0];
			buttonClick.volume = 1;
			PlayerPrefs.SetInt ("music", 1);
			} else {
			music.sprite = musicSprite [1];
			buttonClick.volume = 0;
			PlayerPrefs.SetInt ("music", 0);
			}
		FindObjectOfType<Music>().Sound ();
		}

	public void Setting(){
		BClick ();
		if (sett == false) {
			music.transform.parent.gameObject.GetComponent<Animator> ().SetTrigger ("open");
			sett = true;
		} else if (sett == true) {
			music.transform.parent.gameObject.GetComponent<Animator> ().SetTrigger ("close");
			sett = false;
		}
		}

	// НАЧАЛО ИГРЫ
	public void Next(){
		StartCoroutine ("StartLevel");
		}

	/// <summary>
	/// Keeps panel 2 up for 1.5 seconds before loading scene 1.
	/// </summary>
	public IEnumerator StartLevel () {
		panels [2].SetActive (true);
		yield return new WaitForSeconds (1.5f);
		 Application.LoadLevel (1);
		}
}
