// A plain stand-in for the Unity engine, which can't be had here: objects, components and their
// lifetime, written from what the game's scripts and the start use. It is not Unity's code.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o is { destroyed: false };

		public static void Destroy(Object o, float t = 0f) {
			Host.destroys.Add((o, Host.time + t));
		}

		/// <summary>
		/// Copies a GameObject with its components and their fields; a field that pointed at the
		/// original or one of its parts points at the copy's.
		/// </summary>
		public static Object Instantiate(Object original) {
			var g = (GameObject)original;
			var copy = (GameObject)g.MemberwiseClone();
			var map = new Dictionary<object, object> { [g] = copy };
			copy.components = g.components.ConvertAll(c => {
				var k = (Component)c.MemberwiseClone();
				map[c] = k;
				return k;
			});
			foreach (var o in copy.components.Append<object>(copy)) {
				for (var t = o.GetType(); t != typeof(Object); t = t.BaseType) {
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (f.GetValue(o) is object v && map.TryGetValue(v, out var n)) {
							f.SetValue(o, n);
						}
					}
				}
			}
			foreach (var s in copy.scripts) {
				s.awake = s.started = false;
			}
			copy.name += "(Clone)";
			copy.activeSelf = true;
			Host.objects.Add(copy);
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		/// <summary>
		/// A new GameObject stands in the scene, as in Unity.
		/// </summary>
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		internal List<MonoBehaviour> scripts => components.OfType<MonoBehaviour>().ToList();

		public static GameObject Find(string name) => Host.objects.Find(o => o.activeSelf && o.name == name);

		public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
		public AudioSource audio => GetComponent<AudioSource>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Host.invokes.Add(new Host.Invoke { script = this, method = methodName, due = Host.time + time, rate = repeatRate });
		}

		public bool IsInvoking(string methodName) {
			return Host.invokes.Exists(v => v.script == this && v.method == methodName);
		}
	}

	public enum Space { World, Self }

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;

		/// <summary>
		/// Moves along the object's own axes; only the turn about z is taken, as in a 2D game.
		/// </summary>
		public void Translate(Vector3 v) {
			float a = rotation.eulerAngles.z / Mathf.Rad2Deg, c = (float)System.Math.Cos(a), s = (float)System.Math.Sin(a);
			position += new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}

		public void Rotate(Vector3 eulers, Space relativeTo) {
			rotation.eulerAngles += eulers;
		}

		public void LookAt(Transform target) {
			float x = target.position.x - position.x, y = target.position.y - position.y, z = target.position.z - position.z;
			rotation = Quaternion.Euler(new Vector3(-Mathf.Atan2(y, (float)System.Math.Sqrt(x * x + z * z)) * Mathf.Rad2Deg, Mathf.Atan2(x, z) * Mathf.Rad2Deg, 0));
		}
	}
}
