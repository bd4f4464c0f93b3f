using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts afresh in a scene of the player's and types the player's commands.</summary>
public abstract class Play {
	protected Play () {
		Scenes.Register ();
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Screen.width = 1280;
		Screen.height = 720;
	}

	protected static void Load (int scene) {
		Engine.Load (scene, true);
		Run ("wait 0.05");
	}

	protected static void Run (params string[] lines) {
		foreach (var line in lines) Program.Run (line);
	}

	protected static T Get<T> (string path) => Program.Find (path).GetComponent<T> ();
	protected static string Text (string path) => Get<Text> (path).text;
	protected static bool Shown (string path) => Program.Find (path).activeInHierarchy;

	/// <summary>Saved ready rockets, as Inventory.Save leaves them: the parts of each, head first.</summary>
	protected static void Saved (params int[][] rockets) {
		PlayerPrefs.SetInt ("rockets", rockets.Length);
		for (int r = 0; r < rockets.Length; r++) {
			for (int i = 0; i < rockets [r].Length; i++) PlayerPrefs.SetInt ("rocker" + r + i, rockets [r] [i]);
		}
	}

	/// <summary>The first ready rocket taken to the launch field and dropped on a pad.</summary>
	protected static void Park (int pad) => Run ("Shop.Play", "UI/Bag/Rockets/#0 ReadyRocket.GetMoveRocket", "drag UI/Field/Move/#0 UI/Field/Pad" + pad);
}
