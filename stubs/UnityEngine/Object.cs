// Stand-in for the Unity engine (not Unity's code): objects, components, the scene hierarchy and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Alive(a) && Alive(b) ? ReferenceEquals(a, b) : Alive(a) == Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// Clones a GameObject with copies of its components.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.layer = source.layer;
			clone.transform.localScale = source.transform.localScale;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			// Shallow copies of the root's components only: child objects are not cloned here,
			// unlike Unity, which copies the whole hierarchy.
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				if (copy is MonoBehaviour) ((MonoBehaviour)copy).started = false;
				clone.components.Add(copy);
			}
			return clone;
		}

		/// <summary>
		/// Takes effect at once here, removing the component or object immediately; Unity delays
		/// destruction to the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj == null) return;
			obj.destroyed = true;
			if (obj is Component component) {
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject go = (GameObject)obj;
			foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
			foreach (Component c in go.components) c.destroyed = true;
			go.transform.parent = null;
			PlayerLoop.objects.Remove(go);
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name) {
			this.name = name;
			PlayerLoop.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (GetComponent(r.type) == null) AddComponent(r.type);
			}
			Component c = (Component)Activator.CreateInstance(type);
			c.name = name;
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> found = new List<T>();
			foreach (Component c in components) if (c is T) found.Add((T)c);
			foreach (Transform child in transform.children) found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component {
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		// A path such as "/Parent/Child"; a leading slash asks for a root object.
		public static GameObject Find(string path) {
			string[] names = path.Trim('/').Split('/');
			foreach (GameObject go in PlayerLoop.objects) {
				if (go.name != names[0] || (path.StartsWith("/") && go.transform.parent != null)) continue;
				Transform t = go.transform;
				for (int i = 1; i < names.Length && t != null; i++) t = t.FindChild(names[i]);
				if (t != null) return t.gameObject;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			// Any unmatched tag gives null here; Unity throws when the tag is not defined in the
			// project.
			foreach (GameObject go in PlayerLoop.objects) if (go.tag == tag) return go;
			return null;
		}

		// Calls the method of that name on each script of this object, as Unity's messages do.
		public void SendMessage(string methodName, object value) {
			// With no matching method nothing happens here, while Unity's default SendMessage logs
			// an error for a missing receiver.
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour && c != null) ((MonoBehaviour)c).Call(methodName, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Camera camera { get { return gameObject.camera; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// Message methods are found by name, public or private; extra arguments are left out.
		internal object Call(string methodName, params object[] args) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			Array.Resize(ref args, m.GetParameters().Length);
			try {
				return m.Invoke(this, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return null;
			}
		}

		// Runs the coroutine to its first yield; the player loop resumes it.
		public void StartCoroutine(string methodName, object value = null) {
			IEnumerator routine = Call(methodName, value) as IEnumerator;
			if (routine != null) PlayerLoop.Resume(this, routine);
		}

		public static void print(object message) {
			Console.WriteLine(message);
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		public Vector3 localScale = Vector3.one;

		public Vector3 position {
			// Adds the parent's position only, ignoring its rotation and scale, which Unity
			// applies.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation {
			get { return new Quaternion { eulerAngles = eulerAngles }; }
			set { eulerAngles = value.eulerAngles; }
		}

		// Unity's rotation order: the roll (z) does not turn the forward axis.
		public Vector3 forward {
			get {
				double x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180;
				return new Vector3((float)(Math.Sin(y) * Math.Cos(x)), (float)-Math.Sin(x), (float)(Math.Cos(y) * Math.Cos(x)));
			}
		}

		// Setting the parent keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Transform FindChild(string name) {
			foreach (Transform child in children) if (child.gameObject.name == name) return child;
			return null;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		internal Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}
}
