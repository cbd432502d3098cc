// Stand-in for the Unity engine, a host that no registry serves and that is not rebuilt here: only what
// the game's scripts and GM call, and Engine, through which the host (example/) runs frames. Not an engine:
// no rendering, no physics beyond overlapping bounds, no sound.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement {
}

namespace UnityEngine.UI {
}

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 down => new Vector3 (0, -1, 0);
		public static Vector3 left => new Vector3 (-1, 0, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	// The game is 2D: a rotation is only an angle about z, in degrees.
	public struct Quaternion {
		internal float angle;

		public static Quaternion identity => new Quaternion ();
		public static Quaternion Euler (float x, float y, float z) => new Quaternion { angle = z };
	}

	public struct Bounds {
		public Vector3 center, size;

		// 2D colliders: z is not compared.
		public bool Intersects (Bounds other) {
			return Math.Abs (center.x - other.center.x) * 2 <= size.x + other.size.x
				&& Math.Abs (center.y - other.center.y) * 2 <= size.y + other.size.y;
		}
	}

	public class Object {
		public string name;

		// The copy is active and its components are new to the engine, so Awake and OnEnable run on them.
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject (original.name);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in original.components.Where (c => !(c is Transform))) {
				Component clone = (Component) component.MemberwiseClone ();
				clone.awoken = clone.started = false;
				if (clone is MonoBehaviour behaviour) {
					behaviour.repeats = new List<Repeat> ();
				}
				copy.Attach (clone);
			}
			return copy;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.Objects.Add (this);
		}

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			Attach (component);
			return component;
		}

		internal void Attach (Component component) {
			component.gameObject = this;
			components.Add (component);
			if (activeSelf) {
				Engine.Enable (component);
			}
		}

		public void SetActive (bool value) {
			if (value == activeSelf) {
				return;
			}
			activeSelf = value;
			foreach (Component component in components.ToList ()) {
				if (value) {
					Engine.Enable (component);
				} else {
					Engine.Send (component, "OnDisable");
				}
			}
		}
	}

	public class Component : Object {
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;

		// In the object's own space, as Unity's does.
		public void Translate (Vector3 translation) {
			double angle = rotation.angle * Math.PI / 180;
			position += new Vector3 ((float) (translation.x * Math.Cos (angle) - translation.y * Math.Sin (angle)),
				(float) (translation.x * Math.Sin (angle) + translation.y * Math.Cos (angle)), translation.z);
		}
	}

	public class Renderer : Component {
		// Stand-in only: set by the scene, as a sprite's size would be; the bounds are this size about the position.
		public Vector3 Size;

		public Bounds bounds => new Bounds { center = transform.position, size = Size };
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Sprite : Object {
	}

	public class Collider2D : Component {
	}

	public class Camera : Component {
		public float orthographicSize, aspect;

		public static Camera main => Engine.Objects.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null);
	}

	public class MonoBehaviour : Component {
		internal List<Repeat> repeats = new List<Repeat> ();

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			repeats.Add (new Repeat { Method = methodName, Due = Time.time + time, Rate = repeatRate });
		}

		public void CancelInvoke (string methodName) {
			repeats.RemoveAll (r => r.Method == methodName);
		}
	}

	internal class Repeat {
		public string Method;
		public float Due, Rate;
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime => 1 / 60f;
		public static float timeScale = 1;
	}

	// Kept in memory for as long as the program runs.
	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) => values.TryGetValue (key, out int value) ? value : 0;
		public static void SetInt (string key, int value) => values [key] = value;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	// Stand-in only: the engine's own loop, which the host calls.
	public static class Engine {
		public static readonly List<GameObject> Objects = new List<GameObject> ();

		public static void Clear () {
			Objects.Clear ();
			Time.time = 0;
		}

		public static void Frame () {
			foreach (Component component in Active ().Where (c => !c.started)) {
				component.started = true;
				Send (component, "Start");
			}
			foreach (Component component in Active ()) {
				Send (component, "Update");
			}
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Active ().OfType<MonoBehaviour> ()) {
				foreach (Repeat repeat in behaviour.repeats.ToList ()) {
					if (repeat.Due <= Time.time && behaviour.repeats.Contains (repeat) && behaviour.gameObject.activeSelf) {
						repeat.Due += repeat.Rate;
						Send (behaviour, repeat.Method);
					}
				}
			}
			List<Collider2D> colliders = Active ().OfType<Collider2D> ().ToList ();
			var touches = from a in colliders from b in colliders
				where a != b && a.GetComponent<Renderer> ().bounds.Intersects (b.GetComponent<Renderer> ().bounds) select (a, b);
			foreach (var (collider, other) in touches.ToList ()) {
				foreach (Component component in collider.gameObject.components.ToList ()) {
					if (collider.gameObject.activeSelf) {
						Send (component, "OnTriggerEnter2D", other);
					}
				}
			}
		}

		// Each component of the objects that are active when it is reached.
		static IEnumerable<Component> Active () {
			return Objects.ToList ().SelectMany (o => o.components.ToList ()).Where (c => c.gameObject.activeSelf);
		}

		internal static void Enable (Component component) {
			if (!component.awoken) {
				component.awoken = true;
				Send (component, "Awake");
			}
			Send (component, "OnEnable");
		}

		// Engine messages are found by name, private ones too.
		internal static void Send (Component component, string message, params object[] args) {
			component.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke (component, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
