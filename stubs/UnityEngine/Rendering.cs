// Stand-in for the Unity engine (not Unity's code): cameras, lights, sound, materials and the GUI, which keep what is set on them and render nothing.
using System.Collections.Generic;

namespace UnityEngine {

	// Placeholders for art and sound: a name and nothing more.
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class RenderTexture : Texture { }
	public class Font : Object { }
	public class AudioClip : Object {
		public float length = 1;
	}
	public class Shader : Object { }

	// A unit mesh, scaled by its transform.
	public class Renderer : Component {
		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }
	}

	public enum DepthTextureMode { None, Depth, DepthNormals }

	public class Camera : Behaviour {
		public DepthTextureMode depthTextureMode;

		public static Camera mainCamera {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.camera;
			}
		}
	}

	public class Light : Behaviour {
		public float intensity = 1;
	}

	public class ParticleSystem : Component {
		public bool enableEmission = true;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public List<AudioClip> played = new List<AudioClip>();
		List<(AudioClip clip, float start)> oneShots = new List<(AudioClip, float)>();
		float clipStart = float.NaN;	// NaN while the clip is stopped

		// One-shots sound for their length; the clip too, or while loop is set.
		public List<AudioClip> playing {
			get {
				List<AudioClip> now = new List<AudioClip>();
				if (!float.IsNaN(clipStart) && (loop || Time.time < clipStart + clip.length)) now.Add(clip);
				foreach ((AudioClip c, float start) in oneShots) if (Time.time < start + c.length) now.Add(c);
				return now;
			}
		}

		// A disabled source plays nothing.
		public void Play() {
			if (!enabled) return;
			clipStart = Time.time;
			played.Add(clip);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale) {
			if (!enabled) return;
			oneShots.Add((clip, Time.time));
			played.Add(clip);
		}

		// Stops the clip and the one-shots.
		public void Stop() {
			clipStart = float.NaN;
			oneShots.Clear();
		}
	}

	public class Material : Object {
		public Shader shader;
		Dictionary<string, object> values = new Dictionary<string, object>();

		public Material(Shader shader) { this.shader = shader; }

		public void SetTexture(string propertyName, Texture value) { values[propertyName] = value; }
		public void SetVector(string propertyName, Vector3 value) { values[propertyName] = value; }
		public void SetFloat(string propertyName, float value) { values[propertyName] = value; }
		public void SetColor(string propertyName, Color value) { values[propertyName] = value; }
		public Vector3 GetVector(string propertyName) { return (Vector3)values[propertyName]; }
		public float GetFloat(string propertyName) { return (float)values[propertyName]; }
		public Color GetColor(string propertyName) { return (Color)values[propertyName]; }
	}

	public static class Graphics {
		// Nothing is rendered here.
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat) { }
	}

	public class GUIContent {
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public class GUIStyle {
		public int fontSize = 12;

		// One line of text: half the font size a letter, one and a half high, empty or not.
		public Vector2 CalcSize(GUIContent content) {
			return new Vector2(content.text.Length * fontSize / 2f, fontSize * 1.5f);
		}
	}

	public enum EventType { Layout, Repaint }

	public class Event {
		public static Event current;
		public EventType type;
	}

	// Keeps what each OnGUI pass drew, so that it can be printed and checked.
	public static class GUI {
		public struct Drawn {
			public Rect rect;
			public Texture image;
			public string text;
			public Color color;

			public override string ToString() { return (image == null ? "'" + text + "'" : image.name) + " " + rect; }
		}

		public static List<Drawn> drawn = new List<Drawn>();
		public static Color color = Color.white;

		// Only the repaint event draws.
		public static void DrawTexture(Rect position, Texture image) {
			if (Event.current.type != EventType.Repaint) return;
			drawn.Add(new Drawn { rect = position, image = image, color = color });
		}

		public static void Label(Rect position, GUIContent content, GUIStyle style) {
			if (Event.current.type != EventType.Repaint) return;
			drawn.Add(new Drawn { rect = position, text = content.text, color = color });
		}
	}
}
