// Stand-in for the Unity engine's services: Time, PlayerPrefs (kept in memory), Input, Screen,
// Resources, scenes, Application and Debug. What the device or the build would give comes from
// Host.cs.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
		/// <summary>
		/// This is fixed at 0.02 and read-only here, unlike Unity, where scripts can set it.
		/// </summary>
		public static float fixedDeltaTime { get; } = 0.02f;
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0f;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
		/// <summary>
		/// Nothing is written: the values live only in memory for this process, unlike Unity, which
		/// stores them on the device.
		/// </summary>
		public static void Save() { }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape = 27 }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static Touch[] touches => Host.Touches;
		public static Vector3 acceleration => Host.Tilt;
		public static bool GetKeyDown(KeyCode key) => Host.KeysDown.Contains(key);
	}

	public static class Screen
	{
		public static int width => Host.ScreenWidth;
		public static int height => Host.ScreenHeight;
	}

	public static class Resources
	{
		/// <summary>The prefab the host registered under that name, else null.</summary>
		public static Object Load(string path, System.Type systemTypeInstance) =>
			Host.resources.TryGetValue(path, out Object o) && systemTypeInstance.IsInstanceOfType(o) ? o : null;
	}

	public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		public static RuntimePlatform platform => Host.Platform;
		public static string loadedLevelName => SceneManagement.SceneManager.GetActiveScene().name;

		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
		public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);

		public static void OpenURL(string url)
		{
			Host.OpenedUrl = url;
			Host.Log?.WriteLine("Application.OpenURL: " + url);
		}

		public static void Quit()
		{
			Host.QuitRequested = true;
			Host.Log?.WriteLine("Application.Quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Log?.WriteLine(message);
		public static void LogError(object message) => Host.Log?.WriteLine("Error: " + message);
		/// <summary>
		/// This draws nothing, unlike Unity, which shows the ray in the editor's Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
	using UnityEngine.Events;

	public enum LoadSceneMode { Single }

	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		private static Scene active = new Scene { buildIndex = -1 };

		/// <summary>Raised once a scene is loaded, for the host to build its objects.</summary>
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		/// <summary>
		/// Before the first load this gives buildIndex -1 and no name, whereas in Unity a scene is
		/// always active while the game runs.
		/// </summary>
		public static Scene GetActiveScene() => active;

		/// <summary>As in Unity, the load happens at the start of the next frame.</summary>
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
		{
			if (sceneBuildIndex < 0 || sceneBuildIndex >= Host.Scenes.Length)
			{
				Debug.LogError("Scene with build index " + sceneBuildIndex + " is not in the build.");
				return;
			}
			Host.pendingScene = sceneBuildIndex;
		}

		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			int index = System.Array.IndexOf(Host.Scenes, sceneName);
			if (index < 0)
			{
				Debug.LogError("Scene '" + sceneName + "' is not in the build.");
				return;
			}
			LoadScene(index, mode);
		}

		internal static void Loaded(int index)
		{
			active = new Scene { name = Host.Scenes[index], buildIndex = index };
			sceneLoaded?.Invoke(active, LoadSceneMode.Single);
		}

		internal static void Clear()
		{
			active = new Scene { buildIndex = -1 };
			sceneLoaded = null;
		}
	}
}
