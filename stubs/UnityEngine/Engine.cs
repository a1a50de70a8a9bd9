/*
 * Stand-in for the Unity engine (not Unity's code): the engine's own loop, which the host example
 * and the tests drive. RunFrame runs one frame: a pending level load, Start once before a
 * behaviour's first Update, Update, coroutines, animations and movies, LateUpdate and OnGUI on the
 * active objects. What a player would see or hear is printed as one line.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 1f / 30f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static string pendingLevel;
		static bool loading;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Runs frames for the given real seconds, one frameTime each.</summary>
		public static void Run(float seconds)
		{
			for (float t = 0f; t < seconds; t += frameTime)
			{
				RunFrame();
			}
		}

		/// <summary>Presses and releases the left button at a screen point, one frame each.</summary>
		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0f);
			Input.SetMouseButton(true);
			RunFrame();
			Input.SetMouseButton(false);
			RunFrame();
		}

		public static void RunFrame()
		{
			if (pendingLevel != null)
			{
				LoadLevel();
			}
			Time.deltaTime = frameTime * Time.timeScale;
			Time.realtimeSinceStartup += frameTime;

			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects.ToArray())
			{
				foreach (Component component in gameObject.components)
				{
					if (component is MonoBehaviour && ((MonoBehaviour)component).awoken)
					{
						behaviours.Add((MonoBehaviour)component);
					}
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (IsRunning(behaviour) && !behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			Send(behaviours, "Update");
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (IsRunning(behaviour))
				{
					behaviour.ResumeCoroutines();
				}
			}
			foreach (GameObject gameObject in objects.ToArray())
			{
				Animation animation = gameObject.GetComponent<Animation>();
				if (gameObject.active && animation != null)
				{
					animation.Advance(Time.deltaTime);
				}
			}
			MovieTexture.Advance(frameTime);
			Send(behaviours, "LateUpdate");
			Send(behaviours, "OnGUI");
			GUI.EndFrame();
			Input.EndFrame();
		}

		/// <summary>Empties the world and puts every engine setting back as at start-up.</summary>
		public static void Reset()
		{
			foreach (GameObject gameObject in objects.ToArray())
			{
				Remove(gameObject);
			}
			pendingLevel = null;
			Time.timeScale = 1f;
			Screen.width = 1024;
			Screen.height = 768;
			Screen.fullScreen = false;
			Screen.showCursor = true;
			SystemInfo.graphicsShaderLevel = 30;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.isQuitRequested = false;
			PlayerPrefs.DeleteAll();
			MovieTexture.playing.Clear();
			GUI.Clear();
			Input.mousePosition = Vector3.zero;
			Input.SetMouseButton(false);
			Input.EndFrame();
		}

		static void Send(List<MonoBehaviour> behaviours, string methodName)
		{
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (IsRunning(behaviour))
				{
					Call(behaviour, methodName);
				}
			}
		}

		static bool IsRunning(MonoBehaviour behaviour)
		{
			GameObject gameObject = behaviour.gameObject;
			return gameObject.active && !gameObject.destroyed;
		}

		/// <summary>Destroys every object that DontDestroyOnLoad did not keep, then builds the scene through the host's loader.</summary>
		static void LoadLevel()
		{
			string levelName = pendingLevel;
			pendingLevel = null;
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (!IsKept(gameObject.transform))
				{
					Remove(gameObject);
				}
			}
			Print("level loaded: " + levelName);
			// As a scene's objects are deserialized first, Awake waits until the whole scene is built.
			loading = true;
			try
			{
				Application.sceneLoader(levelName);
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (gameObject.active)
				{
					Awaken(gameObject);
				}
			}
		}

		static bool IsKept(Transform transform)
		{
			return transform != null && (transform.gameObject.kept || IsKept(transform.parent));
		}

		internal static void Remove(GameObject gameObject)
		{
			gameObject.destroyed = true;
			objects.Remove(gameObject);
			foreach (Transform child in gameObject.transform.children.ToArray())
			{
				Remove(child.gameObject);
			}
		}

		internal static void Awaken(GameObject gameObject)
		{
			if (loading)
			{
				return;
			}
			foreach (Component component in gameObject.components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && !behaviour.awoken && !gameObject.destroyed)
				{
					behaviour.awoken = true;
					Call(behaviour, "Awake");
				}
			}
		}

		/// <summary>Calls the target's method of that name without parameters, public or not, if it has one.</summary>
		internal static void Call(object target, string methodName)
		{
			Type type = target.GetType();
			string key = type.FullName + "." + methodName;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
				{
					method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[key] = method;
			}
			if (method != null)
			{
				method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		internal static void Print(string line)
		{
			Console.WriteLine(line);
		}
	}
}
