// Stand-in for the Unity engine, not Unity's code: the host's side (scenes and frames, which the
// start and the tests run), and the engine's statics that the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	/// <summary>What Unity itself does around the scripts: the host builds scenes and runs frames here.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static bool building;
		internal static int frameCount;
		internal static string pendingScene;
		internal static AsyncOperation loading;
		internal static Vector2? click;

		/// <summary>SceneManager.LoadScene(sceneName) builds the scene with this.</summary>
		public static void RegisterScene(string sceneName, Action build)
		{
			scenes[sceneName] = build;
		}

		/// <summary>Builds objects as Unity loads a scene: all of them and their inspector values exist before the first Awake.</summary>
		public static void Build(Action build)
		{
			int first = objects.Count;
			building = true;
			try
			{
				build();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in objects.Skip(first).ToList())
			{
				foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList())
				{
					if (go.activeInHierarchy && !m.awoken)
					{
						m.Enable();
					}
				}
			}
		}

		/// <summary>One frame of the given length: Start, Update, due Invokes, coroutines, OnGUI, then a pending scene load.</summary>
		public static void Frame(float seconds = 1f / 60)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			GUI.drawn.Clear();
			Each("Start");
			Each("Update");
			foreach (var invoke in invokes.Where(i => i.time <= Time.time).ToList())
			{
				invokes.Remove(invoke);
				if (invoke.target)
				{
					invoke.target.Call(invoke.method);
				}
			}
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!c.done && c.Ready)
				{
					c.Step();
				}
			}
			coroutines.RemoveAll(c => c.done);
			Each("OnGUI");
			click = null;
			if (loading != null && (loading.progress = Math.Min(1, loading.progress + 0.25f)) >= 1)
			{
				loading.isDone = true;
				pendingScene = loading.scene;
				loading = null;
			}
			if (pendingScene != null)
			{
				LoadPendingScene();
			}
		}

		/// <summary>Runs frames until done, for at most maxFrames; downloads get a moment between frames.</summary>
		public static bool RunUntil(Func<bool> done, int maxFrames = 600)
		{
			for (int i = 0; i < maxFrames && !done(); i++)
			{
				Frame();
				Thread.Sleep(1);
			}
			return done();
		}

		/// <summary>A click at a screen point, seen by the GUI.Button under it in the next frame.</summary>
		public static void Click(Vector2 screenPoint)
		{
			click = screenPoint;
		}

		/// <summary>For tests: destroys every object and clears prefs, time, logs and scenes.</summary>
		public static void Reset()
		{
			objects.Where(o => o.transform.parent == null).ToList().ForEach(Destroy);
			coroutines.Clear();
			invokes.Clear();
			scenes.Clear();
			pendingScene = null;
			loading = null;
			SceneManagement.SceneManager.activeScene = "";
			PlayerPrefs.values.Clear();
			Debug.logs.Clear();
			Application.openedURLs.Clear();
			GUI.drawn.Clear();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			frameCount = 0;
			AudioListener.pause = false;
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour m in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
			{
				if (m && m.gameObject.activeInHierarchy && m.started != (method == "Start"))
				{
					m.started = true;
					m.Call(method);
				}
			}
		}

		internal static void Activate(GameObject go, bool on)
		{
			foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (on)
				{
					m.Enable();
				}
				else if (m.awoken)
				{
					m.Call("OnDisable");
					coroutines.Where(c => c.owner == m).ToList().ForEach(c => c.done = true);
				}
			}
			foreach (Transform child in go.transform.children.ToList())
			{
				if (child.gameObject.activeSelf)
				{
					Activate(child.gameObject, on);
				}
			}
		}

		static void Destroy(GameObject go)
		{
			go.transform.children.ToList().ForEach(child => Destroy(child.gameObject));
			if (go.activeInHierarchy)
			{
				Activate(go, false);
			}
			go.transform.SetParent(null);
			go.destroyed = true;
			go.components.ForEach(c => c.destroyed = true);
			objects.Remove(go);
			invokes.RemoveAll(i => i.target.gameObject == go);
		}

		static void LoadPendingScene()
		{
			string sceneName = pendingScene;
			pendingScene = null;
			objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToList().ForEach(Destroy);
			SceneManagement.SceneManager.activeScene = sceneName;
			if (scenes.TryGetValue(sceneName, out Action build))
			{
				Build(build);
			}
		}

		/// <summary>As Unity's serializer does, fills a new script's null serializable fields with empty values.</summary>
		internal static void FillSerializedDefaults(object target)
		{
			foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type type = field.FieldType;
				object value = field.GetValue(target) != null ? null
					: type == typeof(string) ? ""
					: type.IsArray ? Array.CreateInstance(type.GetElementType(), 0)
					: type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !type.IsSubclassOf(typeof(Delegate)) ? Activator.CreateInstance(type)
					: null;
				if (value != null)
				{
					if (!(value is string) && !type.IsArray)
					{
						FillSerializedDefaults(value);
					}
					field.SetValue(target, value);
				}
			}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public static class Application
	{
		/// <summary>Set by the host.</summary>
		public static string persistentDataPath = "", identifier = "";
		/// <summary>What OpenURL was given, for the host to read: no browser opens.</summary>
		public static readonly List<string> openedURLs = new List<string>();

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
			openedURLs.Add(url);
		}
	}

	public static class Debug
	{
		public static readonly List<string> logs = new List<string>();

		public static void Log(object message)
		{
			Console.WriteLine(message);
			logs.Add(message + "");
		}

		public static void LogException(Exception exception)
		{
			Log(exception);
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		internal static string activeScene = "";

		public static Scene GetActiveScene() => new Scene { name = activeScene };

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(string sceneName)
		{
			Engine.pendingScene = sceneName;
		}

		public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.loading = new AsyncOperation { scene = sceneName };
	}
}
