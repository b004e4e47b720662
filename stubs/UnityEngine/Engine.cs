// Stand-in for the Unity engine, not the engine itself: the frame loop, game time, coroutines,
// random numbers and the screen. Physics and rendering are not rebuilt; the host plays frames
// with Engine.PlayFrame and delivers contacts with GameObject.SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<(GameObject target, double at)> destroyAt = new List<(GameObject, double)> ();

		// Plays one frame of the given length: Start once before a script's first frame, then
		// FixedUpdate and Update on active objects, due coroutines and due delayed Destroys.
		public static void PlayFrame (float seconds) {
			Time.deltaTime = seconds;
			Time.now += seconds;
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject gameObject in objects.FindAll (o => o.activeInHierarchy)) {
				gameObject.components.ForEach (c => { if (c is MonoBehaviour script) scripts.Add (script); });
			}
			foreach (MonoBehaviour script in scripts.FindAll (s => !s.started)) {
				script.started = true;
				Call (script, "Start");
			}
			scripts.ForEach (script => Call (script, "FixedUpdate"));
			scripts.ForEach (script => Call (script, "Update"));
			foreach (Coroutine coroutine in coroutines.ToArray ()) {
				if (coroutine.owner == null) {
					coroutines.Remove (coroutine);
				} else if (Time.now >= coroutine.resumeAt) {
					coroutine.Step ();
				}
			}
			foreach ((GameObject target, double at) due in destroyAt.FindAll (d => Time.now >= d.at)) {
				destroyAt.Remove (due);
				Object.Destroy (due.target);
			}
		}

		// Empties the scene and sets the clock back to zero.
		public static void Reset () {
			objects.Clear ();
			coroutines.Clear ();
			destroyAt.Clear ();
			Time.now = 0;
		}

		static void Call (MonoBehaviour script, string methodName) {
			if (script == null) {
				return;
			}
			MethodInfo method = script.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (method != null) {
				method.Invoke (script, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;

		// Runs to the next yield; a WaitForSeconds puts the next step that much game time away.
		internal void Step () {
			if (routine.MoveNext ()) {
				resumeAt = Time.now + (routine.Current is WaitForSeconds wait ? wait.seconds : 0f);
			} else {
				Engine.coroutines.Remove (this);
			}
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		internal static double now;

		public static float time {
			get { return (float)now; }
		}

		public static float deltaTime { get; internal set; }
	}

	public static class Screen {
		public static int width;
		public static int height;
	}

	public static class Mathf {
		public static float Sin (float f) {
			return (float)Math.Sin (f);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random ();

		public static void InitState (int seed) {
			generator = new System.Random (seed);
		}

		// Leaves out max.
		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}

		// Includes both ends.
		public static float Range (float min, float max) {
			return min + (max - min) * (generator.Next (0x1000001) / (float)0x1000000);
		}
	}
}
