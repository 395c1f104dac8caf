// Stand-in for the engine (namespace UnityEngine): only the members that src/ and the example
// call. It keeps one scene of live objects and runs it a step at a time; the example plays the
// host's part (builds scenes, sets the pointer, calls Engine.Step).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return o is not null && !o.destroyed;
		}

		// Copies a prefab and its components into the scene as "NAME(Clone)".
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject original is accepted and the rotation argument is ignored; Unity
			// also clones other objects and applies the rotation.
			GameObject o = (GameObject)original;
			GameObject copy = new GameObject (o.name + "(Clone)") { tag = o.tag };
			copy.components.Clear ();
			foreach (Component c in o.components) {
				copy.AddComponent (c.Copy ());
			}
			copy.transform.position = position;
			Engine.scene.Add (copy);
			return copy;
		}

		/// <summary>
		/// Only a GameObject may be passed, as the cast shows; Unity also takes a component and
		/// then removes just that component.
		/// </summary>
		public static void Destroy (Object obj, float t = 0f) {
			Engine.doomed.Add (((GameObject)obj, Engine.time + t));
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			AddComponent (new Transform ());
			AddComponent (new Renderer ());
			AddComponent (new Rigidbody2D ());
		}

		public T AddComponent<T> (T c) where T : Component {
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public Transform transform { get { return components.OfType<Transform> ().First (); } }
		public Renderer renderer { get { return components.OfType<Renderer> ().First (); } }
		public Rigidbody2D rigidbody2D { get { return components.OfType<Rigidbody2D> ().First (); } }
		// null when the object has no box
		public Collider2D collider2D { get { return components.OfType<Collider2D> ().FirstOrDefault (); } }

		public static GameObject Find (string name) {
			return Engine.scene.Find (o => o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }

		public T[] GetComponents<T> () {
			return gameObject.components.OfType<T> ().ToArray ();
		}

		internal Component Copy () {
			return (Component)MemberwiseClone ();
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Bounds bounds;
		public string sortingLayerName;
	}

	public struct Bounds {
		public Vector3 extents;
	}

	// A box: the renderer's bounds around the object's position.
	public class Collider2D : Component {
		public bool enabled = true;

		internal bool Holds (Vector2 p, float wx = 0f, float wy = 0f) {
			Vector3 c = transform.position, e = renderer.bounds.extents;
			return System.Math.Abs (p.x - c.x) < e.x + wx && System.Math.Abs (p.y - c.y) < e.y + wy;
		}
	}

	public class Rigidbody2D : Component {
	}

	public class AudioSource : Component {
		public string clip;

		/// <summary>
		/// Writes the clip's name as a line instead of playing audio as Unity does.
		/// </summary>
		public void Play () {
			Debug.Log ("sound " + clip);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public static class Engine {
		public static readonly List<GameObject> scene = new List<GameObject> ();
		public static string level;
		// fills the scene of the given name; a name that it doesn't know leaves the scene empty
		public static System.Action<string> builder;
		internal static string pending;
		internal static float time;
		internal static readonly List<(GameObject obj, float at)> doomed = new List<(GameObject, float)> ();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)> ();

		public static void Load (string name) {
			scene.ForEach (o => o.destroyed = true);
			scene.Clear ();
			doomed.Clear ();
			touching.Clear ();
			level = name;
			builder (name);
		}

		public static void Step () {
			time += Time.deltaTime;
			List<MonoBehaviour> scripts = scene.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour s in scripts.Where (s => !s.started).ToList ()) {
				s.started = true;
				Call (s, "Start");
			}
			scripts.ForEach (s => Call (s, "Update"));
			scripts.ForEach (s => Call (s, "FixedUpdate"));

			List<GameObject> boxes = scene.Where (o => o.collider2D is not null && o.collider2D.enabled).ToList ();
			HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)> ();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					GameObject a = boxes[i], b = boxes[j];
					Vector3 e = b.renderer.bounds.extents;
					// OnTriggerEnter2D goes to both objects of any newly overlapping pair of
					// enabled boxes, while Unity sends it only when one collider is a trigger and
					// a Rigidbody2D is involved.
					if (a.collider2D.Holds (b.transform.position, e.x, e.y) && now.Add ((a, b)) && !touching.Contains ((a, b))) {
						a.components.OfType<MonoBehaviour> ().ToList ().ForEach (s => Call (s, "OnTriggerEnter2D", b.collider2D));
						b.components.OfType<MonoBehaviour> ().ToList ().ForEach (s => Call (s, "OnTriggerEnter2D", a.collider2D));
					}
				}
			}
			touching = now;

			foreach ((GameObject obj, float at) d in doomed.Where (d => d.at <= time + 0.001f).ToList ()) {
				doomed.Remove (d);
				scene.Remove (d.obj);
				d.obj.destroyed = true;
			}
			if (pending != null) {
				string name = pending;
				pending = null;
				Load (name);
			}
		}

		// An exception thrown by a script is written out and the step goes on.
		static void Call (MonoBehaviour s, string method, params object[] args) {
			MethodInfo m = s.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke (s, args);
			} catch (TargetInvocationException e) {
				Debug.Log (s.GetType ().Name + "." + method + ": " + e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
		}
	}

	public static class Application {
		public static void LoadLevel (string name) {
			Engine.pending = name;
		}
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, string> saved = new Dictionary<string, string> ();

		public static string GetString (string key) {
			return saved.GetValueOrDefault (key, "");
		}

		public static void SetString (string key, string value) {
			saved[key] = value;
		}
	}

	public static class Time {
		/// <summary>
		/// Fixed at 0.02 s per step; in Unity it is the measured time of the last frame.
		/// </summary>
		public const float deltaTime = 0.02f;
	}

	public static class Screen {
		public const int width = 800, height = 480;
	}

	// Orthographic, 100 px a world unit, the screen's centre at world (0,0).
	public class Camera {
		public static readonly Camera main = new Camera ();
		public float farClipPlane = 1000f;

		public Vector3 ScreenToWorldPoint (Vector3 p) {
			return new Vector3 ((p.x - Screen.width / 2f) / 100f, (p.y - Screen.height / 2f) / 100f, p.z);
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
		// down for one step, set by the example
		public static bool buttonDown;

		public static bool GetMouseButtonDown (int button) {
			return buttonDown && button == 0;
		}
	}

	public struct RaycastHit2D {
		public Transform transform;

		public static implicit operator bool (RaycastHit2D hit) {
			return hit.transform is not null;
		}
	}

	public static class Physics2D {
		// The newest live object whose enabled box holds the point.
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
			GameObject o = Engine.scene.LastOrDefault (o => o.collider2D is not null && o.collider2D.enabled && o.collider2D.Holds (origin));
			return new RaycastHit2D { transform = o?.transform };
		}
	}

	public static class Debug {
		public static void Log (object message) {
			System.Console.WriteLine (message);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Mathf {
		/// <summary>
		/// System.Math.Clamp throws when min is greater than max, while Unity's Mathf.Clamp returns
		/// a value.
		/// </summary>
		public static float Clamp (float value, float min, float max) {
			return System.Math.Clamp (value, min, max);
		}
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public struct Vector2 {
		public float x, y;
		public static Vector2 zero;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0f);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float d = (float)System.Math.Sqrt (dx * dx + dy * dy + dz * dz);
			if (d <= maxDistanceDelta) {
				return target;
			}
			return new Vector3 (current.x + dx / d * maxDistanceDelta, current.y + dy / d * maxDistanceDelta, current.z + dz / d * maxDistanceDelta);
		}
	}
}
