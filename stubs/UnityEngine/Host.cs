// Not Unity's: the host's side of the engine stand-in. Unity loads scenes, runs frames and reads
// the device; here the host (the example or a test) does it through these members, and the frame
// loop below calls the scripts as Unity would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>The build's scene names; a scene's index here is its build index.</summary>
		public static string[] Scenes = new string[0];

		/// <summary>Layer names; a name's index here is its layer number.</summary>
		public static string[] Layers = { "Default" };

		public static RuntimePlatform Platform = RuntimePlatform.Android;
		public static int ScreenWidth = 960, ScreenHeight = 540;
		public static Touch[] Touches = new Touch[0];
		public static Vector3 Tilt;

		/// <summary>Keys pressed this frame; emptied after each frame.</summary>
		public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();

		/// <summary>Where Debug.Log and the application's requests are written.</summary>
		public static TextWriter Log = Console.Error;

		public static string OpenedUrl;
		public static bool QuitRequested;

		/// <summary>Exceptions thrown by the scripts' callbacks, which Unity logs and goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static int frameCount, depth, pendingScene = -1;
		private static float fixedTime;
		private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float at, rate;
		}

		/// <summary>A prefab: kept out of the scene, so no callbacks run on it and Find does not see it.</summary>
		public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

		/// <summary>Makes the prefab what Resources.Load gives under that name.</summary>
		public static void Register(string resourceName, Object prefab) => resources[resourceName] = prefab;

		/// <summary>
		/// Stands for a loaded scene's references: adds the component to a new object and gives each
		/// of its public or [SerializeField] fields of a Unity object type that is still null a new
		/// blank object of that type. Blank game scripts are left disabled.
		/// </summary>
		public static T Add<T>(string name = null) where T : Component
		{
			T component = new GameObject(name ?? typeof(T).Name).AddComponent<T>();
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				Type t = f.FieldType;
				if (!typeof(Object).IsAssignableFrom(t) || f.GetValue(component) != null || !(f.IsPublic || f.IsDefined(typeof(SerializeField))))
				{
					continue;
				}
				object blank;
				if (t == typeof(GameObject))
				{
					blank = new GameObject(f.Name);
				}
				else if (t == typeof(Transform))
				{
					blank = new GameObject(f.Name).transform;
				}
				else if (typeof(Component).IsAssignableFrom(t))
				{
					Component c = new GameObject(f.Name).AddComponent(t);
					if (c is MonoBehaviour b && (t.Namespace == null || !t.Namespace.StartsWith("UnityEngine")))
					{
						b.enabled = false;
					}
					blank = c;
				}
				else
				{
					blank = Activator.CreateInstance(t);
				}
				f.SetValue(component, blank);
			}
			return component;
		}

		/// <summary>
		/// Runs one frame of the given seconds: a pending scene load, Awake and Start where due, a
		/// FixedUpdate and physics step for each 0.02 s of scaled time, then Update, Invoke timers,
		/// coroutines, LateUpdate and OnGUI, and the destructions that are due.
		/// </summary>
		public static void Step(float seconds)
		{
			if (pendingScene >= 0)
			{
				LoadScene();
			}
			frameCount++;
			float dt = seconds * Time.timeScale;
			Time.time += dt;
			Time.timeSinceLevelLoad += dt;
			AwakeAll(true);
			for (var due = Due(); due.Count > 0; due = Due())
			{
				foreach (MonoBehaviour b in due)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			Time.deltaTime = Time.fixedDeltaTime;
			for (fixedTime += dt; fixedTime >= Time.fixedDeltaTime - 1e-5f; fixedTime -= Time.fixedDeltaTime)
			{
				CallAll("FixedUpdate");
				Physics.Simulate();
			}
			Time.deltaTime = Time.smoothDeltaTime = dt;
			CallAll("Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (invokes.Contains(i) && Time.time >= i.at && Runs(i.owner, false))
				{
					i.at += i.rate;
					if (i.rate < 0f)
					{
						invokes.Remove(i);
					}
					Call(i.owner, i.method);
				}
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!Runs(c.owner, false))
				{
					coroutines.Remove(c);
				}
				else if (c.frame != frameCount && Time.time >= c.resumeAt && coroutines.Contains(c) && !Resume(c))
				{
					coroutines.Remove(c);
				}
			}
			CallAll("LateUpdate");
			CallAll("OnGUI");
			KeysDown.Clear();
			foreach (Object o in destroyQueue.ToArray())
			{
				if (Time.time >= o.destroyAt)
				{
					destroyQueue.Remove(o);
					DestroyNow(o);
				}
			}
		}

		/// <summary>Clears the scene, prefabs, timers, time, input and PlayerPrefs.</summary>
		public static void Reset()
		{
			objects.ToList().ForEach(DestroyNow);
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			resources.Clear();
			Errors.Clear();
			KeysDown.Clear();
			Physics.touching.Clear();
			SceneManager.Clear();
			PlayerPrefs.DeleteAll();
			Touches = new Touch[0];
			Tilt = Vector3.zero;
			Platform = RuntimePlatform.Android;
			OpenedUrl = null;
			QuitRequested = false;
			AudioListener.pause = false;
			pendingScene = -1;
			fixedTime = Time.time = Time.timeSinceLevelLoad = Time.deltaTime = Time.smoothDeltaTime = 0f;
			Time.timeScale = 1f;
		}

		internal static void LoadScene()
		{
			int index = pendingScene;
			pendingScene = -1;
			foreach (GameObject o in objects.ToArray())
			{
				if (o.inScene && !o.transform.root.gameObject.keptOnLoad)
				{
					DestroyNow(o);
				}
			}
			Time.timeSinceLevelLoad = 0f;
			SceneManager.Loaded(index);
			AwakeAll(true);
		}

		/// <summary>
		/// Awake for each script whose object is active in the scene. Scripts the host adds wait for
		/// the next frame or the end of a scene load, as a scene's objects are all set up first.
		/// </summary>
		internal static void AwakeAll(bool force = false)
		{
			if (depth == 0 && !force)
			{
				return;
			}
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (!b.awoken && Runs(b, false))
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			}
		}

		/// <summary>Scripts whose Start is due; those made by a Start get theirs in the same frame.</summary>
		private static List<MonoBehaviour> Due() => behaviours.Where(b => !b.started && b.awoken && Runs(b)).ToList();

		internal static bool Runs(MonoBehaviour b, bool checkEnabled = true) =>
			!b.destroyed && b.gameObject.inScene && b.gameObject.activeInHierarchy && (b.enabled || !checkEnabled);

		private static void CallAll(string method)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.started && Runs(b))
				{
					Call(b, method);
				}
			}
		}

		/// <summary>Calls a script's method by name, private ones included, if it has one.</summary>
		internal static void Call(MonoBehaviour target, string method, params object[] args)
		{
			var key = (target.GetType(), method, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				methods[key] = m = key.Item1.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			}
			if (m == null)
			{
				return;
			}
			depth++;
			try
			{
				object result = m.Invoke(target, args);
				if (result is System.Collections.IEnumerator routine)
				{
					target.StartCoroutine(routine);
				}
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
			finally
			{
				depth--;
			}
		}

		/// <summary>Runs a coroutine to its next yield; false once it has finished.</summary>
		internal static bool Resume(Coroutine c)
		{
			depth++;
			try
			{
				if (!c.routine.MoveNext())
				{
					return false;
				}
				c.frame = frameCount;
				c.resumeAt = Time.time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0f);
				return true;
			}
			catch (Exception e)
			{
				Report(e);
				return false;
			}
			finally
			{
				depth--;
			}
		}

		private static void Report(Exception e)
		{
			Errors.Add(e);
			Log?.WriteLine(e);
		}

		internal static void DestroyNow(Object o)
		{
			o.destroyed = true;
			if (o is GameObject go)
			{
				go.transform.parent?.children.Remove(go.transform);
				foreach (Transform child in go.transform.children.ToArray())
				{
					DestroyNow(child.gameObject);
				}
				go.components.ForEach(c => c.destroyed = true);
				objects.Remove(go);
				behaviours.RemoveAll(b => b.gameObject == null);
				invokes.RemoveAll(i => i.owner.gameObject == null);
			}
			else if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				behaviours.Remove(c as MonoBehaviour);
			}
		}
	}
}
