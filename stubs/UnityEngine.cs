// Stand-in for the Unity engine (UnityEngine), which can't be had here: a plain world of objects
// that runs the scripts frame by frame. No rendering, physics or sound; a played sound prints.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// A copy of the object with its parts, named "<name>(Clone)", at the position given.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.gone.UnionWith (source.gone);
			foreach (Component part in source.components.Where (p => !(p is Transform))) {
				Component clone = (Component)part.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour)
					((MonoBehaviour)clone).started = false;
				copy.components.Add (clone);
			}
			copy.transform.position = position;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj)
		{
			if (obj != null)
				Engine.doomed.Add (obj);
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			((obj as Component)?.gameObject ?? (GameObject)obj).kept = true;
		}
	}

	public class GameObject : Object
	{
		public readonly List<Component> components = new List<Component> ();
		// Parts destroyed on this object: they stay gone.
		public readonly HashSet<Type> gone = new HashSet<Type> ();
		public Transform transform;
		public bool kept;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		// Scenes are not written: a name the level lacks gets a blank object on its first look-up.
		public static GameObject Find (string name)
		{
			return Engine.Live (name) ?? new GameObject (name);
		}

		// An engine or plug-in part the object never had is added as the scene would have held it;
		// a script is never added that way.
		public T GetComponent<T> () where T : Component
		{
			T part = components.OfType<T> ().FirstOrDefault ();
			if (part == null && !typeof(MonoBehaviour).IsAssignableFrom (typeof(T)) && !gone.Contains (typeof(T)))
				part = AddComponent<T> ();
			return part;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes<RequireComponent> (true))
				if (!components.Any (need.type.IsInstanceOfType))
					AddComponent (need.type);
			Component part = (Component)Activator.CreateInstance (type);
			part.gameObject = this;
			components.Add (part);
			return part;
		}

		// Calls the method of that name, private ones too, on every script of the object.
		public void SendMessage (string message)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (script, message);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the named IEnumerator method up to its first yield; the engine resumes it.
		public void StartCoroutine (string methodName)
		{
			Engine.Step (new Engine.Routine { owner = this, steps = (IEnumerator)Engine.Call (this, methodName) });
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		public Vector3 eulerAngles;
		readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y) : this (x, y, 0f)
		{
		}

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
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion ();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class BoxCollider2D : Behaviour
	{
	}

	public class Rigidbody2D : Component
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play ()
		{
			Console.WriteLine ("sound " + gameObject.name);
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component
	{
		public void Play ()
		{
		}
	}

	// An orthographic camera at (0, 0, -10), 5 world units half-height, on a 1280 x 720 screen.
	public class Camera
	{
		public static readonly Camera main = new Camera ();

		public Vector3 ScreenToWorldPoint (Vector3 point)
		{
			return new Vector3 ((point.x - 640f) / 72f, (point.y - 360f) / 72f, point.z - 10f);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	// Set by the host for one frame at a time.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mousePressed;
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key)
		{
			return held.Contains (key);
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && mousePressed;
		}
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Time
	{
		public static readonly float deltaTime = 0.02f;
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel (int index)
		{
			SceneManager.LoadScene (index);
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open URL " + url);
		}
	}

	// Kept as key=value lines in a text file in the working folder, so progress survives a restart.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";

		static Dictionary<string, int> Read ()
		{
			Dictionary<string, int> prefs = new Dictionary<string, int> ();
			if (File.Exists (FileName))
				foreach (string line in File.ReadAllLines (FileName)) {
					int split = line.LastIndexOf ('=');
					prefs [line.Substring (0, split)] = int.Parse (line.Substring (split + 1));
				}
			return prefs;
		}

		public static int GetInt (string key)
		{
			int value;
			Read ().TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			Dictionary<string, int> prefs = Read ();
			prefs [key] = value;
			File.WriteAllLines (FileName, prefs.Select (pref => pref.Key + "=" + pref.Value));
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Mathf
	{
		public static int CeilToInt (float f)
		{
			return (int)Math.Ceiling (f);
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent (Type type)
		{
			this.type = type;
		}
	}

	// The stand-in's own loop, driven by the host; not part of the engine's script API.
	public static class Engine
	{
		public class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double wake;
		}

		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> doomed = new List<Object> ();
		static readonly List<Routine> routines = new List<Routine> ();
		// Game time in seconds; the margin keeps float steps of 0.02 s from landing a frame late.
		static double time;
		const double Margin = 1e-4;

		public static void Reset ()
		{
			objects.Clear ();
			doomed.Clear ();
			routines.Clear ();
			time = 0;
			Input.held.Clear ();
			Input.mousePressed = false;
			Cursor.visible = true;
		}

		public static GameObject Live (string name)
		{
			return objects.FirstOrDefault (o => o.name == name);
		}

		// Start once on each live script that has not started, then Update on each started one, then
		// the coroutines that are due; destroys and a level load take effect at the end.
		public static void Frame ()
		{
			time += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts ().Where (s => !s.started)) {
				script.started = true;
				Call (script, "Start");
			}
			foreach (MonoBehaviour script in Scripts ().Where (s => s.started))
				if (script.enabled)
					Call (script, "Update");
			foreach (Routine routine in routines.ToList ())
				if (time >= routine.wake - Margin)
					Step (routine);
			foreach (Object obj in doomed.ToList ())
				Remove (obj);
			doomed.Clear ();
			SceneManager.EndFrame ();
		}

		// Every object not kept, nor under a kept one, is destroyed.
		public static void Clear ()
		{
			foreach (GameObject obj in objects.ToList ()) {
				Transform root = obj.transform;
				while (root.parent != null)
					root = root.parent;
				if (!root.gameObject.kept)
					objects.Remove (obj);
			}
		}

		static List<MonoBehaviour> Scripts ()
		{
			return objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		internal static object Call (MonoBehaviour script, string method)
		{
			MethodInfo info = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return info == null ? null : info.Invoke (script, null);
		}

		// A coroutine ends with its script or its object.
		internal static void Step (Routine routine)
		{
			routines.Remove (routine);
			GameObject owner = routine.owner.gameObject;
			if (!objects.Contains (owner) || !owner.components.Contains (routine.owner) || !routine.steps.MoveNext ())
				return;
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.wake = time + (wait == null ? Time.deltaTime : wait.seconds);
			routines.Add (routine);
		}

		static void Remove (Object obj)
		{
			Component part = obj as Component;
			if (part != null) {
				part.gameObject.components.Remove (part);
				part.gameObject.gone.Add (part.GetType ());
				return;
			}
			GameObject gameObject = (GameObject)obj;
			objects.Remove (gameObject);
			gameObject.transform.parent = null;
			for (int i = gameObject.transform.childCount - 1; i >= 0; i--)
				Remove (gameObject.transform.GetChild (i).gameObject);
		}
	}
}
