using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Owned parts, the craft's part slots, ready rockets and the launch field. Tab 0 of panels shows
/// the ready rockets (game mode), tab 1 the parts.
/// </summary>
public class Inventory : MonoBehaviour {

	public static Inventory Instance;
	public bool game;
	public GameObject[] panels;

	[Header("Parts")]
	public int[] upElement = new int[28];
	public int[] bodyElement = new int[28];
	public inventoryElement[] upObj;
	public inventoryElement[] bodyObj;

	[Header("Rockets")]
	public List<GameObject> rockets;
	public List<GameObject> fieldRockets;
	GameObject moveRocket;
	int elementId;

	void Awake () {
		Instance = this;
		LoadParametrs ();
		}

	void Start () {
		// Saved rockets are made again from Rocket's ReadyRocket prefab, under the rocket panel.
		int save = PlayerPrefs.GetInt ("rockets", 0);
		for (int i = 0; i < save; i++) {
			GameObject obj = (GameObject)Instantiate (Rocket.Instance.instanceObject, Rocket.Instance.instanceObject.transform.position, Rocket.Instance.instanceObject.transform.rotation);
			obj.transform.parent = Rocket.Instance.inventoryPanel.transform;
			obj.transform.localScale = new Vector3 (1, 1, 1);
			obj.GetComponent<ReadyRocket> ().LoadParam (i);
			rockets.Add (obj);
			}
		}

//  Детали *******************************************************************************************************************************

	public void LoadParametrs () {
		for (int i = 0; i < 28; i++) {
			upElement [i] = PlayerPrefs.GetInt ("up" + i, 0);
			bodyElement [i] = PlayerPrefs.GetInt ("body" + i, 0);
			upObj [i].Count (upElement [i]);
			bodyObj [i].Count (bodyElement [i]);
			}
		}

	void ChangeCount (int[] element, inventoryElement[] obj, string key, int id, int i) {
		element [id] += i;
		PlayerPrefs.SetInt (key + id, element [id]);
		obj [id].Count (element [id]);
		}

	public void AddUp (int id) {
		ChangeCount (upElement, upObj, "up", id, 1);
		}

	public void AddBody (int id) {
		ChangeCount (bodyElement, bodyObj, "body", id, 1);
		}

//  Крафт ********************************************************************************************************************************

	// Part element buttons pass the element, whose name is the part id, as the shop's do.
	public void AddElementUp (GameObject obj) {
		int.TryParse (obj.name, out elementId);
		if (upElement [elementId] > 0 && Rocket.Instance.intPosition [0] == -1) {
			ChangeCount (upElement, upObj, "up", elementId, -1);
			ToSlot (obj, 0);
			Rocket.Instance.AddElementUp (elementId);
			}
		}

	public void AddElementBody (GameObject obj) {
		int.TryParse (obj.name, out elementId);
		// The first empty body slot.
		int pos = System.Array.IndexOf (Rocket.Instance.intPosition, -1, 1);
		if (bodyElement [elementId] > 0 && pos > 0) {
			ChangeCount (bodyElement, bodyObj, "body", elementId, -1);
			ToSlot (obj, pos);
			Rocket.Instance.AddElementBody (pos, elementId);
			}
		}

	void ToSlot (GameObject obj, int pos) {
		Transform slot = Rocket.Instance.positions [pos].transform;
		GameObject copy = (GameObject)Instantiate (obj, slot.position, slot.rotation);
		copy.transform.parent = slot;
		copy.transform.localScale = new Vector3 (1, 1, 1);
		}

	/// <summary>
	/// Slot buttons pass their index. A filled slot gives its part back.
	/// </summary>
	public void DropElement (int pos) {
		int id = Rocket.Instance.intPosition [pos];
		if (id > -1) {
			Destroy (Rocket.Instance.positions [pos].transform.GetChild (0).gameObject);
			if (pos == 0) {
				ChangeCount (upElement, upObj, "up", id, 1);
				Rocket.Instance.DropElementUp ();
				} else {
				ChangeCount (bodyElement, bodyObj, "body", id, 1);
				Rocket.Instance.DropElementBody (pos);
				}
			}
		}

//  Готовые ракеты ***********************************************************************************************************************

	public void AddInventory (GameObject obj) {
		rockets.Add (obj);
		Save ();
		}

	public void RemoveInventory (int id) {
		Destroy (rockets [id]);
		rockets.RemoveAt (id);
		Save ();
		}

	/// <summary>
	/// A rocket's id is its place in the list, given again on every save.
	/// </summary>
	public void Save () {
		for (int i = 0; i < rockets.Count; i++) {
			rockets [i].GetComponent<ReadyRocket> ().SaveParam (i);
			}
		PlayerPrefs.SetInt ("rockets", rockets.Count);
		}

	public void ChangePanel (int i) {
		for (int j = 0; j < panels.Length; j++) {
			panels [j].SetActive (j == i);
			}
		game = i == 0;
		if (i == 1) {
			Tutorial.Instance.OpenTutorialInCraft ();
			}
		}

//  Стартовое поле ***********************************************************************************************************************

	public void GetMoveRocket (GameObject obj) {
		moveRocket = obj;
		}

	public void AddRocket (GameObject obj) {
		fieldRockets.Add (obj);
		moveRocket = null;
		}

	public void DropRocket (GameObject obj) {
		fieldRockets.Remove (obj);
		}

	/// <summary>
	/// The parked rockets and the one in hand go back to the inventory.
	/// </summary>
	public void DropAllRocket () {
		if (moveRocket != null) {
			fieldRockets.Add (moveRocket);
			}
		foreach (GameObject obj in fieldRockets) {
			obj.GetComponent<MoveRocket> ().Drop ();
			}
		fieldRockets.Clear ();
		moveRocket = null;
		}
}
