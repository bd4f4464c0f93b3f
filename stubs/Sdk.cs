// Stand-ins for the outside SDKs: GBNHZinit and GBNHZshow (the ad SDK), LANRIDORFlurry (analytics),
// LANRIDORCloud (the cloud book store) and Adman's data types. No network can be reached here, and
// they say so: the ad SDK reports a failed load, no ad is shown, events are only logged and each
// book is read from its file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

/// <summary>The ad SDK's start: on its Update it reports its load, failed, to the listeners waiting.</summary>
public class GBNHZinit : MonoBehaviour {
	static GBNHZinit instance;
	static List<Action<bool>> waiting = new List<Action<bool>> ();

	public static void AddOnLoadListener (Action<bool> listener) => waiting.Add (listener);
	public static void RemoveOnLoadListener (Action<bool> listener) => waiting.Remove (listener);

	void Awake () {
		if (instance != null) {
			Destroy (gameObject);
		} else {
			instance = this;
			DontDestroyOnLoad (gameObject);
		}
	}

	void Update () {
		var now = waiting.ToList ();
		waiting.Clear ();
		foreach (var listener in now) listener (false);
		LANRIDORCloud.Loaded ();
	}
}

public class GBNHZshow {
	public static GBNHZshow Instance = new GBNHZshow ();
	public void Show (string placement) => Debug.Log ("Ad \"" + placement + "\": no ad network can be reached, none shown");
}

public class LANRIDORFlurry {
	public static LANRIDORFlurry Instance = new LANRIDORFlurry ();
	public void pSetEventStr (string name) => Debug.Log ("Event: " + name);
	public void pSetEventKeyVal (string key, string value) => Debug.Log ("Event: " + key + "= " + value);
}

/// <summary>The cloud cannot be reached: each book is the file books/BOOKID.json, sheets of rows.</summary>
public static class LANRIDORCloud {
	public static string folder = Path.Combine (AppContext.BaseDirectory, "books");
	static List<Action<string, bool>> waiting = new List<Action<string, bool>> ();

	public static void AddOnLoadListener (Action<string, bool> listener) => waiting.Add (listener);
	public static void RemoveOnLoadListener (Action<string, bool> listener) => waiting.Remove (listener);

	internal static void Loaded () {
		var now = waiting.ToList ();
		waiting.Clear ();
		foreach (var listener in now) {
			foreach (var file in Directory.GetFiles (folder, "*.json")) listener (Path.GetFileNameWithoutExtension (file), false);
		}
	}

	/// <summary>The rows of a sheet, or null when the book or the sheet has none.</summary>
	public static T[] ReadSheet<T> (string bookId, string sheet) {
		string file = Path.Combine (folder, bookId + ".json");
		if (!File.Exists (file)) return null;
		var book = JsonSerializer.Deserialize<Dictionary<string, T[]>> (File.ReadAllText (file), new JsonSerializerOptions { IncludeFields = true });
		return book.TryGetValue (sheet, out var rows) && rows.Length > 0 ? rows : null;
	}
}

namespace Adman {
	public class AdmanData { }
	public class AdmanId { }
	public class UserId { }
}
