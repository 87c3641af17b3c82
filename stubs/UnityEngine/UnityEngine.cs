// Stand-in for the Unity engine, which is not rebuilt: written from the members that the scripts in src/
// call, plus Time.Advance, the one call by which the host's part (example/ and the tests) moves the clock.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine.UI { }

namespace UnityEngine {
	public class Object {
		internal static readonly List<GameObject> live = new List<GameObject>();

		public virtual string name { get; set; }

		public static void Destroy (Object obj) {
			live.Remove(obj as GameObject);
		}

		// Clones the object behind original as "NAME(Clone)" at position; rotation is not kept.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = position;
			return original is GameObject ? clone : clone.transform;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		public Rigidbody rigidbody;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			live.Add(this);
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			if (component is Rigidbody body)
				rigidbody = body;
			return component;
		}

		// As in the engine, only active objects are found.
		public static GameObject Find (string name) {
			return live.Find(g => g.name == name && g.activeSelf);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
	}

	public class Transform : Component {
		public Vector3 position { get; set; }
	}

	public class Rigidbody : Component {
		public bool useGravity;
	}

	public class Collider : Component { }

	public class MonoBehaviour : Component {
		internal static readonly List<(long due, IEnumerator routine)> waiting = new List<(long, IEnumerator)>();

		// Runs the routine up to its first yield; Time.Advance resumes it once its wait is over.
		public void StartCoroutine (IEnumerator routine) {
			Step(routine);
		}

		internal static void Step (IEnumerator routine) {
			if (routine.MoveNext())
				waiting.Add((Time.ms + Time.ToMs((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		// No rotation is kept: nothing here reads one.
		public static Quaternion Euler (float x, float y, float z) {
			return new Quaternion();
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		internal static long ms;

		public static float time { get { return ms / 1000f; } }

		internal static long ToMs (float seconds) {
			return (long)System.Math.Round(seconds * 1000.0);
		}

		// Moves the clock by seconds, resuming each coroutine whose wait ends by then, earliest first;
		// returns how many coroutines still wait.
		public static int Advance (float seconds) {
			long end = ms + ToMs(seconds);
			var waiting = MonoBehaviour.waiting;
			while (waiting.Count > 0) {
				var next = waiting.OrderBy(w => w.due).First();
				if (next.due > end)
					break;
				waiting.Remove(next);
				ms = next.due;
				MonoBehaviour.Step(next.routine);
			}
			ms = end;
			return waiting.Count;
		}
	}

	// Kept in a small file in the working directory, so that a stored value survives a restart.
	public static class PlayerPrefs {
		const string file = "playerprefs.txt";

		static Dictionary<string, float> Load () {
			return !File.Exists(file) ? new Dictionary<string, float>() : File.ReadAllLines(file).Select(l => l.Split('\t'))
				.ToDictionary(kv => kv[0], kv => float.Parse(kv[1], CultureInfo.InvariantCulture));
		}

		public static float GetFloat (string key) {
			Load().TryGetValue(key, out float value);
			return value;
		}

		public static void SetFloat (string key, float value) {
			Dictionary<string, float> prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value.ToString(CultureInfo.InvariantCulture)));
		}
	}

	public static class Application {
		public static string loadedLevelName;

		// Loading a level ends the scene: its objects and their coroutines are gone.
		public static void LoadLevel (string name) {
			loadedLevelName = name;
			Object.live.Clear();
			MonoBehaviour.waiting.Clear();
		}
	}
}
