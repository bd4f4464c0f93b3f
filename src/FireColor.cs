using UnityEngine;

/// <summary>
/// Each tier holds four parts, so a part's colour is id % 4.
/// </summary>
public class FireColor : MonoBehaviour {
	public Color[] color;

	public void ColorOn (int id) {
		this.gameObject.GetComponent<SpriteRenderer> ().color = color [id % 4];
		}
}
