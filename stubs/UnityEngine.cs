// Stand-in for the Unity engine (UnityEngine and UnityEngine.SceneManagement): not the engine, only
// the objects, components, lifecycle, time, input, prefs and scene loading that src/ calls, and the
// Engine class through which the example host drives it. No physics, rendering or hierarchy.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.IO.Hashing;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class HideInInspector : Attribute { }

	/// <summary>
	/// What the example host drives: the scenes in build order, the frames, and the quit request.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static string scene => scenes[Application.loadedLevel].name;
		public static bool quitRequested;
		public static Action<string> onLoad;
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		static readonly List<(MonoBehaviour script, string method, double due)> invokes = new List<(MonoBehaviour, string, double)> ();
		static int pending = -1;
		static double scaledTime, fixedTime;
		internal static bool loading;

		public static void AddScene (string name, Action build)
		{
			scenes.Add ((name, build));
		}

		internal static void Load (int index)
		{
			pending = index;
		}

		internal static void Load (string name)
		{
			pending = scenes.FindIndex (s => s.name == name);
		}

		/// <summary>
		/// Carries out a requested scene load: the old objects and their Invokes go, the new scene is
		/// built, then Awake runs on the scripts of its active objects in creation order.
		/// </summary>
		public static void Flush ()
		{
			if (pending < 0)
				return;
			Application.loadedLevel = pending;
			pending = -1;
			objects.Clear ();
			invokes.Clear ();
			loading = true;
			scenes[Application.loadedLevel].build ();
			loading = false;
			onLoad?.Invoke (scene);
			foreach (GameObject o in objects.ToArray ())
				if (o.activeSelf)
					Awake (o);
		}

		internal static void Awake (GameObject o)
		{
			foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour> ())
				if (!b.awoken) {
					b.awoken = true;
					Call (b, "Awake");
				}
		}

		static List<MonoBehaviour> Running ()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			foreach (GameObject o in objects.ToArray ())
				if (o.activeSelf)
					list.AddRange (Array.FindAll (o.GetComponents<MonoBehaviour> (), b => b.enabled));
			return list;
		}

		/// <summary>
		/// One frame of dt seconds: Start where due, FixedUpdate per 0.02 s of scaled time, Update,
		/// the Invokes that are due, then any scene load asked for.
		/// </summary>
		public static void Frame (float dt)
		{
			foreach (MonoBehaviour b in Running ())
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
			for (fixedTime += dt * Time.timeScale; fixedTime >= 0.02; fixedTime -= 0.02) {
				Time.deltaTime = 0.02f;
				foreach (MonoBehaviour b in Running ())
					if (b.started)
						Call (b, "FixedUpdate");
			}
			Time.deltaTime = dt * Time.timeScale;
			foreach (MonoBehaviour b in Running ())
				if (b.started)
					Call (b, "Update");
			scaledTime += Time.deltaTime;
			foreach (var i in invokes.ToArray ())
				if (i.due <= scaledTime) {
					invokes.Remove (i);
					Call (i.script, i.method);
				}
			Input.pressed.Clear ();
			Flush ();
		}

		internal static void Invoke (MonoBehaviour script, string method, float time)
		{
			invokes.Add ((script, method, scaledTime + time));
		}

		/// <summary>
		/// Calls a script's method of that name, private ones too, and reports an exception as the
		/// engine does, without stopping. False when the script has no such method.
		/// </summary>
		internal static bool Call (MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			try {
				m.Invoke (b, m.GetParameters ().Length == 0 ? null : args);
			} catch (Exception e) {
				Exception x = e.InnerException ?? e;
				Console.WriteLine (x.GetType ().Name + ": " + x.Message);
			}
			return true;
		}
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			Engine.objects.Add (this);
			transform = AddComponent<Transform> ();
		}

		public GameObject gameObject => this;

		/// <summary>
		/// An object that was inactive when its scene loaded gets Awake when first activated.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
			if (value && !Engine.loading)
				Engine.Awake (this);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (activeSelf && !Engine.loading)
				Engine.Awake (this);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)components.Find (c => c is T);
		}

		public T[] GetComponents<T> () where T : Component
		{
			return components.FindAll (c => c is T).ConvertAll (c => (T)c).ToArray ();
		}

		/// <summary>
		/// Calls the named method on each of this object's scripts. False when none has it.
		/// </summary>
		public bool SendMessage (string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour> ())
				received |= Engine.Call (b, methodName, value);
			return received;
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (o => o.activeSelf && o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.Find (o => o.activeSelf && o.tag == tag);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;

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
		internal bool awoken, started;

		public void Invoke (string methodName, float time)
		{
			Engine.Invoke (this, methodName, time);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 forward => rotation * new Vector3 (0, 0, 1);

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			if (d.magnitude > 0)
				rotation = Quaternion.LookRotation (d);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}
	}

	public class Camera : Behaviour { }
	public class AudioListener : Behaviour { }
	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	/// <summary>
	/// A blank placeholder for a sound: a name, no samples.
	/// </summary>
	public class AudioClip
	{
		public string name;

		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	/// <summary>
	/// A blank placeholder for an image: a name, no pixels.
	/// </summary>
	public class Sprite
	{
		public string name;

		public Sprite (string name)
		{
			this.name = name;
		}
	}

	/// <summary>
	/// There is no sound device: a source only keeps whether it plays.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Animation : Behaviour
	{
		public string clip;

		public bool Play (string animation)
		{
			clip = animation;
			return true;
		}
	}

	public enum KeyCode { None, C }

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode> (), pressed = new HashSet<KeyCode> ();

		/// <summary>
		/// Holds a key down, or lets it go. A key is pressed in the first frame that it is held.
		/// </summary>
		public static void Hold (KeyCode key, bool down)
		{
			if (!down)
				held.Remove (key);
			else if (held.Add (key))
				pressed.Add (key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return pressed.Contains (key);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class Mathf
	{
		public static float Floor (float f)
		{
			return (float)Math.Floor (f);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			return ints.GetValueOrDefault (key);
		}

		public static void SetInt (string key, int value)
		{
			ints[key] = value;
		}
	}

	public static class Screen
	{
		public static int width = 160, height = 90;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (int index)
		{
			Engine.Load (index);
		}

		public static void LoadLevel (string name)
		{
			Engine.Load (name);
		}

		/// <summary>
		/// There is no browser here: the address is written out.
		/// </summary>
		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL " + url);
		}

		public static void Quit ()
		{
			Engine.quitRequested = true;
		}

		/// <summary>
		/// There is no renderer here: writes a black PNG of the screen's size times superSize.
		/// </summary>
		public static void CaptureScreenshot (string filename, int superSize)
		{
			int w = Screen.width * superSize, h = Screen.height * superSize;
			MemoryStream pixels = new MemoryStream ();
			using (ZLibStream z = new ZLibStream (pixels, CompressionLevel.Fastest, true))
				z.Write (new byte[(w * 3 + 1) * h]);
			using FileStream f = File.Create (filename);
			f.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk (f, "IHDR", [.. BigEndian (w), .. BigEndian (h), 8, 2, 0, 0, 0]);
			Chunk (f, "IDAT", pixels.ToArray ());
			Chunk (f, "IEND", []);
		}

		static void Chunk (Stream f, string type, byte[] data)
		{
			byte[] body = [.. Encoding.ASCII.GetBytes (type), .. data];
			f.Write (BigEndian (data.Length));
			f.Write (body);
			f.Write (BigEndian ((int)Crc32.HashToUInt32 (body)));
		}

		static byte[] BigEndian (int v)
		{
			return [(byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v];
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (int sceneBuildIndex)
		{
			Engine.Load (sceneBuildIndex);
		}

		public static void LoadScene (string sceneName)
		{
			Engine.Load (sceneName);
		}
	}
}
