/*
 * Steps through tutorial screens in tutorialObj, saving the step under "tutor"; from step 8 on the
 * tutorial stays hidden, and any lower saved step restarts at 0.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {
	public static Tutorial Instance;
	public GameObject[] tutorialObj;
	public int tutorCount;

	void Awake () {
		Instance = this;
		tutorCount = PlayerPrefs.GetInt ("tutor", 0);
		if (tutorCount >= 8) {
			this.gameObject.SetActive (false);
			} else {
			tutorCount = 0;
			}
		}

	// Use this for initialization
	void Start () {
		
	}
		public void PressButton () {
		// Trace: steps 0 and 1 advance to 1 and 2; at step 2 the screen closes and the count
		// becomes 3, which ShopOn shows; steps 3 to 5 advance to 6, which closes to 7, shown in
		// craft; closing 7 saves 8.
		if (tutorCount == 0 || tutorCount == 1 || tutorCount == 3 || tutorCount == 4 || tutorCount == 5) {
			NextTutor ();
				} else {
			CloseTutor ();
			}
		}

	public void CloseTutor () {
		tutorialObj [tutorCount].SetActive (false);
		tutorCount += 1;
		PlayerPrefs.SetInt ("tutor", tutorCount);
		}

	public void NextTutor () {
		tutorialObj [tutorCount].SetActive (false);
		tutorCount += 1;
		tutorialObj [tutorCount].SetActive (true);
		PlayerPrefs.SetInt ("tutor", tutorCount);
		}

	public void OpenTutorialInShop () {
		if (tutorCount == 3) {
			tutorialObj [tutorCount].SetActive (true);
			}
		}

	public void OpenTutorialInCraft () {
		if (tutorCount == 7) {
			tutorialObj [tutorCount].SetActive (true);
			}
		}
}
