// Stand-in for the Unity engine (not Unity's code): the player loop that steps the scene a frame at a time, time, input, screen and levels.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public static class PlayerLoop {
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wake;
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator body) {
			if (!body.MoveNext()) return;
			WaitForSeconds wait = body.Current as WaitForSeconds;
			routines.Add(new Routine { owner = owner, body = body, wake = Time.time + (wait == null ? 0 : wait.seconds) });
		}

		static List<MonoBehaviour> Scripts() {
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in objects) foreach (Component c in go.components) if (c is MonoBehaviour) scripts.Add((MonoBehaviour)c);
			return scripts;
		}

		static void Each(string message) {
			foreach (MonoBehaviour script in Scripts()) if (script != null && script.enabled && script.started) script.Call(message);
		}

		// One frame: Start for new scripts, FixedUpdate, the physics step, Update, coroutines,
		// OnRenderImage on cameras, then OnGUI for the layout and the repaint event.
		public static void Step(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour script in Scripts()) {
				if (script == null || !script.enabled || script.started) continue;
				script.started = true;
				script.Call("Start");
			}
			Each("FixedUpdate");
			Physics.Step(deltaTime);
			Each("Update");
			foreach (Routine r in routines.ToArray()) {
				if (r.wake > Time.time) continue;
				routines.Remove(r);
				if (r.owner != null) Resume(r.owner, r.body);
			}
			foreach (MonoBehaviour script in Scripts()) {
				if (script != null && script.enabled && script.camera != null) script.Call("OnRenderImage", new RenderTexture(), new RenderTexture());
			}
			GUI.drawn.Clear();
			foreach (EventType type in new[] { EventType.Layout, EventType.Repaint }) {
				Event.current = new Event { type = type };
				Each("OnGUI");
			}
		}

		// Empties the scene, as loading a level does.
		public static void Clear() {
			foreach (GameObject go in objects.ToArray()) Object.Destroy(go);
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The input device: the start and the tests set what it answers.
	public static class Input {
		static HashSet<string> keys = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(string name) { return keys.Contains(name); }

		public static float GetAxis(string axisName) {
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static void SetKey(string name, bool down) {
			if (down) keys.Add(name); else keys.Remove(name);
		}

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Application {
		public static string loadedLevelName = "";

		// The scenes are not in this project: the level's name is kept and the scene emptied.
		public static void LoadLevel(string name) {
			loadedLevelName = name;
			PlayerLoop.Clear();
		}
	}
}
