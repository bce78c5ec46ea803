// Stand-in for Unity's player: the loaded scene, loading a level and the frame loop (Start, Update, due Invokes, OnGUI, then a pending LoadLevel or Quit), with Time, Input, GUI, Debug and Application. The start drives it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static bool loading;
		internal static int level;
		static Action<int> loader;

		// a new run: the loader builds a level's objects, level 0 first
		public static void Start(Action<int> levels) {
			scene.Clear();
			invokes.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Application.isPlaying = true;
			Application.quit = false;
			loader = levels;
			Load(0);
		}

		// every object is built and wired before any Awake or OnEnable runs
		static void Load(int index) {
			level = -1;
			foreach(GameObject go in scene.ToArray()) {
				if(!go.keep) Remove(go);
			}
			loading = true;
			loader(index);
			loading = false;
			foreach(GameObject go in scene.ToArray()) {
				if(!go.keep && go.transform.parent == null && go.activeSelf) Activate(go);
			}
		}

		public static void Frame(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach(MonoBehaviour b in Live()) {
				if(!b.started) {
					b.started = true;
					b.Call("Start", null);
				}
			}
			Send("Update");
			foreach(var i in invokes.ToArray()) {
				if(i.due <= Time.time) {
					invokes.Remove(i);
					if(scene.Contains(i.behaviour.gameObject)) i.behaviour.Call(i.method, null);
				}
			}
			Send("OnGUI");
			GUI.clicked = null;
			Input.pressed = null;
			if(level >= 0) Load(level);
			if(Application.quit) {
				Send("OnApplicationQuit");
				Application.isPlaying = false;
			}
		}

		static List<MonoBehaviour> Live() {
			return scene.SelectMany(go => go.components).OfType<MonoBehaviour>().Where(Live).ToList();
		}

		// enabled, on an active object of the scene, and not destroyed
		static bool Live(MonoBehaviour b) {
			return b.enabled && b.gameObject.activeInHierarchy && b.gameObject.components.Contains(b) && scene.Contains(b.gameObject);
		}

		public static void Send(string message, object value = null) {
			foreach(MonoBehaviour b in Live()) {
				if(Live(b)) b.Call(message, value);
			}
		}

		internal static void Activate(GameObject go) {
			foreach(Component c in go.components.ToArray()) Wake(c);
			foreach(GameObject child in scene.ToArray()) {
				if(child.transform.parent == go.transform && child.activeSelf) Activate(child);
			}
		}

		internal static void Wake(Component c) {
			if(!(c is MonoBehaviour b)) return;
			if(!b.awoken) {
				b.awoken = true;
				b.Call("Awake", null);
			}
			if(b.enabled) b.Call("OnEnable", null);
		}

		internal static void Remove(GameObject go) {
			scene.Remove(go);
			foreach(GameObject child in scene.ToArray()) {
				if(child.transform.parent == go.transform) Remove(child);
			}
		}
	}

	public static class Application {
		public static bool isPlaying = true;
		internal static bool quit;

		public static void Quit() {
			quit = true;
		}

		public static void LoadLevel(int index) {
			Engine.level = index;
		}
	}

	public static class Time {
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Input {
		/// <summary>
		/// A plain field here that nothing reads; in Unity, setting it turns multi-touch handling
		/// on or off.
		/// </summary>
		public static bool multiTouchEnabled;
		internal static KeyCode? pressed;

		public static bool GetKeyDown(KeyCode key) {
			return pressed == key;
		}
	}

	public static class GUI {
		internal static string clicked;

		/// <summary>
		/// The rectangle is ignored and the result is true only for the label a gui line named,
		/// unlike Unity, which reports a click inside the rectangle.
		/// </summary>
		public static bool Button(Rect position, string text) {
			return text == clicked;
		}
	}

	public static class Debug {
		/// <summary>
		/// Writes to standard output in this stub; Unity sends the message to its console and log.
		/// </summary>
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}
}
