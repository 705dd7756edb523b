// Stand-in for the Unity engine: a plain, headless version of the parts of UnityEngine that the
// game's scripts, the other stand-ins, the example and the tests call. Nothing is drawn. The host
// (the example or a test) builds the objects of a scene, sets Input and calls Engine.Frame().
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		//	a destroyed object compares equal to null
		public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		//	takes effect at the end of the frame, children included
		public static void Destroy(Object obj) { Engine.doomed.Add((GameObject)obj); }
		//	the only originals are Resources.Load's blank placeholders: a copy is a new blank object
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			return copy;
		}
		/// <summary>
		/// Unity also accepts a component and keeps its GameObject; here the cast takes only a
		/// GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
		public static T[] FindObjectsOfType<T>() where T : Object {
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool kept, activeSelf = true;

		public GameObject(string name = "GameObject") {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}
		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Notify(value);
		}
		//	OnEnable or OnDisable to the scripts of this object and its active children
		internal void Notify(bool enable) {
			foreach (MonoBehaviour s in components.OfType<MonoBehaviour>().ToList()) {
				if (enable) Engine.Enable(s); else if (s.enabled) Engine.Call(s, "OnDisable");
			}
			foreach (Transform child in transform.children.ToList()) {
				if (child.gameObject.activeSelf) child.gameObject.Notify(enable);
			}
		}
		//	a RectTransform replaces the object's Transform
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			if (c is Transform t) transform = t; else components.Add(c);
			if (c is MonoBehaviour s && activeInHierarchy) Engine.Enable(s);
			return c;
		}
		/// <summary>
		/// The Transform is not held in components, so asking for it gives null here, unlike Unity,
		/// which returns the object's Transform.
		/// </summary>
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		/// <summary>
		/// A name that no script has is silently ignored here; Unity by default logs an error for a
		/// message with no receiver.
		/// </summary>
		public void SendMessage(string methodName) {
			foreach (MonoBehaviour s in components.OfType<MonoBehaviour>().ToList()) Engine.Call(s, methodName);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.invokes.Add(new Engine.Invocation { script = this, method = methodName, at = Time.time + time, rate = repeatRate });
		}
		public static void print(object message) { Debug.Log(message); }
	}

	//	world position is the parent's plus the local one; angles add up the same way
	public class Transform : Component {
		public Vector3 localPosition, localEulerAngles, localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}
		public Vector3 position {
			// The parent's rotation and scale play no part here, unlike Unity.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Vector3 eulerAngles {
			get { return parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
		}
		/// <summary>
		/// Only the z angle is used, so these hold for turns in the plane alone, unlike Unity,
		/// which uses the full rotation.
		/// </summary>
		public Vector3 up { get { double a = eulerAngles.z * Math.PI / 180; return new Vector3((float)-Math.Sin(a), (float)Math.Cos(a), 0); } }
		public Vector3 right { get { double a = eulerAngles.z * Math.PI / 180; return new Vector3((float)Math.Cos(a), (float)Math.Sin(a), 0); } }
		public Transform GetChild(int index) { return children[index]; }
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}

	//	position is the transform's x and y
	public class Rigidbody2D : Component {
		/// <summary>
		/// No gravity acts here, so a body stays still unless its velocity is set, whereas Unity's
		/// Rigidbody2D falls by default.
		/// </summary>
		public Vector2 velocity;
		public bool isKinematic;
		public Vector2 position {
			get { return transform.position; }
			set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	//	an axis-aligned box centred on its transform
	public class BoxCollider2D : Collider2D {
		public Vector2 size = Vector2.one;
	}

	public class Collision2D {
		public GameObject gameObject;
		public Rigidbody2D rigidbody;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Renderer : Component {
		public string sortingLayerName = "Default";
	}

	public class ParticleSystem : Component {
		public float startLifetime;
	}

	//	a plain fixed scale: 100 pixels to a unit
	public class Camera : Behaviour {
		public static Camera main = new Camera();
		public float nearClipPlane = 0.3f;
		public Vector3 ScreenToWorldPoint(Vector3 position) { return new Vector3(position.x / 100, position.y / 100, position.z); }
	}

	public enum KeyCode { None, UpArrow, DownArrow, LeftArrow, RightArrow }

	//	set by the host for one frame
	public static class Input {
		public static KeyCode keyDown;
		public static bool mouseHeld;
		public static Vector3 mousePosition;
		internal static bool mouseHeldBefore;
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return GetMouseButton(button) && !mouseHeldBefore; }
	}

	public static class Time {
		public static float deltaTime = 0.02f;
		public static float time;
	}

	public static class Application {
		public static string loadedLevelName;
		//	destroys every object not kept by DontDestroyOnLoad; the host builds the level's objects
		public static void LoadLevel(string name) {
			foreach (GameObject g in Engine.objects.ToList()) {
				Transform root = g.transform;
				while (root.parent != null) root = root.parent;
				if (!root.gameObject.kept) Engine.Kill(g);
			}
			loadedLevelName = name;
			Debug.Log("Loaded level " + name);
		}
		public static void LoadLevel(int index) { LoadLevel(index.ToString()); }
	}

	public static class Resources {
		//	the art is not in the repository: a blank placeholder outside the scene
		public static Object Load(string path) {
			GameObject placeholder = new GameObject(path);
			Engine.objects.Remove(placeholder);
			return placeholder;
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class GUI {
		public static void Label(Rect position, string text) { Console.WriteLine(text); }
		public static bool Button(Rect position, string text) {
			return Input.GetMouseButtonDown(0) && position.Contains(Input.mousePosition);
		}
	}

	//	the host's part: runs one frame of 0.02 s
	public static class Engine {
		internal class Invocation {
			public MonoBehaviour script;
			public string method;
			public float at, rate;
		}
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// FixedUpdate and LateUpdate are never called, and physics runs after Update, unlike
		/// Unity, which steps physics before Update.
		/// </summary>
		public static void Frame() {
			Time.time += Time.deltaTime;
			EachScript(s => !s.started, s => { s.started = true; Call(s, "Start"); });
			EachScript(s => s.started, s => Call(s, "Update"));
			foreach (Invocation i in invokes.ToList()) {
				if (i.script == null) invokes.Remove(i);
				if (i.script == null || i.at > Time.time + 0.001f) continue;
				if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
				Call(i.script, i.method);
			}
			Physics();
			EachScript(s => true, s => Call(s, "OnGUI"));
			Input.keyDown = KeyCode.None;
			Input.mouseHeldBefore = Input.mouseHeld;
			foreach (GameObject g in doomed.ToList()) Kill(g);
			doomed.Clear();
		}

		//	enabled scripts of active objects, as they stand when each one's turn comes
		static void EachScript(Func<MonoBehaviour, bool> which, Action<MonoBehaviour> act) {
			foreach (MonoBehaviour s in objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()) {
				if (s.enabled && s.gameObject.activeInHierarchy && which(s)) act(s);
			}
		}

		internal static void Enable(MonoBehaviour s) {
			if (!s.awoken) { s.awoken = true; Call(s, "Awake"); }
			if (s.enabled) Call(s, "OnEnable");
		}

		internal static void Kill(GameObject g) {
			if (g.destroyed) return;
			if (g.activeInHierarchy) g.Notify(false);
			g.destroyed = g.transform.destroyed = true;
			foreach (Transform child in g.transform.children.ToList()) Kill(child.gameObject);
			g.components.ForEach(c => c.destroyed = true);
			objects.Remove(g);
		}

		//	a message is found by name on the script's class or a base class, private ones too
		internal static void Call(MonoBehaviour s, string name, object argument = null) {
			if (!messages.TryGetValue((s.GetType(), name), out MethodInfo m)) {
				for (Type t = s.GetType(); m == null && t != null; t = t.BaseType) {
					m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				}
				messages[(s.GetType(), name)] = m;
			}
			try {
				m?.Invoke(s, m.GetParameters().Length == 0 ? null : new[] { argument });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		static void Send(GameObject g, string name, object argument) {
			if (!g.activeInHierarchy) return;
			foreach (MonoBehaviour s in g.components.OfType<MonoBehaviour>().ToList()) Call(s, name, argument);
		}

		//	bodies move by velocity, then the touching pairs of colliders are told
		static void Physics() {
			foreach (GameObject g in objects.ToList()) {
				Rigidbody2D body = g.GetComponent<Rigidbody2D>();
				// Bodies pass through solid colliders: an overlap only raises messages, with none
				// of the push back that Unity's physics gives.
				if (body != null && g.activeInHierarchy) body.position += body.velocity * Time.deltaTime;
			}
			List<Collider2D> colliders = objects.SelectMany(g => g.components.OfType<Collider2D>()).ToList();
			var touching = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (!Touch(a, b)) continue;
					touching.Add((a, b));
					Tell(a, b, contacts.Contains((a, b)) ? "Stay" : "Enter");
				}
			}
			foreach ((Collider2D a, Collider2D b) in contacts) {
				if (!touching.Contains((a, b))) Tell(a, b, "Exit");
			}
			contacts = touching;
		}

		static bool Touch(Collider2D a, Collider2D b) {
			if (a.gameObject == b.gameObject || !a.enabled || !b.enabled) return false;
			if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) return false;
			if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) return false;
			Vector2 sa = ((BoxCollider2D)a).size, sb = ((BoxCollider2D)b).size;
			Vector3 pa = a.transform.position, pb = b.transform.position;
			//	cells side by side do not overlap
			return Math.Abs(pa.x - pb.x) < (sa.x + sb.x) / 2 - 0.001f && Math.Abs(pa.y - pb.y) < (sa.y + sb.y) / 2 - 0.001f;
		}

		static void Tell(Collider2D a, Collider2D b, string phase) {
			if (a.isTrigger || b.isTrigger) {
				Send(a.gameObject, "OnTrigger" + phase + "2D", b);
				Send(b.gameObject, "OnTrigger" + phase + "2D", a);
			} else if (phase != "Stay") {
				Send(a.gameObject, "OnCollision" + phase + "2D", new Collision2D { gameObject = b.gameObject, rigidbody = b.GetComponent<Rigidbody2D>() });
				Send(b.gameObject, "OnCollision" + phase + "2D", new Collision2D { gameObject = a.gameObject, rigidbody = a.GetComponent<Rigidbody2D>() });
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		public Color color;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>
		/// The scene changes at once here; in Unity the load completes on the next frame.
		/// </summary>
		public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
	}
}
