// A plain stand-in for the Unity engine, which can't be had here: the frame loop, simple trigger
// physics, input, the camera and level loading, written from what the game's scripts and the start
// use. It is not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// The engine's own part, which the start drives: it builds each level's objects and plays the
	/// frames, and reads what was played and drawn.
	/// </summary>
	public static class Host {
		public static string[] levels;
		public static Action<int> build;
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> output = new List<string>();
		public static List<string> gui = new List<string>();
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static bool quit;
		internal static double time;
		internal static HashSet<KeyCode> last = new HashSet<KeyCode>();
		internal static int next = -1;
		internal static List<Invoke> invokes = new List<Invoke>();
		internal static List<(Object thing, double due)> destroys = new List<(Object, double)>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		internal class Invoke {
			public MonoBehaviour script;
			public string method;
			public double due;
			public float rate;
		}

		/// <summary>
		/// One frame with these keys held: Awake and Start, physics, Update, the calls that are due,
		/// OnGUI, then the destroys that are due and a requested level load.
		/// </summary>
		public static void Frame(HashSet<KeyCode> keys) {
			last = held;
			held = keys;
			time += Time.deltaTime;
			Wake(true);
			Physics();
			Each("Update", null);
			foreach (var v in invokes.ToArray()) {
				while (v.script && v.script.gameObject.activeSelf && v.due <= time + 1e-6) {
					v.due += v.rate;
					Send(v.script, v.method, null);
				}
			}
			gui.Clear();
			Each("OnGUI", null);
			End();
		}

		/// <summary>
		/// Sends a message to the scene's scripts, as a UI button or an animation event would.
		/// </summary>
		public static void Call(string method, object arg) {
			Each(method, arg);
			End();
		}

		public static void Load(int level) {
			foreach (var o in objects.ToArray()) {
				Remove(o);
			}
			touching.Clear();
			invokes.Clear();
			destroys.Clear();
			next = -1;
			Application.loadedLevel = level;
			output.Add("load " + levels[level]);
			build(level);
			Wake(false);
			Each("OnLevelWasLoaded", level);
		}

		static void End() {
			foreach (var d in destroys.ToArray()) {
				if (d.due <= time + 1e-6) {
					destroys.Remove(d);
					Remove(d.thing);
				}
			}
			if (next >= 0) {
				Load(next);
			}
		}

		static void Remove(Object o) {
			o.destroyed = true;
			if (o is GameObject g) {
				objects.Remove(g);
				g.components.ForEach(c => c.destroyed = true);
			} else if (o is Component c) {
				c.gameObject.components.Remove(c);
			}
		}

		static void Wake(bool start) {
			foreach (var s in objects.ToArray().SelectMany(o => o.scripts)) {
				if (s.gameObject.activeSelf && !s.awake) {
					s.awake = true;
					Send(s, "Awake", null);
				}
				if (s.gameObject.activeSelf && start && s.enabled && !s.started) {
					s.started = true;
					Send(s, "Start", null);
				}
			}
		}

		static void Each(string method, object arg) {
			foreach (var s in objects.ToArray().SelectMany(o => o.scripts)) {
				if (s.gameObject.activeSelf && s.awake && s.enabled) {
					Send(s, method, arg);
				}
			}
		}

		static void Send(MonoBehaviour s, string method, object arg) {
			var m = s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(s, m.GetParameters().Length == 0 ? null : new[] { arg });
		}

		/// <summary>
		/// Moves each body, then sends the trigger messages: where a trigger overlaps another
		/// collider and one of the two has a Rigidbody2D, both objects' scripts get the other one.
		/// </summary>
		static void Physics() {
			var live = objects.Where(o => o.activeSelf).ToList();
			foreach (var r in live.Select(o => o.rigidbody2D).Where(r => r)) {
				if (!r.isKinematic) {
					r.velocity = (r.velocity + r.force * Time.deltaTime) * (1f / (1f + r.drag * Time.deltaTime));
				}
				r.force = new Vector2();
				r.transform.position += (Vector3)(r.velocity * Time.deltaTime);
			}
			var boxes = live.Select(o => o.GetComponent<BoxCollider2D>()).Where(b => b && b.enabled).ToList();
			var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider2D a = boxes[i], b = boxes[j];
					Vector3 p = a.transform.position, q = b.transform.position;
					if ((a.isTrigger || b.isTrigger) && (a.rigidbody2D || b.rigidbody2D)
						&& Math.Abs(p.x - q.x) * 2f < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2f < a.size.y + b.size.y) {
						now.Add((a, b));
						Both(a, b, touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
					}
				}
			}
			foreach (var (a, b) in touching) {
				if (!now.Contains((a, b)) && !a.gameObject.destroyed && !b.gameObject.destroyed) {
					Both(a, b, "OnTriggerExit2D");
				}
			}
			touching = now;
		}

		static void Both(Collider2D a, Collider2D b, string method) {
			a.gameObject.scripts.ForEach(s => Send(s, method, b));
			b.gameObject.scripts.ForEach(s => Send(s, method, a));
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;
		public float drag;
		internal Vector2 force;

		public void AddForce(Vector2 f) {
			force += f;
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1f, 1f);
	}

	public enum KeyCode { W, A, S, D, C, J, M, Space, LeftArrow, RightArrow, Mouse0 }

	public static class Input {
		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode key) => Host.held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => GetKey(key) && !Host.last.Contains(key);
	}

	public static class Time {
		public static float deltaTime = 0.02f;
	}

	public static class Screen {
		public static int width = 960;
		public static int height = 600;
	}

	public static class Application {
		public static int loadedLevel;

		/// <summary>
		/// The load happens at the end of the frame; a name that is no level loads nothing.
		/// </summary>
		public static void LoadLevel(int index) {
			Host.next = index;
		}

		public static void LoadLevel(string name) {
			LoadLevel(Array.IndexOf(Host.levels, name));
		}

		public static void Quit() {
			Host.quit = true;
			Host.output.Add("quit");
		}
	}

	/// <summary>
	/// An orthographic camera on a screen of Screen.width by Screen.height pixels.
	/// </summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5f;

		public static Camera main => Host.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c);

		float scale => Screen.height / 2f / orthographicSize;

		public Vector3 WorldToScreenPoint(Vector3 p) {
			return new Vector3((p.x - transform.position.x) * scale + Screen.width / 2f, (p.y - transform.position.y) * scale + Screen.height / 2f, p.z - transform.position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			return new Vector3((p.x - Screen.width / 2f) / scale + transform.position.x, (p.y - Screen.height / 2f) / scale + transform.position.y, p.z + transform.position.z);
		}
	}
}
