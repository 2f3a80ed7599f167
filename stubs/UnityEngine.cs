// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts and the example host call.
// Engine is its player loop: 30 frames a second of game time, lifecycle messages called by name, scene loads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal virtual bool Dead => destroyed;
		static bool IsNull (Object o) => ReferenceEquals (o, null) || o.Dead;
		public static bool operator == (Object a, Object b) => IsNull (a) ? IsNull (b) : !IsNull (b) && ReferenceEquals (a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => !IsNull (o);
		public override bool Equals (object o) => base.Equals (o);
		public override int GetHashCode () => base.GetHashCode ();

		/// <summary>
		/// Only GameObjects can be passed here: a component throws InvalidCastException, where
		/// Unity would remove just that component.
		/// </summary>
		public static void Destroy (Object obj, float t = 0) => ((GameObject)obj).dieAt = Math.Min (((GameObject)obj).dieAt, Time.time + t);
		public static void DestroyObject (Object obj) => Destroy (obj);
		public static void DontDestroyOnLoad (Object obj) => ((GameObject)obj).keep = true;
		/// <summary>
		/// Copies only the object's own components, each a shallow MemberwiseClone, and leaves the
		/// copy without a parent. Unity also clones the children and points references inside the
		/// copy at the cloned objects.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var o = (GameObject)original;
			var g = new GameObject (o.name + "(Clone)") { tag = o.tag, activeSelf = o.activeSelf };
			g.transform.localPosition = position;
			g.transform.localRotation = rotation;
			foreach (var c in o.components.Where (c => !(c is Transform))) {
				var k = (Component)c.Copy ();
				k.gameObject = g;
				k.awoken = k.started = false;
				g.components.Add (k);
			}
			return g;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		public readonly List<Component> components = new List<Component> ();
		internal bool keep;
		internal float dieAt = float.MaxValue;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}
		/// <summary>
		/// Awake waits for the next Engine.Frame and RequireComponent adds nothing, whereas Unity
		/// runs Awake during AddComponent on an active object and adds the required components.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		/// <summary>
		/// Only sets the flag; Unity also sends OnEnable or OnDisable to the behaviours.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;
		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		public static GameObject FindGameObjectWithTag (string tag) => Engine.scene.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;
		internal override bool Dead => gameObject.destroyed;
		internal object Copy () => MemberwiseClone ();
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 position {
			get => parent is null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent is null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position);
		}
		public Quaternion rotation {
			get => parent is null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent is null ? value : Quaternion.Inverse (parent.rotation) * value;
		}
		public Vector3 eulerAngles => rotation.eulerAngles;
		public void Translate (Vector3 v) => position += rotation * v;
		public void Rotate (Vector3 e) => localRotation = localRotation * Quaternion.Euler (e.x, e.y, e.z);
		public void Rotate (float x, float y, float z) => Rotate (new Vector3 (x, y, z));
		public void LookAt (Transform target)
		{
			var d = target.position - position;
			rotation = Quaternion.Euler (-MathF.Atan2 (d.y, MathF.Sqrt (d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, MathF.Atan2 (d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 left => new Vector3 (-1, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 back => new Vector3 (0, 0, -1);
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;
		public static Vector3 operator / (Vector3 a, float d) => a * (1 / d);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			var m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d / m * maxDistanceDelta;
		}
		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:0.000}, {1:0.000})", x, y);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion (0, 0, 0, 1);
		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var u = new Vector3 (q.x, q.y, q.z);
			var t = Cross (u, v) * 2;
			return v + t * q.w + Cross (u, t);
		}
		static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);
		static Quaternion Axis (float deg, float ax, float ay, float az)
		{
			float h = deg * Mathf.Deg2Rad / 2, s = MathF.Sin (h);
			return new Quaternion (ax * s, ay * s, az * s, MathF.Cos (h));
		}
		// Unity's order: z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) => Axis (y, 0, 1, 0) * Axis (x, 1, 0, 0) * Axis (z, 0, 0, 1);
		public Vector3 eulerAngles {
			get {
				float m02 = 2 * (x * z + w * y), m12 = 2 * (y * z - w * x), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				return new Vector3 (Deg (MathF.Asin (Math.Clamp (-m12, -1, 1))), Deg (MathF.Atan2 (m02, m22)), Deg (MathF.Atan2 (m10, m11)));
			}
		}
		static float Deg (float rad) => Mathf.Repeat (rad * Mathf.Rad2Deg, 360);
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
		public static float Clamp01 (float t) => Math.Clamp (t, 0, 1);
		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp01 (t);
		public static float Repeat (float t, float length) => Math.Clamp (t - MathF.Floor (t / length) * length, 0, length);
		public static float PingPong (float t, float length) => length - MathF.Abs (Repeat (t, length * 2) - length);
		public static float LerpAngle (float a, float b, float t)
		{
			var d = Repeat (b - a, 360);
			return a + (d > 180 ? d - 360 : d) * Clamp01 (t);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Time
	{
		public static float timeScale = 1, time, unscaledTime, unscaledDeltaTime = 1 / 30f;
		public static float deltaTime => unscaledDeltaTime * timeScale;
	}

	public static class Application
	{
		public static int loadedLevel, targetFrameRate;
		public static string loadedLevelName;
		public static void LoadLevel (int index) => Engine.pending = index;
		public static void OpenURL (string url) => Console.WriteLine ("open " + url);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory only and Engine.Reset clears them, while Unity keeps them on disk
		/// between runs.
		/// </summary>
		internal static Dictionary<string, int> prefs = new Dictionary<string, int> ();
		public static int GetInt (string key) => prefs.GetValueOrDefault (key);
		public static void SetInt (string key, int value) => prefs [key] = value;
	}

	public static class Input
	{
		public static Vector3 acceleration;
	}

	public static class Resources
	{
		public static Dictionary<string, Object> assets = new Dictionary<string, Object> ();
		public static Object Load (string path) => assets.GetValueOrDefault (path);
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		/// <summary>
		/// Every force acts as an impulse, and there is no gravity or collision; Unity's Rigidbody
		/// uses gravity by default and moves in the physics step.
		/// </summary>
		public void AddForce (Vector3 force, ForceMode mode) => velocity += force / mass;
		void Update () => transform.position += velocity * Time.deltaTime;
	}

	/// <summary>
	/// Detects nothing: trigger and collision messages come only through Engine.Send, whereas Unity
	/// raises them itself.
	/// </summary>
	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
		public Collision (GameObject other) { gameObject = other; }
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) => bools [name] = value;
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public enum TextAnchor { UpperLeft }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public static class GUI
	{
		/// <summary>
		/// Only records the text and ignores position and style, where Unity would draw it.
		/// </summary>
		public static void Label (Rect position, string text, GUIStyle style) => Engine.labels.Add (text);
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class QualitySettings
	{
		static int level = 5;
		public static int GetQualityLevel () => level;
		public static void SetQualityLevel (int index) => level = index;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }
	public class RequireComponent : Attribute { public RequireComponent (Type type) { } }

	public static class Engine
	{
		public static readonly List<GameObject> scene = new List<GameObject> ();
		public static readonly List<string> labels = new List<string> ();
		/// <summary>The host's scene builder: builds the scene with that build index, gives its name.</summary>
		public static Func<int, string> build;
		internal static int? pending;

		public static void Reset ()
		{
			scene.ForEach (g => g.destroyed = true);
			scene.Clear ();
			PlayerPrefs.prefs.Clear ();
			Resources.assets.Clear ();
			Time.timeScale = 1;
			Time.time = Time.unscaledTime = 0;
			QualitySettings.SetQualityLevel (5);
			AudioListener.pause = false;
			Input.acceleration = Vector3.zero;
			TouchControlsKit.InputManager.held.Clear ();
		}

		public static void Load (int index)
		{
			foreach (var g in scene.Where (g => !g.keep))
				g.destroyed = true;
			scene.RemoveAll (g => g.destroyed);
			Application.loadedLevel = index;
			Application.loadedLevelName = build (index);
		}

		static IEnumerable<Component> Live (bool disabledToo = false) =>
			scene.ToList ().Where (g => !g.destroyed && g.activeInHierarchy).SelectMany (g => g.components.ToList ())
				.Where (c => disabledToo || !(c is Behaviour b) || b.enabled);

		/// <summary>Runs one frame; true when it ended in a scene load.</summary>
		public static bool Frame ()
		{
			Time.unscaledTime += Time.unscaledDeltaTime;
			Time.time += Time.deltaTime;
			labels.Clear ();
			foreach (var c in Live (true).Where (c => !c.awoken)) {
				c.awoken = true;
				Call (c, "Awake");
			}
			foreach (var c in Live ().Where (c => c.awoken && !c.started)) {
				c.started = true;
				Call (c, "Start");
			}
			foreach (var m in new [] { "Update", "LateUpdate", "OnGUI" })
				foreach (var c in Live ().Where (c => c.started))
					Call (c, m);
			foreach (var g in scene)
				g.destroyed |= g.dieAt <= Time.time || g.transform.parent?.gameObject.destroyed == true;
			scene.RemoveAll (g => g.destroyed);
			if (pending is int index) {
				pending = null;
				Load (index);
				return true;
			}
			return false;
		}

		/// <summary>Sends a message, such as OnTriggerEnter, to the enabled behaviours of an object active in the hierarchy.</summary>
		public static void Send (GameObject g, string message, object arg)
		{
			if (g.activeInHierarchy)
				foreach (var c in g.components.ToList ().Where (c => !(c is Behaviour b) || b.enabled))
					Call (c, message, arg);
		}

		static void Call (Component c, string message, params object[] args) =>
			c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select (a => a.GetType ()).ToArray (), null)?.Invoke (c, args);
	}
}
