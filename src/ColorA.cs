/*
 * Makes a Text, Image or SpriteRenderer on obj pulse by stepping its alpha up or down every frame
 * and reversing at fixed limits. The Text flag takes priority; otherwise UI selects Image, and
 * with neither flag set a SpriteRenderer is used. obj is assigned in Start only when
 * thisGameObject is set. OnDisable and Drop put the color back to opaque white.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorA : MonoBehaviour {
	bool col;
	float alfa;
	public byte speed;
	public bool UI;
	public bool Text;

	public bool thisGameObject;
	GameObject obj;

	void Start () {

		if (thisGameObject) {
			obj = this.gameObject;
		}
		
	}

	void OnDisable () {
		if (Text) {
			obj.gameObject.GetComponent<Text> ().color = new Color32 (255, 255, 255, 255);
			} else {
				if (!UI && !Text) {
					obj.gameObject.GetComponent<SpriteRenderer> ().color = new Color32 (255, 255, 255, 255);
					} else {
					if (!Text) {
							obj.gameObject.GetComponent<Image> ().color = new Color32 (255, 255, 255, 255);
							}
					}
			}
		}
	
	/// <summary>
	/// Each frame alpha moves by speed/255, so speed 5 steps about 0.02 per frame. alfa is read
	/// before the step, so a reversal takes effect one frame after a limit is crossed. Text swings
	/// between 0.1 and 0.6, the other two between 0.4 and 1.
	/// </summary>
	void Update () {

		if (Text) {
			alfa = obj.gameObject.GetComponent<Text> ().color.a;
			if (col) {
				obj.gameObject.GetComponent<Text> ().color += new Color32 (0, 0, 0, speed);
					} else {
				obj.gameObject.GetComponent<Text> ().color -= new Color32 (0, 0, 0, speed);
					}

			if (alfa <= 0.1f) {
				col = true;
					}
			if (alfa >= 0.6f) {
					col = false;
					}
			}

		if (!UI && !Text) {
						alfa = obj.gameObject.GetComponent<SpriteRenderer> ().color.a;
						if (col) {
								obj.gameObject.GetComponent<SpriteRenderer> ().color += new Color32 (0, 0, 0, speed);
								} else {
								obj.gameObject.GetComponent<SpriteRenderer> ().color -= new Color32 (0, 0, 0, speed);
						}

						if (alfa <= 0.4f) {
								col = true;
						}
						if (alfa >= 1f) {
								col = false;
						}
				} else {
				if (!Text) {
							alfa = obj.gameObject.GetComponent<Image> ().color.a;
							if (col) {
									obj.gameObject.GetComponent<Image> ().color += new Color32 (0, 0, 0, speed);
									} else {
									obj.gameObject.GetComponent<Image> ().color -= new Color32 (0, 0, 0, speed);
									}

							if (alfa <= 0.4f) {
									col = true;
									}
							if (alfa >= 1f) {
									col = false;
									}
							}
					}
	}

		/// <summary>
		/// Chooses the component by UI alone, then disables this component so Update stops pulsing.
		/// </summary>
		public void Drop(){
			if (!UI) {
				obj.gameObject.GetComponent<SpriteRenderer> ().color = new Color32 (255, 255, 255, 255);
			} else {
				obj.gameObject.GetComponent<Image> ().color = new Color32 (255, 255, 255, 255);
			}

			this.gameObject.GetComponent<ColorA> ().enabled = false;
			}
}
