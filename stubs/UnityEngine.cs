// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members that the scripts and the example call, behaving as Unity documents them. Unity itself is
// not rebuilt: nothing is drawn, there is no physics engine and no sound device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		Vector3 angles;
		// Read back within 0 to 360, as Unity does.
		public Vector3 localEulerAngles
		{
			get => angles;
			set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
		}
		static float Wrap(float a) => (a % 360 + 360) % 360;
		// Exact for turns about one axis, the only ones the scripts make.
		public void Rotate(float x, float y, float z) => localEulerAngles += new Vector3(x, y, z);
	}

	public class Collider : Component { }

	public class GameObject
	{
		public string name, tag = "Untagged";
		public GameObject parent;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public bool activeInHierarchy => active && (parent == null || parent.activeInHierarchy);
		public void SetActive(bool value) => active = value;
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public static void print(object message) => Debug.Log(message);
		public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
		// Unity waits for the end of the frame; no script here can tell the difference.
		public static void Destroy(GameObject target)
		{
			target.SetActive(false);
			Engine.objects.Remove(target);
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation { public float progress; }
	public class AudioClip { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public readonly List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip sound) => played.Add(sound);
		public void Play() => played.Add(clip);
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out int value) ? value : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Mathf
	{
		public static float Floor(float f) => MathF.Floor(f);
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
		public static int Max(int a, int b) => Math.Max(a, b);
		public static float Max(float a, float b) => MathF.Max(a, b);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class Application
	{
		public static int loadedLevel => Engine.sceneIndex;
		// A browser would open here.
		public static void OpenURL(string url) => Console.WriteLine(url);
	}

	// Unity's player loop, the host's part: scenes are builders registered in build order.
	public static class Engine
	{
		class Routine { public MonoBehaviour owner; public IEnumerator body; public double until; }

		public const float Step = 1f / 64;
		public static List<GameObject> objects = new List<GameObject>();
		public static int sceneIndex;
		public static string sceneName => scenes[sceneIndex].name;
		static (string name, Action build)[] scenes;
		static readonly List<Routine> routines = new List<Routine>();
		static double time;
		static bool fresh;
		static int next = -1;
		static AsyncOperation loading;

		// A new run: empty prefs and ad caches, then scene 0 is built.
		public static void Boot(params (string, Action)[] built)
		{
			scenes = built;
			PlayerPrefs.prefs.Clear();
			Heyzap.HZVideoAd.Clear();
			Time.timeScale = 1;
			time = 0;
			objects.Clear();
			Load(0);
		}

		static void Load(int index)
		{
			// Objects kept through loads stay, with their children and coroutines.
			objects = objects.Where(Kept).ToList();
			routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
			sceneIndex = index;
			fresh = true;
			scenes[index].build();
		}

		static bool Kept(GameObject o) => o != null && (o.kept || Kept(o.parent));

		// The switch happens at the end of the frame.
		internal static AsyncOperation Request(string name)
		{
			next = Array.FindIndex(scenes, s => s.name == name);
			return loading = new AsyncOperation();
		}

		// Runs one frame; true when it ended in a switch of scenes.
		public static bool Frame()
		{
			// A scene's first frame has no time behind it.
			Time.deltaTime = fresh ? 0 : Step * Time.timeScale;
			fresh = false;
			time += Time.deltaTime;
			foreach (var b in Behaviours().Where(b => !b.awoken)) { b.awoken = true; Call(b, "Awake"); }
			foreach (var b in Behaviours().Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
			foreach (var b in Behaviours().Where(b => b.started)) Call(b, "Update");
			foreach (var r in routines.ToArray())
				if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (time >= r.until) Resume(r);
			if (next < 0) return false;
			Load(next);
			next = -1;
			loading.progress = 1;
			return true;
		}

		// Physics' part: a trigger contact, delivered to the mover's scripts while time runs.
		public static void Touch(GameObject mover, Collider other)
		{
			if (Time.timeScale > 0)
				foreach (var b in mover.components.OfType<MonoBehaviour>()) Call(b, "OnTriggerEnter", other);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Resume(r);
		}

		static void Resume(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) routines.Remove(r);
				else r.until = time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
			}
			catch (Exception e) { routines.Remove(r); Debug.Log(e); }
		}

		static List<MonoBehaviour> Behaviours() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		// An exception in a script is logged and the frame goes on.
		static void Call(object target, string method, params object[] args)
		{
			try { target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text = ""; }
	public class Slider : Component { public float value; }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Engine.Request(sceneName);
		public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.Request(sceneName);
	}
}
