// A plain stand-in for the Unity engine (4.x API), which does not run here: the types and members
// that the game's scripts call, and in Engine the engine's part, the scene and its frame loop.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class ExecuteInEditMode : System.Attribute {
	}

	public class Object {
		/// <summary>
		/// The object leaves the scene at once here; Unity destroys it only after the current
		/// frame's updates.
		/// </summary>
		public static void Destroy(GameObject obj) {
			Engine.objects.Remove(obj);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component {
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		/// <summary>
		/// Children here keep their own position when the parent moves; in Unity they move with it.
		/// </summary>
		public Transform parent;

		/// <summary>
		/// Angles just add up here, so two turns of 270 read 540; Unity's eulerAngles would read
		/// 180.
		/// </summary>
		public void Rotate(float x, float y, float z) {
			Vector3 e = rotation.eulerAngles;
			rotation.eulerAngles = new Vector3(e.x + x, e.y + y, e.z + z);
		}
	}

	public class Camera : Component {
		public float orthographicSize;
	}

	public class SpriteRenderer : Component {
		public Color color;
	}

	public class Collider2D : Component {
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject() {
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>
		/// Only the flag changes; Unity also sends OnDisable or OnEnable to the object's
		/// behaviours.
		/// </summary>
		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>() where T : Component {
			if (!activeSelf) {
				return new T[0];
			}
			IEnumerable<T> children = Engine.objects.Where(o => o.transform.parent == transform).SelectMany(o => o.GetComponentsInChildren<T>());
			return components.OfType<T>().Concat(children).ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// Prints floats in their default form, "(2, 0, 0)", where Unity prints "(2.0, 0.0, 0.0)".
		/// </summary>
		public override string ToString() {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) {
			return new Vector2(a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator *(Vector2 a, float d) {
			return new Vector2(a.x * d, a.y * d);
		}

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) {
			t = System.Math.Clamp(t, 0f, 1f);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static readonly Color red = new Color(1, 0, 0, 1);
		public static readonly Color blue = new Color(0, 0, 1, 1);
		public static readonly Color green = new Color(0, 1, 0, 1);
		public static readonly Color black = new Color(0, 0, 0, 1);
		public static readonly Color yellow = new Color(1, 1, 0, 1);
		public static readonly Color white = new Color(1, 1, 1, 1);

		public override string ToString() {
			return "(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	public enum KeyCode {
		Space
	}

	/// <summary>The keyboard and mouse: what is held in a frame is set by whoever plays the scene.</summary>
	public static class Input {
		public static HashSet<string> held = new HashSet<string>();
		public static float scroll;
		internal static HashSet<string> heldBefore = new HashSet<string>();

		public static bool GetButton(string name) {
			return held.Contains(name);
		}

		public static bool GetKey(KeyCode key) {
			return held.Contains(key.ToString());
		}

		public static bool GetKeyDown(KeyCode key) {
			return GetKey(key) && !heldBefore.Contains(key.ToString());
		}

		public static float GetAxis(string name) {
			// Every other axis reads 0 here, while Unity returns the axes set in its Input
			// Manager.
			return name == "Mouse ScrollWheel" ? scroll : 0;
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log(object message) {
			System.Console.WriteLine(message);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		public static int Range(int min, int max) {
			return generator.Next(min, max);
		}
	}

	public static class Application {
		public static string loadedLevelName;

		/// <summary>Scenes are not part of this project: the current scene's objects are dropped.</summary>
		public static void LoadLevel(string name) {
			Engine.objects.Clear();
			loadedLevelName = name;
		}
	}

	public static class Gizmos {
		public static Color color;

		public static void DrawCube(Vector3 center, Vector3 size) {
			System.Console.WriteLine("DrawCube " + center + " size " + size + " colour " + color);
		}
	}

	/// <summary>The engine's part: the scene's objects and the frame loop that sends them its messages.</summary>
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();

		/// <summary>Plays one frame: Start once per behaviour, the contacts, then Update.</summary>
		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour b in Behaviours()) {
				if (Live(b.gameObject) && started.Add(b)) {
					Send(b, "Start");
				}
			}
			HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
			List<Collider2D> colliders = objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					Vector3 pa = a.transform.position, pb = b.transform.position;
					if (System.Math.Abs(pa.x - pb.x) >= (a.size.x + b.size.x) / 2 || System.Math.Abs(pa.y - pb.y) >= (a.size.y + b.size.y) / 2) {
						continue;
					}
					// Triggers get only OnTriggerStay2D, each overlapping frame; Unity also sends
					// OnTriggerEnter2D and OnTriggerExit2D, and sends no 2D contact message unless
					// one side has a Rigidbody2D.
					if (a.isTrigger || b.isTrigger) {
						Send(a.gameObject, "OnTriggerStay2D", b);
						Send(b.gameObject, "OnTriggerStay2D", a);
						continue;
					}
					var pair = (a.gameObject, b.gameObject);
					string message = contacts.Contains(pair) ? "OnCollisionStay2D" : "OnCollisionEnter2D";
					touching.Add(pair);
					Send(a.gameObject, message, new Collision2D { gameObject = b.gameObject });
					Send(b.gameObject, message, new Collision2D { gameObject = a.gameObject });
				}
			}
			// Pairs that part simply drop out here; Unity sends them OnCollisionExit2D.
			contacts = touching;
			foreach (MonoBehaviour b in Behaviours()) {
				Send(b, "Update");
			}
			Input.heldBefore = new HashSet<string>(Input.held);
		}

		/// <summary>Sends OnDrawGizmos, as the editor does when it draws the scene.</summary>
		public static void DrawGizmos() {
			foreach (MonoBehaviour b in Behaviours()) {
				Send(b, "OnDrawGizmos");
			}
		}

		static List<MonoBehaviour> Behaviours() {
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Live(GameObject o) {
			return o.activeSelf && objects.Contains(o);
		}

		static void Send(GameObject o, string message, object arg) {
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList()) {
				Send(b, message, arg);
			}
		}

		static void Send(MonoBehaviour b, string message, params object[] args) {
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null);
			if (m != null && Live(b.gameObject)) {
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}
}
