// Stand-in for Unity's value types (UnityEngine): vectors, rotations and colours, with the operators
// and conversions the game's scripts use.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up => new Vector2 (0, 1);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);

		public static Vector2 MoveTowards (Vector2 current, Vector2 target, float maxDistanceDelta) {
			float dx = target.x - current.x, dy = target.y - current.y, d = MathF.Sqrt (dx * dx + dy * dy);
			// When current already equals target and maxDistanceDelta is negative, this stub
			// divides zero by zero and returns NaN coordinates, where Unity's Vector2.MoveTowards
			// returns target.
			return d <= maxDistanceDelta ? target : new Vector2 (current.x + dx / d * maxDistanceDelta, current.y + dy / d * maxDistanceDelta);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public override string ToString () => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	/// <summary>Kept as Euler angles: nothing here turns anything.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
		public override string ToString () => eulerAngles.ToString ();
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color (1, 1, 1);
		public static Color operator + (Color x, Color y) => new Color (x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
		public static Color operator - (Color x, Color y) => new Color (x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a);
		public override string ToString () => $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
	}

	public struct Color32 {
		public byte r, g, b, a;
		public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color (Color32 c) => new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		public static implicit operator Color32 (Color c) => new Color32 (Byte (c.r), Byte (c.g), Byte (c.b), Byte (c.a));
		static byte Byte (float f) => (byte)MathF.Round (Math.Clamp (f, 0, 1) * 255);
	}
}
