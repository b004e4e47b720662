// Stand-in for the Unity engine, not the engine itself: its value types, assets and the plain
// components that the game's scripts read and set. Nothing here renders; the host sets the main
// camera and a sprite's bounds, as it has no art.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString () {
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {
		public static readonly Quaternion identity = new Quaternion ();
	}

	public struct Bounds {
		public Vector3 size;
	}

	public class Sprite : Object {
		public Bounds bounds;
	}

	public class AudioClip : Object {
	}

	public class Collider2D : Component {
	}

	public class Animator : Component {
		public float speed = 1f;
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class Camera : Component {
		public static Camera main;
		public float orthographicSize = 5f;
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public readonly Type type;

		public RequireComponent (Type type) {
			this.type = type;
		}
	}
}
