/*
 * In-game menu controller exposed through a static Instance. Its button handlers play a click, log
 * an event through LANRIDORFlurry, reset Time.timeScale to 1 when leaving the level, and load
 * scene 0 or 1. Pause freezes time with timeScale 0 and shows panel 1.
 */
using UnityEngine;
using System.Collections;

public class GMenu : MonoBehaviour {
	public static GMenu Instance;
	public GameObject[] panel;
	public AudioSource buttonClick;
	public AudioClip click;
	public bool pause;
	private Camera cam;

	public float screenAspect;
	private float width;
	private float heigth;
	public bool big;


	void Awake () {
		Instance = this;
		panel [0].SetActive (false);
		cam = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent <Camera>();
		width = Screen.width;
		heigth = Screen.height;
		screenAspect = width / heigth; 
		// Example: 1024x768 gives 1.33, below 1.6, so the camera uses size 120 and big is true;
		// 1920x1080 gives 1.78 and size 90.
		if (screenAspect < 1.6f) {
			cam.orthographicSize = 120;
			big = true;
			} else {
			cam.orthographicSize = 90;
			big = false;
			}
			

		}

	public void GoToMenu(){
		Time.timeScale = 1;
		Inventory.Instance.DropAllRocket ();


		AudioControll.Instance.BClick();

		Application.LoadLevel(0);

		LANRIDORFlurry.Instance.pSetEventStr("Tap Main Menu PW");
		}

	public void Pause(){
		pause = true;


		AudioControll.Instance.BClick();

		Time.timeScale = 0;
		panel [1].SetActive (true);

		LANRIDORFlurry.Instance.pSetEventStr("Tap Pause Button");
		}

	public void PauseOff(){


		AudioControll.Instance.BClick();

		Time.timeScale = 1;
		panel [1].SetActive (false);

		LANRIDORFlurry.Instance.pSetEventStr("Tap Resume PW");


		// pause stays true for 0.2 seconds after resuming, through the paus coroutine; time is
		// running again by then, so the wait does elapse.
		StartCoroutine ("paus");

		}


	IEnumerator paus () {

		yield return new WaitForSeconds (0.2f);
		pause = false;

	}

	public void Replay(){
		Time.timeScale = 1;

		AudioControll.Instance.BClick();

		LANRIDORFlurry.Instance.pSetEventStr("Tap Replay PW");

		Application.LoadLevel(1);


		}


	public void Restart(){
		Time.timeScale = 1;


		AudioControll.Instance.BClick();


		// Shop.Awake reads this flag after scene 1 loads, calls Play and clears it; Replay loads
		// the same scene without setting it.
		PlayerPrefs.SetInt ("rest", 1);

		LANRIDORFlurry.Instance.pSetEventStr("Tap Restart PW");

		Application.LoadLevel(1);

	}

	public void GetMOney(){
		Shop.Instance.ChangeMoney (9000);
		}

	public void DropSave(){
		PlayerPrefs.DeleteAll ();
		Application.LoadLevel (1);
		}
		
}
