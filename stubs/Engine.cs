// Stand-in for the Unity engine (UnityEngine), not an engine: objects, components, messages,
// coroutines, frames and scene loads, as far as the game's scripts call them. No renderer, no
// physics, no input: the player (player/) builds the scenes, runs the frames and presses the buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		internal virtual bool Dead => destroyed;

		// As in Unity, a destroyed object equals null.
		public static bool operator == (Object a, Object b) {
			bool an = a is null || a.Dead, bn = b is null || b.Dead;
			return an || bn ? an && bn : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => o != null;
		public override string ToString () => name;

		/// <summary>
		/// Only GameObjects can be copied here; Unity also accepts a component, copies its whole
		/// object and returns the copy's component.
		/// </summary>
		public static Object Instantiate (Object original) => Engine.Copy ((GameObject)original, ((GameObject)original).transform.position, ((GameObject)original).transform.rotation);
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) => Engine.Copy ((GameObject)original, position, rotation);
		/// <summary>
		/// Only GameObjects can be destroyed here, and a component gives an InvalidCastException,
		/// while Unity removes just that component; the kill waits for the end of a frame at least
		/// t seconds later.
		/// </summary>
		public static void Destroy (Object obj, float t = 0) => Engine.destroys.Add (((GameObject)obj, Time.time + t));
		/// <summary>
		/// Unity also accepts a component here and keeps its object; this cast takes only
		/// GameObjects.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) => ((GameObject)target).keep = true;
		public static T FindObjectOfType<T> () where T : Component => Engine.All ().Select (g => g.GetComponent<T> ()).FirstOrDefault (c => c != null);
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool asset, keep;

		public GameObject (string name = "GameObject") {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.roots.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeSelf { get; internal set; } = true;
		public bool active => activeSelf;
		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		internal bool Live => !destroyed && (transform.parent is null ? !asset : transform.parent.gameObject.Live);

		public void SetActive (bool value) {
			activeSelf = value;
			Engine.Refresh (this);
		}

		public Component GetComponent (Type type) => components.FirstOrDefault (type.IsInstanceOfType);
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();
		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => Engine.All ().FirstOrDefault (g => g.tag == tag);
	}

	public class Component : Object {
		public GameObject gameObject;
		internal override bool Dead => gameObject.Dead;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		[SerializeField] bool on = true;
		public bool enabled {
			get => on;
			set {
				on = value;
				Engine.Refresh (gameObject);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, isOn;
		/// <summary>
		/// Only the string form, and it returns nothing, unlike Unity's StartCoroutine, which
		/// returns a Coroutine.
		/// </summary>
		public void StartCoroutine (string methodName) => Engine.StartCoroutine (this, (IEnumerator)Engine.Call (this, methodName));
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();
		Transform up;
		public Vector3 localPosition, localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;

		public Transform parent {
			get => up;
			set {
				var p = position;
				if (up is null) Engine.roots.Remove (gameObject); else up.children.Remove (this);
				up = value;
				if (up is null) Engine.roots.Add (gameObject); else up.children.Add (this);
				position = p;
				Engine.Refresh (gameObject);
			}
		}
		public Vector3 position {
			// Parent rotation and scale are ignored: the world position is the parent's plus the
			// local one, unlike in Unity.
			get => up is null ? localPosition : up.position + localPosition;
			set => localPosition = up is null ? value : value - up.position;
		}
		public int childCount => children.Count;
		public Transform GetChild (int index) => children [index];
		public void Translate (Vector3 translation) => localPosition += translation;
		public void Rotate (Vector3 eulers) => rotation.eulerAngles += eulers;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class SerializeField : Attribute { }
	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) { }
	}

	public static class Time {
		public static float timeScale = 1, time;
		/// <summary>
		/// A fixed 1/60 s scaled by timeScale, unlike Unity's measured frame time.
		/// </summary>
		public static float deltaTime => timeScale / 60;
	}

	public static class Screen {
		/// <summary>
		/// Settable here, while Unity's Screen.width and height are read-only.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> prefs = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0) => prefs.TryGetValue (key, out int v) ? v : defaultValue;
		/// <summary>
		/// Ints only, held in memory and lost when the process ends, unlike Unity, which saves
		/// them.
		/// </summary>
		public static void SetInt (string key, int value) => prefs [key] = value;
		public static void DeleteAll () => prefs.Clear ();
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Application {
		public static void LoadLevel (int index) => Engine.next = index;
	}

	/// <summary>
	/// What the Unity player does: messages, frames, copies, destroys and scene loads.
	/// </summary>
	public static class Engine {
		public static List<Action> scenes = new List<Action> ();
		public static List<GameObject> roots = new List<GameObject> ();
		public static int scene, next = -1;
		internal static List<(GameObject go, float at)> destroys = new List<(GameObject, float)> ();
		class Routine { public MonoBehaviour mb; public IEnumerator it; public float at; public int frame; }
		static List<Routine> routines = new List<Routine> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static bool building;
		static int frame;
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static List<GameObject> Tree (GameObject g) => g.transform.children.SelectMany (c => Tree (c.gameObject)).Prepend (g).ToList ();

		/// <summary>Every live, active object, parents before children, in scene order.</summary>
		public static List<GameObject> All () => roots.ToList ().SelectMany (Tree).Where (g => g.Live && g.activeInHierarchy).ToList ();

		/// <summary>A prefab: never woken, updated or found, only copied.</summary>
		public static void Asset (GameObject g) {
			g.asset = true;
			roots.Remove (g);
		}

		/// <summary>Calls a message on a behaviour by reflection, private or not; an exception is logged, as Unity does.</summary>
		public static object Call (MonoBehaviour mb, string message, params object[] args) {
			var key = (mb.GetType (), message);
			if (!methods.TryGetValue (key, out var m)) {
				methods [key] = m = key.Item1.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			try {
				return m?.Invoke (mb, args);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
				return null;
			}
		}

		public static void Send (GameObject g, string message, params object[] args) {
			foreach (var mb in g.GetComponents<MonoBehaviour> ()) if (mb.isOn) Call (mb, message, args);
		}

		/// <summary>Awake, OnEnable and OnDisable for every behaviour under g whose state has changed.</summary>
		internal static void Refresh (GameObject g) {
			if (building) return;
			foreach (var o in Tree (g)) {
				foreach (var mb in o.GetComponents<MonoBehaviour> ()) {
					if (!mb.awoken && o.Live && o.activeInHierarchy) {
						mb.awoken = true;
						Call (mb, "Awake");
					}
					bool live = o.Live && o.activeInHierarchy, on = live && mb.awoken && mb.enabled;
					if (!live) routines.RemoveAll (r => r.mb == mb);
					if (on != mb.isOn) {
						mb.isOn = on;
						Call (mb, on ? "OnEnable" : "OnDisable");
					}
				}
			}
		}

		internal static void StartCoroutine (MonoBehaviour mb, IEnumerator it) {
			var r = new Routine { mb = mb, it = it };
			routines.Add (r);
			Step (r);
		}

		static void Step (Routine r) {
			if (!r.it.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			r.frame = frame;
			r.at = Time.time + (r.it.Current is WaitForSeconds w ? w.seconds : 0);
		}

		/// <summary>Start, Update, coroutines, LateUpdate, due destroys, then a requested scene load.</summary>
		public static void Frame () {
			frame++;
			Time.time += Time.deltaTime;
			var mbs = All ().SelectMany (g => g.GetComponents<MonoBehaviour> ()).ToList ();
			foreach (var mb in mbs) {
				if (mb.isOn && !mb.started) {
					mb.started = true;
					Call (mb, "Start");
				}
			}
			foreach (var mb in mbs) if (mb.isOn && mb.started) Call (mb, "Update");
			foreach (var r in routines.ToList ()) if (routines.Contains (r) && r.frame < frame && r.at <= Time.time) Step (r);
			foreach (var mb in mbs) if (mb.isOn && mb.started) Call (mb, "LateUpdate");
			foreach (var d in destroys.Where (d => d.at <= Time.time).ToList ()) {
				destroys.Remove (d);
				Kill (d.go);
			}
			if (next >= 0) Load (next);
		}

		/// <summary>Destroys every scene object (all of them, or those not kept by DontDestroyOnLoad), then builds and wakes scene i.</summary>
		public static void Load (int i, bool all = false) {
			next = -1;
			foreach (var g in roots.ToList ()) if (all || !g.keep) Kill (g);
			scene = i;
			building = true;
			scenes [i] ();
			building = false;
			foreach (var g in roots.ToList ()) Refresh (g);
		}

		static void Kill (GameObject g) {
			if (g.destroyed) return;
			var tree = Tree (g);
			foreach (var o in tree) o.destroyed = true;
			Refresh (g);
			foreach (var o in tree) foreach (var mb in o.GetComponents<MonoBehaviour> ()) if (mb.awoken) Call (mb, "OnDestroy");
			if (g.transform.parent is null) roots.Remove (g); else g.transform.parent.children.Remove (g.transform);
		}

		/// <summary>Copies an object and its children; fields that point inside the copied tree point at the copy.</summary>
		internal static GameObject Copy (GameObject original, Vector3 position, Quaternion rotation) {
			bool was = building;
			building = true;
			var map = new Dictionary<Object, Object> ();
			var top = Clone (original, null, map);
			foreach (var p in map.Where (p => p.Key is Component && !(p.Key is Transform))) {
				for (var t = p.Key.GetType (); t != typeof (Component); t = t.BaseType) {
					foreach (var f in t.GetFields (Fields)) {
						if (f.IsPublic || f.IsDefined (typeof (SerializeField))) f.SetValue (p.Value, Remap (f.GetValue (p.Key), map));
					}
				}
			}
			top.name += "(Clone)";
			top.transform.position = position;
			top.transform.rotation = rotation;
			building = was;
			Refresh (top);
			return top;
		}

		static GameObject Clone (GameObject g, Transform parent, Dictionary<Object, Object> map) {
			var c = new GameObject (g.name) { tag = g.tag, activeSelf = g.activeSelf };
			c.transform.parent = parent;
			c.transform.localPosition = g.transform.localPosition;
			c.transform.localScale = g.transform.localScale;
			c.transform.rotation = g.transform.rotation;
			map [g] = c;
			map [g.transform] = c.transform;
			foreach (var comp in g.components.Skip (1)) {
				var n = (Component)Activator.CreateInstance (comp.GetType ());
				n.gameObject = c;
				c.components.Add (n);
				map [comp] = n;
			}
			foreach (var ch in g.transform.children) Clone (ch.gameObject, c.transform, map);
			return c;
		}

		static object Remap (object v, Dictionary<Object, Object> map) {
			if (v is Object o) return map.TryGetValue (o, out var m) ? m : o;
			if (v is Array a) {
				var b = (Array)a.Clone ();
				for (int i = 0; i < b.Length; i++) b.SetValue (Remap (a.GetValue (i), map), i);
				return b;
			}
			if (v is IList l) {
				var n = (IList)Activator.CreateInstance (v.GetType ());
				foreach (var x in l) n.Add (Remap (x, map));
				return n;
			}
			return v;
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public int buildIndex;
	}

	public static class SceneManager {
		public static int sceneCountInBuildSettings => Engine.scenes.Count;
		public static Scene GetActiveScene () => new Scene { buildIndex = Engine.scene };
		public static void LoadScene (int sceneBuildIndex) => Engine.next = sceneBuildIndex;
	}
}
