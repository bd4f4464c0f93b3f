// The start: does the Unity player's part. It loads a scene, runs frames and presses buttons on the
// commands typed on standard input (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main (string[] args) {
		Scenes.Register ();
		// The first argument picks the scene index, 0 when absent; true destroys every root
		// object, kept ones included, before the scene is built.
		Engine.Load (args.Length > 0 ? int.Parse (args [0]) : 0, true);
		for (string line; (line = Console.ReadLine ()) != null;) {
			// Commands are echoed only when input is piped, so a transcript shows each command
			// above its own output.
			if (Console.IsInputRedirected) Console.WriteLine ("> " + line);
			try {
				Run (line);
			} catch (Exception e) {
				// Reflection wraps a called method's exception, so the inner message is the one
				// shown; the loop then goes on with the next line.
				Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	/// <summary>One command; a button press is followed by one frame.</summary>
	public static void Run (string line) {
		var w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		switch (w [0]) {
		case "wait":
			// Each frame adds 1/60 s of game time, so "wait 1" runs about 60 frames; the float sum
			// can give one more.
			for (float t = 0; t < float.Parse (w [1], CultureInfo.InvariantCulture); t += 1 / 60f) Engine.Frame ();
			return;
		case "show":
			// Paths match as prefixes, so "show UI/Bag" also lists every object below UI/Bag.
			foreach (var g in Engine.All ().Where (g => w.Length < 2 || Path (g).StartsWith (w [1]))) Console.WriteLine (Show (g));
			return;
		case "screen":
			Screen.width = int.Parse (w [1]);
			Screen.height = int.Parse (w [2]);
			return;
		case "drag":
			var rocket = Find (w [1]);
			// Only the rocket's enabled behaviours get the message, with the pad's collider as its
			// argument.
			Engine.Send (rocket, "OnTriggerEnter2D", Find (w [2]).GetComponent<Collider2D> ());
			// EndMove needs a pad found by the trigger.
			if (rocket.GetComponent<MoveRocket> ().posOn) rocket.GetComponent<MoveRocket> ().EndMove (); else Console.WriteLine ("no free pad there");
			Engine.Frame ();
			return;
		}
		// A first word with a dot is Type.member, looked up over all live, active objects;
		// otherwise the first word is an object path and the second is Type.member.
		var at = w [0].Contains ('.') ? null : Find (w [0]);
		var call = w [at == null ? 0 : 1].Split ('.');
		// The argument is the last word, present only past the command words: "Shop.ChangeMoney 5"
		// gives "5", "Shop.ChangeMoney" gives null.
		string arg = w.Length > (at == null ? 1 : 2) ? w [w.Length - 1] : null;
		// Types match by simple name, the game's assembly first, then the engine's.
		var type = new [] { typeof (Shop).Assembly, typeof (GameObject).Assembly }.SelectMany (a => a.GetTypes ()).FirstOrDefault (t => t.Name == call [0]) ?? throw new Exception ("no type " + call [0]);
		var objects = at == null ? Engine.All () : new System.Collections.Generic.List<GameObject> { at };
		// For GameObject the object itself is the target; otherwise it is the first object,
		// parents before children, that carries such a component.
		object target = objects.Select (g => type == typeof (GameObject) ? (object)g : g.GetComponent (type)).FirstOrDefault (c => c != null);
		if (target == null) throw new Exception ("no live " + call [0] + (at == null ? "" : " at " + w [0]));
		const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		var method = type.GetMethod (call [1], any);
		if (method == null) {
			// A field: its value is printed.
			var v = (type.GetField (call [1], any) ?? throw new Exception ("no method or field " + call [1])).GetValue (target);
			// Collections print space-separated; a string is kept whole, though it is enumerable
			// too.
			Console.WriteLine (v is System.Collections.IEnumerable e && !(v is string) ? string.Join (" ", e.Cast<object> ()) : v);
			return;
		}
		var p = method.GetParameters ();
		// Only the first parameter is filled, from the argument word.
		method.Invoke (target, p.Length == 0 ? null : new [] { Arg (p [0].ParameterType, arg) });
		Engine.Frame ();
	}

	static object Arg (Type t, string s) {
		if (t == typeof (GameObject)) return Find (s);
		if (typeof (Component).IsAssignableFrom (t)) return Find (s).GetComponent (t);
		return Convert.ChangeType (s, t, CultureInfo.InvariantCulture);
	}

	/// <summary>Names joined by '/' from the scene root; #N is the N-th child.</summary>
	public static GameObject Find (string path) {
		GameObject g = null;
		foreach (var n in path.Split ('/')) {
			var list = g == null ? Engine.roots : Enumerable.Range (0, g.transform.childCount).Select (i => g.transform.GetChild (i).gameObject).ToList ();
			// Unlike show, this walks the roots and children directly, so inactive objects are
			// found too; #N counts children in the order they were parented.
			g = n.StartsWith ("#") ? list [int.Parse (n.Substring (1))] : list.FirstOrDefault (x => x.name == n) ?? throw new Exception ("no object " + path);
		}
		return g;
	}

	static string Show (GameObject g) {
		string s = Path (g);
		var text = g.GetComponent<Text> ();
		if (text != null && text.text != null) s += " text=\"" + text.text.TrimEnd () + "\"";
		var image = g.GetComponent<Image> ();
		if (image != null) s += " image=" + image.sprite?.name + (image.enabled ? "" : " (off)");
		var sprite = g.GetComponent<SpriteRenderer> ();
		if (sprite != null) s += " sprite=" + sprite.sprite?.name + " color=" + sprite.color;
		foreach (var a in g.GetComponents<AudioSource> ()) s += " audio=" + a.clip?.name + (a.isPlaying ? " playing" : "") + " volume=" + a.volume;
		return s;
	}

	/// <summary>
	/// Root name first, for example UI/Field/Pad0.
	/// </summary>
	public static string Path (GameObject g) => (g.transform.parent == null ? "" : Path (g.transform.parent.gameObject) + "/") + g.name;
}
