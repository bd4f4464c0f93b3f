// Stand-in for Unity's built-in components and assets (UnityEngine, UnityEngine.UI): the fields the
// game's scripts read and write. Art and sound are names only: nothing is drawn or heard.
namespace UnityEngine {
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Camera : Behaviour {
		public float orthographicSize;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;
		public void Play () => isPlaying = true;
		public void PlayOneShot (AudioClip clip) => isPlaying = true;
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	/// <summary>Keeps the last trigger it was given.</summary>
	public class Animator : Behaviour {
		public string trigger;
		public void SetTrigger (string name) => trigger = name;
	}

	public class Collider2D : Behaviour { }
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Text : Behaviour {
		public string text;
		public Color color = Color.white;
	}

	public class Scrollbar : Behaviour {
		public float value;
	}
}
