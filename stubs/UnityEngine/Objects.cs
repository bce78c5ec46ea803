// Stand-in for UnityEngine's objects and components: a scene of GameObjects whose behaviours get Unity's messages. It draws nothing, plays nothing and runs no physics.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static Object FindObjectOfType(Type type) {
			foreach(GameObject go in Engine.scene) {
				if(go.activeInHierarchy) {
					foreach(Component c in go.components) {
						if(type.IsInstanceOfType(c)) return c;
					}
				}
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object {
			return (T)FindObjectOfType(typeof(T));
		}

		/// <summary>
		/// Only a GameObject can be copied here, and without its children; Unity clones any Object,
		/// and a GameObject with its whole hierarchy.
		/// </summary>
		public static Object Instantiate(Object original) {
			GameObject from = (GameObject)original;
			GameObject clone = new GameObject(from.name + "(Clone)");
			clone.tag = from.tag;
			clone.layer = from.layer;
			clone.transform.position = from.transform.position;
			clone.transform.localScale = from.transform.localScale;
			clone.transform.rotation = from.transform.rotation;
			clone.activeSelf = from.activeSelf;
			foreach(Component c in from.components) clone.Add(c.Copy());
			return clone;
		}

		/// <summary>
		/// Takes effect at once and sends no OnDisable or OnDestroy; Unity delays the destroy until
		/// after the current update loop and sends both.
		/// </summary>
		public static void Destroy(Object obj) {
			if(obj is Component c) c.gameObject.components.Remove(c);
			else Engine.Remove((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).keep = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		public bool activeSelf = true;
		internal bool keep;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public static GameObject Find(string name) {
			return Engine.scene.Find(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>
		/// Going inactive sends no OnDisable here, unlike Unity, which sends it.
		/// </summary>
		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if(!was && activeInHierarchy && !Engine.loading) Engine.Activate(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			Add(c);
			return c;
		}

		internal void Add(Component c) {
			c.gameObject = this;
			components.Add(c);
			if(activeInHierarchy && !Engine.loading) Engine.Wake(c);
		}

		public T GetComponent<T>() where T : Component {
			foreach(Component c in components) {
				if(c is T found) return found;
			}
			return null;
		}

		// calls the method of that name on every component of an active object; a parameterless one also takes a message that carries a value
		public void SendMessage(string method, object value = null) {
			// A method that no component has is ignored here; Unity's default options require a
			// receiver and log an error.
			if(!activeInHierarchy) return;
			foreach(Component c in components.ToArray()) c.Call(method, value);
		}
	}

	public class Transform {
		public GameObject gameObject;
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		public Transform parent;

		public void Translate(Vector3 translation) {
			position = position + translation;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string method) {
			gameObject.SendMessage(method);
		}

		internal Component Copy() {
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}

		internal void Call(string method, object value) {
			foreach(MethodInfo m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				int count = m.GetParameters().Length;
				if(m.Name == method && count < 2) {
					m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, count == 0 ? null : new[] { value }, null);
					return;
				}
			}
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			Engine.invokes.Add((this, methodName, Time.time + time));
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour {
	}

	public class BoxCollider2D : Collider2D {
	}

	public class PolygonCollider2D : Collider2D {
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class Renderer : Component {
		public Color color;
	}

	public class Texture2D : Object {
	}
}
