// Stand-in for the Unity engine, which is not rebuilt here: the few UnityEngine members the game's
// scripts call, and Engine, the player loop that the start and the tests drive. Screen pixels are
// world units, every collider is an unrotated box, and nothing is rendered or played: what a player
// would see or hear is printed, one line each.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using static System.FormattableString;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only GameObjects can be destroyed in this stub: destroying a component throws on the
		/// cast, unlike Unity, which removes that component.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Engine.destroyed.Add ((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (value != activeSelf && !Engine.layingOut)
				Debug.Log ((value ? "shown: " : "hidden: ") + name);
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			// Awake runs here only if the object is active when the component is added, and
			// activating it later never calls Awake, unlike Unity, which calls it on first
			// activation.
			if (component is MonoBehaviour && activeInHierarchy)
				Engine.Call (component, "Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SendMessage (string methodName, object value)
		{
			// A message with no receiver is silently dropped here, unlike Unity, which logs an
			// error by default.
			foreach (Component component in components.ToList ())
				Engine.Call (component, methodName, value);
		}

		public static GameObject Find (string name)
		{
			// The name is matched whole, so a path with '/' finds nothing here, unlike Unity,
			// which searches along the path.
			return Engine.Active ().FirstOrDefault (g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.Active ().FirstOrDefault (g => g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Light light { get { return GetComponent<Light> (); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				// The old parent keeps this child in its list and a null parent throws here,
				// unlike Unity, which moves the child and accepts null.
				parentTransform = value;
				value.children.Add (this);
			}
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		// The stand-in keeps no rotation.
		public Vector3 TransformDirection (Vector3 direction)
		{
			return direction;
		}

		public void Translate (float x, float y, float z)
		{
			position += new Vector3 (x, y, z);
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

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public float this [int index] { get { return index == 0 ? x : index == 1 ? y : z; } }

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString ()
		{
			return Invariant ($"({x:F1}, {y:F1}, {z:F1})");
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString ()
		{
			return Invariant ($"({x:F1}, {y:F1}, {width:F1}, {height:F1})");
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			return Raycast (ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		// The nearest box the ray enters within maxDistance; a box that holds the origin is not hit.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			foreach (BoxCollider box in Engine.Boxes ()) {
				float near = 0, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					float o = origin [i] - box.transform.position [i], h = box.size [i] / 2, d = direction [i];
					if (d == 0) {
						if (Math.Abs (o) > h)
							far = -1;
						continue;
					}
					near = Math.Max (near, Math.Min ((-h - o) / d, (h - o) / d));
					far = Math.Min (far, Math.Max ((-h - o) / d, (h - o) / d));
				}
				if (near > 0 && near <= far && near <= maxDistance) {
					maxDistance = near;
					hitInfo.collider = box;
					hitInfo.point = origin + direction * near;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Component
	{
		// The camera on the object tagged "MainCamera".
		public static Camera main {
			get {
				GameObject camera = GameObject.FindGameObjectWithTag ("MainCamera");
				return camera == null ? null : camera.GetComponent<Camera> ();
			}
		}

		// A ray along +z from the screen point, at the camera's depth.
		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (new Vector3 (position.x, position.y, transform.position.z), Vector3.forward);
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static bool pressed;
		internal static KeyCode released;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && pressed;
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return key == released;
		}
	}

	public static class Time
	{
		public static float time { get { return Engine.frame / 60f; } }
		public static float timeSinceLevelLoad { get { return (Engine.frame - Engine.levelFrame) / 60f; } }
	}

	// Ints only; Save writes them to a file in the working folder, which the first use reads back.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		// The stand-in's own: what is stored, for the start to show.
		public static Dictionary<string, int> All {
			get {
				if (prefs == null)
					prefs = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1])) : new Dictionary<string, int> ();
				return prefs;
			}
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return All.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			All [key] = value;
		}

		public static void Save ()
		{
			File.WriteAllLines (file, All.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll ()
		{
			All.Clear ();
		}
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// Always Android and never the editor here, unlike Unity, which reports where it runs.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }

		public static void LoadLevel (int index)
		{
			Engine.levelToLoad = index;
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("open URL: " + url);
		}
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static ScreenOrientation orientation;
		public static int sleepTimeout;
		/// <summary>
		/// Fixed at 1280x720 here, unlike Unity, which gives the real screen size, so design
		/// coordinates map one to one.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Resources
	{
		// Reads Resources/<path>.png beside the program; its size is in the PNG's header.
		public static Object Load (string path, Type systemTypeInstance)
		{
			// As in Unity, a script's constructor may not load; Awake may.
			if (new StackTrace ().GetFrames ().Any (f => f.GetMethod () is ConstructorInfo c && c.DeclaringType.IsSubclassOf (typeof (MonoBehaviour))))
				throw new InvalidOperationException ("Load is not allowed to be called from a MonoBehaviour constructor");
			// The type argument is ignored: any path is read as a .png and returned as a
			// Texture2D, unlike Unity, which loads an asset of the requested type.
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists (file))
				return null;
			byte[] png = File.ReadAllBytes (file);
			return new Texture2D { name = Path.GetFileName (path), width = BinaryPrimitives.ReadInt32BigEndian (png.AsSpan (16)), height = BinaryPrimitives.ReadInt32BigEndian (png.AsSpan (20)) };
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
	}

	public class GUISkin : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class AudioClip : Object
	{
	}

	public enum AudioRolloffMode { Linear }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop, playOnAwake;
		public AudioRolloffMode rolloffMode;
		public float volume = 1;

		public void Play ()
		{
			PlayOneShot (clip);
		}

		public void PlayOneShot (AudioClip clip)
		{
			Debug.Log ("sound: " + clip.name);
		}
	}

	public class Light : Component
	{
		public float intensity = 1;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		// A line in the editor's scene view: a player sees nothing.
		public static void DrawLine (Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public static class GUI
	{
		/// <summary>
		/// Never read here: drawing and button clicks keep script order, unlike Unity, where depth
		/// decides which GUI is on top.
		/// </summary>
		public static int depth;
		public static bool enabled = true;

		// The stand-in's own: what was drawn in the last frame, with its rect (y from the top).
		public static readonly List<KeyValuePair<string, Rect>> drawn = new List<KeyValuePair<string, Rect>> ();

		public static void DrawTexture (Rect position, Texture image)
		{
			drawn.Add (new KeyValuePair<string, Rect> ("texture " + image.name, position));
		}

		public static void Box (Rect position, string text)
		{
			drawn.Add (new KeyValuePair<string, Rect> ("box " + text, position));
		}

		// True when this frame's press falls in the rect.
		public static bool Button (Rect position, string text)
		{
			drawn.Add (new KeyValuePair<string, Rect> ("button " + text, position));
			return enabled && Input.GetMouseButtonDown (0) && position.Contains (new Vector3 (Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
		}
	}

	// The Unity player's loop, not a Unity member: it holds the scene and runs it a frame at a time.
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject> ();
		static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)> ();
		internal static long frame, levelFrame;
		internal static int levelToLoad = -1;
		internal static bool layingOut;

		// The start lays out the objects of the scene with this build index.
		public static Action<int> LayOut;

		public static IEnumerable<GameObject> Active ()
		{
			return scene.Where (g => g.activeInHierarchy);
		}

		internal static IEnumerable<BoxCollider> Boxes ()
		{
			return Active ().Select (g => g.GetComponent<BoxCollider> ()).Where (b => b != null);
		}

		public static void Load (int level)
		{
			scene.Clear ();
			destroyed.Clear ();
			touching.Clear ();
			GUI.drawn.Clear ();
			levelToLoad = -1;
			levelFrame = frame;
			Application.loadedLevel = level;
			Debug.Log ("level loaded: " + level);
			layingOut = true;
			LayOut (level);
			layingOut = false;
		}

		// One frame of 1/60 s, with a press at that screen point and that key released in it.
		public static void Frame (Vector3? press = null, KeyCode key = KeyCode.None)
		{
			if (press != null)
				Input.mousePosition = press.Value;
			Input.pressed = press != null;
			Input.released = key;
			foreach (MonoBehaviour behaviour in Behaviours ())
				if (!behaviour.started && behaviour.gameObject.activeInHierarchy) {
					behaviour.started = true;
					Call (behaviour, "Start");
				}
			Send ("Update");
			// Triggers are tested after Update and need no Rigidbody here, unlike Unity, which
			// runs them in the physics step before Update and requires one; each pair is tried
			// both ways, so both objects hear OnTriggerEnter, and no OnTriggerExit is ever sent.
			List<BoxCollider> boxes = Boxes ().ToList ();
			foreach (BoxCollider a in boxes)
				foreach (BoxCollider b in boxes)
					if (a != b && (a.isTrigger || b.isTrigger)) {
						if (!Overlap (a, b))
							touching.Remove ((a, b));
						else if (touching.Add ((a, b)))
							a.gameObject.SendMessage ("OnTriggerEnter", b);
					}
			GUI.drawn.Clear ();
			Send ("OnGUI");
			Input.pressed = false;
			Input.released = KeyCode.None;
			foreach (GameObject g in destroyed) {
				scene.Remove (g);
				Debug.Log ("destroyed: " + g.name);
			}
			destroyed.Clear ();
			frame++;
			if (levelToLoad >= 0)
				Load (levelToLoad);
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds * 60); i++)
				Frame ();
		}

		// Sends a message to every started script of the active objects.
		public static void Send (string message, params object[] args)
		{
			foreach (MonoBehaviour behaviour in Behaviours ())
				if (behaviour.started && behaviour.gameObject.activeInHierarchy)
					Call (behaviour, message, args);
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return Active ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}

		// Messages are found by name, private methods too, as Unity finds them.
		internal static void Call (Component component, string message, params object[] args)
		{
			MethodInfo method = component.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && component is MonoBehaviour)
				method.Invoke (component, args);
		}

		static bool Overlap (BoxCollider a, BoxCollider b)
		{
			for (int i = 0; i < 3; i++)
				if (Math.Abs (a.transform.position [i] - b.transform.position [i]) >= (a.size [i] + b.size [i]) / 2)
					return false;
			return true;
		}
	}
}
