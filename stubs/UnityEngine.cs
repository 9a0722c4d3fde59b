// Stand-in for the Unity engine: the members the game's scripts call, and the engine loop that
// the host and the tests drive (scenes, Awake/Start/FixedUpdate/Update/OnGUI, timed destroys,
// collisions, triggers, taps, keys). No collision detection: collisions come from the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	/// <summary>
	/// The engine loop. Objects live in creation order; a scene load destroys all but the kept ones.
	/// </summary>
	static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();
		internal static readonly List<string> gui = new List<string> ();
		internal static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int> ();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();
		internal static bool quit;
		internal static int active = -1;
		internal static int? pending;
		static float now;
		static readonly List<(GameObject obj, float at)> timed = new List<(GameObject, float)> ();
		static readonly SortedDictionary<int, (string name, Action build)> scenes = new SortedDictionary<int, (string, Action)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		internal static void AddScene (int index, string name, Action build)
		{
			scenes[index] = (name, build);
		}

		internal static string SceneName (int index)
		{
			return scenes[index].name;
		}

		internal static int IndexOf (string name)
		{
			return scenes.First (s => s.Value.name == name).Key;
		}

		/// <summary>
		/// Forgets every object, key, preference and scene load: a fresh start of the game.
		/// </summary>
		internal static void Reset ()
		{
			foreach (GameObject go in objects.ToArray ())
				Kill (go);
			prefs.Clear ();
			gui.Clear ();
			held.Clear ();
			down.Clear ();
			timed.Clear ();
			quit = false;
			pending = null;
			Time.timeScale = 1f;
		}

		internal static void Load (int index)
		{
			pending = null;
			foreach (GameObject go in objects.ToArray ())
				if (!go.Root ().kept)
					Kill (go);
			active = index;
			Console.WriteLine ("scene " + index + " " + scenes[index].name);
			int first = objects.Count;
			scenes[index].build ();
			foreach (GameObject go in objects.Skip (first).ToArray ())
				Awake (go);
		}

		internal static void Frame ()
		{
			now += Time.deltaTime;
			foreach (GameObject go in objects.ToArray ())
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour> ().ToArray ())
					if (!mb.started && mb.enabled && go.activeInHierarchy) {
						mb.started = true;
						Call (mb, "Start", null);
					}
			if (Time.timeScale != 0f) {
				Broadcast ("FixedUpdate");
				foreach (GameObject go in objects.ToArray ())
					foreach (Rigidbody2D body in go.components.OfType<Rigidbody2D> ())
						if (body.bodyType == RigidbodyType2D.Dynamic && go.activeInHierarchy)
							body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
			}
			Broadcast ("Update");
			gui.Clear ();
			Broadcast ("OnGUI");
			foreach (var t in timed.Where (t => t.at <= now).ToArray ()) {
				timed.Remove (t);
				Kill (t.obj);
			}
			foreach (KeyCode key in held.Keys.ToArray ())
				if (--held[key] <= 0)
					held.Remove (key);
			down.Clear ();
			if (pending.HasValue)
				Load (pending.Value);
		}

		internal static void Key (KeyCode key, int frames)
		{
			held[key] = frames;
			down.Add (key);
		}

		internal static void Hit (GameObject a, GameObject b)
		{
			Send (a, "OnCollisionEnter2D", new Collision2D { gameObject = b });
			Send (b, "OnCollisionEnter2D", new Collision2D { gameObject = a });
		}

		internal static void Enter (GameObject a, GameObject b)
		{
			Send (a, "OnTriggerEnter2D", b.GetComponent<Collider2D> ());
			Send (b, "OnTriggerEnter2D", a.GetComponent<Collider2D> ());
		}

		internal static void Destroy (GameObject go, float t)
		{
			if (go != null)
				timed.Add ((go, now + t));
		}

		internal static void Kill (GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray ())
				Kill (child.gameObject);
			go.transform.parent = null;
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			objects.Remove (go);
		}

		internal static void Awake (GameObject go)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour> ().ToArray ())
				if (!mb.awoken && !go.destroyed && go.activeInHierarchy) {
					mb.awoken = true;
					Call (mb, "Awake", null);
				}
			foreach (Transform child in go.transform.children.ToArray ())
				Awake (child.gameObject);
		}

		static void Broadcast (string message)
		{
			foreach (GameObject go in objects.ToArray ())
				Send (go, message, null);
		}

		/// <summary>
		/// Calls the message on each enabled behaviour of an active object, private methods
		/// included. An exception is logged and the loop goes on, as in the engine.
		/// </summary>
		internal static void Send (GameObject go, string message, object arg)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour> ().ToArray ())
				if (mb.enabled && go.activeInHierarchy && !go.destroyed)
					Call (mb, message, arg);
		}

		static void Call (MonoBehaviour mb, string message, object arg)
		{
			var key = (mb.GetType (), message);
			if (!methods.TryGetValue (key, out MethodInfo method))
				methods[key] = method = key.Item1.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try {
				method.Invoke (mb, method.GetParameters ().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}
	}

	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static bool operator == (Object a, Object b)
		{
			return Gone (a) ? Gone (b) : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return !Gone (o);
		}

		static bool Gone (Object o)
		{
			return o is null || o.destroyed;
		}

		public override bool Equals (object o)
		{
			return base.Equals (o);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// Copies the object with its children and components, names the copy "(Clone)", makes it
		/// active and runs Awake on it.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = source.Copy (null);
			copy.name = source.name + "(Clone)";
			// The copy is always activated here, unlike Unity, where the clone of an inactive
			// original stays inactive.
			copy.SetActive (true);
			copy.transform.position = position;
			Engine.Awake (copy);
			return original is GameObject ? copy as T : copy.components.First (c => c.GetType () == original.GetType ()) as T;
		}

		public static void Destroy (Object obj, float t = 0f)
		{
			// Only a GameObject is scheduled here; a component passed in is left in place, unlike
			// Unity, which removes it.
			Engine.Destroy (obj as GameObject, t);
		}

		public static void DestroyImmediate (Object obj)
		{
			Engine.Kill (obj as GameObject);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			(target as GameObject).kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			// This only flips the flag: activating an object here runs neither Awake nor OnEnable,
			// unlike Unity, which runs Awake the first time an object becomes active.
			active = value;
		}

		public static GameObject Find (string name)
		{
			// Only a whole name matches here, unlike Unity, which reads a name with slashes as a
			// path through the hierarchy.
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			// No tag needs to be defined here, and an unknown tag gives null, unlike Unity, which
			// throws for a tag that is not defined.
			return Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		internal GameObject Root ()
		{
			return transform.parent == null ? this : transform.parent.gameObject.Root ();
		}

		internal GameObject Copy (Transform parent)
		{
			GameObject copy = new GameObject (name) { tag = tag, active = active };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			foreach (Component c in components.Skip (1)) {
				Component clone = c.Clone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour mb)
					mb.awoken = mb.started = false;
				copy.components.Add (clone);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy (copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponents<T> ()
		{
			return gameObject.GetComponents<T> ();
		}

		internal Component Clone ()
		{
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;

		public Transform parent {
			get { return _parent; }
			set {
				if (_parent != null)
					_parent.children.Remove (this);
				_parent = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public Vector3 position {
			// Only the parent's position is added, ignoring the parent's rotation and scale,
			// unlike Unity.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		/// <summary>
		/// These are fixed world axes whatever the rotation, unlike Unity, where they turn with the
		/// object.
		/// </summary>
		public Vector3 forward {
			get { return new Vector3 (0f, 0f, 1f); }
		}

		public Vector3 up {
			get { return new Vector3 (0f, 1f, 0f); }
		}

		public Transform GetChild (int index)
		{
			return children[index];
		}
	}

	public class RectTransform : Component
	{
		public Vector2 anchoredPosition;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator * (Vector2 a, float d)
		{
			return new Vector2 (a.x * d, a.y * d);
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0f);
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float length = (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
			return length <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / length);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity {
			get { return new Quaternion (); }
		}

		public static Quaternion Euler (Vector3 euler)
		{
			// This returns the same default quaternion for any angles, unlike Unity, which builds
			// the rotation.
			return new Quaternion ();
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color red {
			get { return new Color { r = 1f, a = 1f }; }
		}
	}

	public struct Rect
	{
		public Rect (float x, float y, float width, float height)
		{
		}
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public struct RaycastHit
	{
	}

	public static class Mathf
	{
		public static int Abs (int value)
		{
			return Math.Abs (value);
		}

		public static float InverseLerp (float a, float b, float value)
		{
			return a == b ? 0f : Math.Clamp ((value - a) / (b - a), 0f, 1f);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public enum RigidbodyType2D { Dynamic, Kinematic, Static }

	public enum ForceMode2D { Force, Impulse }

	/// <summary>
	/// A dynamic body gets velocity from forces and moves by it after each FixedUpdate; no gravity
	/// and no contacts.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public float mass = 1f;
		public RigidbodyType2D bodyType;
		public bool freezeRotation;
		internal Vector2 velocity;

		public bool isKinematic {
			get { return bodyType == RigidbodyType2D.Kinematic; }
			set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
		}

		public void AddForce (Vector2 force, ForceMode2D mode)
		{
			if (bodyType == RigidbodyType2D.Dynamic)
				velocity += (Vector3)(force * ((mode == ForceMode2D.Impulse ? 1f : Time.deltaTime) / mass));
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal Vector2 size;

		public Bounds bounds {
			get { return new Bounds { size = size }; }
		}
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class Collision2D
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	public class WheelJoint2D : Behaviour
	{
	}

	public class SpriteRenderer : Behaviour
	{
		public Color color;
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// Playing does nothing here, unlike Unity, which starts emitting particles.
		/// </summary>
		public void Play ()
		{
		}
	}

	public class AudioSource : Behaviour
	{
		public bool mute;

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Pause ()
		{
			isPlaying = false;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main {
			get { return GameObject.FindWithTag ("MainCamera")?.GetComponent<Camera> (); }
		}
	}

	public class Font : Object
	{
	}

	/// <summary>
	/// Saved settings, kept in memory. A missing key reads 0, 0f or "".
	/// </summary>
	public static class PlayerPrefs
	{
		public static int GetInt (string key)
		{
			return Engine.prefs.TryGetValue (key, out object v) && v is int i ? i : 0;
		}

		public static void SetInt (string key, int value)
		{
			Engine.prefs[key] = value;
		}

		public static float GetFloat (string key)
		{
			return Engine.prefs.TryGetValue (key, out object v) && v is float f ? f : 0f;
		}

		public static void SetFloat (string key, float value)
		{
			Engine.prefs[key] = value;
		}

		public static string GetString (string key)
		{
			return Engine.prefs.TryGetValue (key, out object v) && v is string s ? s : "";
		}

		public static void SetString (string key, string value)
		{
			Engine.prefs[key] = value;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		/// <summary>
		/// Every frame here is a fixed 0.02 s scaled by timeScale, and FixedUpdate runs once per
		/// frame, unlike Unity, where deltaTime is the measured frame time and FixedUpdate can run
		/// several times or not at all in a frame.
		/// </summary>
		public static float deltaTime {
			get { return 0.02f * timeScale; }
		}
	}

	public enum KeyCode { Escape, LeftArrow, RightArrow }

	public static class Input
	{
		public static bool GetKey (KeyCode key)
		{
			return Engine.held.ContainsKey (key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.down.Contains (key);
		}
	}

	public static class Screen
	{
		public static int width {
			// The screen is a fixed 1280 by 720 here, unlike Unity, which reports the real screen.
			get { return 1280; }
		}

		public static int height {
			get { return 720; }
		}
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin
	{
		public Font font;
		public GUIStyle button = new GUIStyle ();
	}

	/// <summary>
	/// What is drawn in a frame's OnGUI is kept as text.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin = new GUISkin ();

		public static void Label (Rect position, string text)
		{
			Engine.gui.Add (text);
		}

		public static bool Button (Rect position, string text)
		{
			Engine.gui.Add (text);
			// This never reports a press, unlike Unity's button, which returns true on the frame
			// it is clicked.
			return false;
		}
	}

	public static class Application
	{
		public static string bundleIdentifier {
			// This is a fixed identifier, not the built app's identifier as in Unity.
			get { return "com.example.hilldriving"; }
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open URL " + url);
		}

		public static void Quit ()
		{
			// This prints and sets the flag that Host.Main and Host.Frames check, instead of
			// closing the player as Unity does.
			Console.WriteLine ("quit");
			Engine.quit = true;
		}
	}

	/// <summary>
	/// The engine's log goes to standard error.
	/// </summary>
	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public class AsyncOperation
	{
	}

	/// <summary>
	/// Score and achievement calls go to the active platform; with none, each reports failure.
	/// </summary>
	public static class Social
	{
		public static ISocialPlatform Active;

		public static ILocalUser localUser {
			get { return Active.localUser; }
		}

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			if (Active == null)
				callback (false);
			else
				Active.ReportScore (score, board, callback);
		}

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			if (Active == null)
				callback (false);
			else
				Active.ReportProgress (achievementID, progress, callback);
		}

		public static void ShowAchievementsUI ()
		{
			Active?.ShowAchievementsUI ();
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string userName { get; }
		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore (long score, string board, Action<bool> callback);
		void ReportProgress (string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI ();
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static void LoadScene (int sceneBuildIndex)
		{
			Engine.pending = sceneBuildIndex;
		}

		public static void LoadScene (string sceneName)
		{
			Engine.pending = Engine.IndexOf (sceneName);
		}

		public static AsyncOperation LoadSceneAsync (int sceneBuildIndex)
		{
			// This loads at the end of the frame just as LoadScene does, unlike Unity, which loads
			// in the background over later frames.
			LoadScene (sceneBuildIndex);
			return new AsyncOperation ();
		}

		public static Scene GetActiveScene ()
		{
			return new Scene { buildIndex = Engine.active };
		}
	}
}

namespace UnityEngine.UI
{
	// The scripts import this namespace and use nothing of it.
	static class Namespace
	{
	}
}

namespace UnityEngine.iOS
{
	// The scripts import this namespace and use nothing of it.
	static class Namespace
	{
	}
}
