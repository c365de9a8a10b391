// Stand-in of the Unity 4 engine: objects, components, transforms, and the static engine services.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = string.Empty;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static implicit operator bool (Object o) { return Alive (o); }
		// A destroyed object equals null, as in Unity.
		public static bool operator == (Object a, Object b) { return Alive (a) && Alive (b) ? ReferenceEquals (a, b) : Alive (a) == Alive (b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return this == o as Object; }
		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object obj)
		{
			if (obj) Engine.doomed.Add (obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keep = true;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = Copy (source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object o in map.Values.ToList ())
				if (o is Component) Relink ((Component)o, map);
			if (copy.activeInHierarchy) copy.Awaken ();
			return map [original];
		}

		static GameObject Copy (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject (source.name);
			go.tag = source.tag;
			go.activeSelf = source.activeSelf;
			map [source] = go;
			map [source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components.Skip (1)) {
				Component clone = (Component)c.MemberwiseClone ();
				clone.gameObject = go;
				clone.started = clone.awoken = false;
				clone.Copied ();
				go.components.Add (clone);
				map [c] = clone;
			}
			foreach (Transform child in source.transform.children)
				Copy (child.gameObject, go.transform, map);
			return go;
		}

		// References inside the copy point at the copy.
		static void Relink (Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType (); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue (c);
					if (v is Object && map.ContainsKey ((Object)v)) f.SetValue (c, map [(Object)v]);
				}
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool keep;
		public bool activeSelf { get; internal set; } = true;
		internal List<Component> components = new List<Component> ();

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name)
		{
			this.name = name;
			components.Add (new Transform { gameObject = this });
			Engine.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only Awake is run on activation; unlike Unity, OnEnable and OnDisable are never called,
		/// neither here nor when enabled changes.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
			if (activeInHierarchy) Awaken ();
		}

		internal void Awaken ()
		{
			foreach (Component c in components.ToList ())
				if (c is MonoBehaviour && !c.awoken) {
					c.awoken = true;
					Engine.Call (c, "Awake", null);
				}
			foreach (Transform child in transform.children.ToList ())
				if (child.gameObject.activeSelf) child.gameObject.Awaken ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (activeInHierarchy) Awaken ();
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public T GetComponentInChildren<T> () where T : Component { return GetComponentsInChildren<T> ().FirstOrDefault (); }
		public T[] GetComponentsInChildren<T> () where T : Component
		{
			List<T> found = components.OfType<T> ().ToList ();
			foreach (Transform child in transform.children)
				if (child.gameObject.activeInHierarchy) found.AddRange (child.gameObject.GetComponentsInChildren<T> ());
			return found.ToArray ();
		}

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Light light { get { return GetComponent<Light> (); } }
		public NetworkView networkView { get { return GetComponent<NetworkView> (); } }

		/// <summary>
		/// A message that no script answers is ignored here, where Unity by default logs an error
		/// that it has no receiver.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component c in components.ToList ())
				if (c is MonoBehaviour) Engine.Call (c, methodName, value);
		}

		public static GameObject Find (string name)
		{
			// Matches the name alone; Unity's GameObject.Find also takes a slash-separated path
			// through the hierarchy.
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws.
			return Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started, awoken;
		internal virtual void Copied () { }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public bool CompareTag (string tag) { return gameObject.tag == tag; }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () where T : Component { return gameObject.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () where T : Component { return gameObject.GetComponentsInChildren<T> (); }

		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Light light { get { return gameObject.light; } }
		public NetworkView networkView { get { return gameObject.networkView; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message) { Debug.Log (message); }
	}

	public sealed class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return parent == null ? this : parent.root; } }
		public int childCount { get { return children.Count; } }
		/// <summary>
		/// Looks among direct children only, by exact name; Unity's Transform.Find also follows a
		/// slash-separated path.
		/// </summary>
		public Transform Find (string name) { return children.FirstOrDefault (c => c.gameObject.name == name); }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }
		public void Translate (Vector3 translation) { position += rotation * translation; }
	}

	public static class Time
	{
		/// <summary>
		/// Time moves 0.02 s per frame, a fixed step, where Unity's deltaTime is the measured
		/// length of the last frame.
		/// </summary>
		public static float time, deltaTime = 0.02f, fixedDeltaTime = 0.02f;
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.Write (message + string.Empty); }
		public static void LogWarning (object message) { Engine.Write (message + string.Empty); }
		/// <summary>
		/// All three write the same plain line and the log keeps no level, unlike Unity's separate
		/// warning and error entries.
		/// </summary>
		public static void LogError (object message) { Engine.Write (message + string.Empty); }
	}

	public static class Random
	{
		internal static System.Random generator = new System.Random ();
		/// <summary>The upper bound is excluded.</summary>
		public static int Range (int min, int max) { return max <= min ? min : generator.Next (min, max); }
	}

	public class Screen
	{
		public static int width = 1280, height = 720;
		public static bool lockCursor;
		public static void SetResolution (int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName = string.Empty;

		/// <summary>
		/// Only destroys the current objects, at this frame's end; unlike Unity, no objects of the
		/// named level are loaded.
		/// </summary>
		public static void LoadLevel (int index) { loadedLevel = index; Unload (); }
		public static void LoadLevel (string name) { loadedLevelName = name; Unload (); }

		// Every object not marked DontDestroyOnLoad goes with the old level.
		static void Unload ()
		{
			foreach (GameObject go in Engine.objects)
				if (!go.transform.root.gameObject.keep) Object.Destroy (go);
		}

		public static void Quit () { Engine.quit = true; }
	}

	/// <summary>
	/// The host's side of the stand-in: what a scene holds, the frame loop, and what a frame drew,
	/// played and logged.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Object> doomed = new List<Object> ();
		public static List<Drawn> Drawn = new List<Drawn> ();
		public static List<string> Heard = new List<string> ();
		public static List<string> Logged = new List<string> ();
		public static bool quit;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		/// <summary>A fresh, empty scene.</summary>
		public static void Reset ()
		{
			objects.Clear ();
			doomed.Clear ();
			Drawn.Clear ();
			Heard.Clear ();
			Logged.Clear ();
			quit = false;
			Time.time = 0;
			Time.deltaTime = Time.fixedDeltaTime = 0.02f;
			Screen.width = 1280;
			Screen.height = 720;
			Screen.lockCursor = false;
			Application.loadedLevel = 0;
			Application.loadedLevelName = string.Empty;
			Input.Reset ();
			GUI.Reset ();
			Physics.touching.Clear ();
			Network.Reset ();
		}

		/// <summary>Keeps an object out of the scene: not found, not run, but copied by Instantiate.</summary>
		public static void Prefab (GameObject go)
		{
			objects.Remove (go);
			foreach (Transform child in go.transform.children) Prefab (child.gameObject);
		}

		internal static void Write (string line)
		{
			Console.WriteLine (line);
			Logged.Add (line);
		}

		/// <summary>One frame: Start, FixedUpdate and the physics step, Update, the agents' walk, LateUpdate, OnGUI, then the frame's destroys.</summary>
		public static void Step ()
		{
			Time.time += Time.deltaTime;
			float frame = Time.deltaTime;
			Time.deltaTime = Time.fixedDeltaTime;
			Run (null);
			// FixedUpdate runs exactly once per frame here, where Unity runs it as many times as
			// fixed steps fit in the elapsed time, possibly none.
			Run ("FixedUpdate");
			Physics.Simulate ();
			Time.deltaTime = frame;
			Run ("Update");
			NavMeshAgent.Walk ();
			Run ("LateUpdate");
			Drawn.Clear ();
			// OnGUI is called once a frame here; Unity calls it several times, once per GUI event
			// such as layout and repaint.
			Run ("OnGUI");
			foreach (Object o in doomed.ToList ()) Remove (o);
			doomed.Clear ();
			Input.EndFrame ();
		}

		public static void Steps (int count)
		{
			for (int i = 0; i < count; i++) Step ();
		}

		/// <summary>Lets every script draw its editor gizmos into Drawn.</summary>
		public static void DrawGizmos ()
		{
			Drawn.Clear ();
			foreach (GameObject go in objects.ToList ())
				go.SendMessage ("OnDrawGizmos");
		}

		// With no message, only the scripts that have not started yet are started.
		static void Run (string message)
		{
			foreach (GameObject go in objects.ToList ())
				foreach (Component c in go.components.ToList ()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || !b.enabled || !go.activeInHierarchy) continue;
					if (!b.started) {
						b.started = true;
						Call (b, "Start", null);
					}
					if (message == "OnGUI") GUI.skin = GUI.defaultSkin;
					if (message != null && b.enabled && go.activeInHierarchy) Call (b, message, null);
				}
		}

		/// <summary>Sends a message to every script of every active object.</summary>
		public static void Broadcast (string message, object value = null)
		{
			foreach (GameObject go in objects.ToList ())
				if (go.activeInHierarchy) go.SendMessage (message, value);
		}

		/// <summary>
		/// No OnDestroy or OnDisable is called on the removed scripts, unlike Unity.
		/// </summary>
		static void Remove (Object o)
		{
			o.destroyed = true;
			GameObject go = o as GameObject;
			if (ReferenceEquals (go, null)) {
				Component c = (Component)o;
				c.gameObject.components.Remove (c);
				return;
			}
			foreach (Transform child in go.transform.children.ToList ()) Remove (child.gameObject);
			foreach (Component c in go.components) c.destroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove (go.transform);
			objects.Remove (go);
		}

		/// <summary>Calls a script's method by name, private or public, with its parameter or without; an exception is logged and the frame goes on.</summary>
		internal static void Call (Component c, string name, object value)
		{
			string key = c.GetType ().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (Type t = c.GetType (); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length <= 1);
				methods [key] = m;
			}
			if (m == null) return;
			try {
				m.Invoke (c, m.GetParameters ().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				Exception inner = e.InnerException;
				Write (inner.GetType ().Name + ": " + inner.Message + "\n" + inner.StackTrace.Split ('\n') [0].Trim ());
			}
		}
	}
}
