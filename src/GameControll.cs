using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The launch. Fire is the launch button, and each rocket calls it again when its head bursts.
/// </summary>
public class GameControll : MonoBehaviour {

	public static GameControll Instance;
	public bool fire;
	public int levelMoney;
	public Text money;
	public SpriteRenderer fon;
	public byte speed;

	void Awake () {
		Instance = this;
		}

	void Update () {
		// The flash fades back frame by frame.
		if (fon.color.a > 0) {
			fon.color -= new Color32 (0, 0, 0, speed);
			}
		}

	public void Fire () {
		// Parked rockets fly one at a time, in the order they were parked. With none left the
		// launch ends and the result panel shows what it earned.
		if (Inventory.Instance.fieldRockets.Count > 0) {
			if (!fire) {
				levelMoney = 0;
				fire = true;
				}
			GameObject obj = Inventory.Instance.fieldRockets [0];
			Inventory.Instance.DropRocket (obj);
			obj.GetComponent<MoveRocket> ().Fly ();
			} else if (fire) {
			fire = false;
			AudioControll.Instance.LoseWin (1);
			GMenu.Instance.panel [0].SetActive (true);
			money.text = levelMoney.ToString ();
			}
		}

	public void Fon () {
		fon.color = new Color32 (255, 255, 255, 255);
		}

	public void AddLevelMoney (int i) {
		Shop.Instance.ChangeMoney (i);
		levelMoney += i;
		}
}
