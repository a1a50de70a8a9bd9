/*
 * Stand-in for the Unity engine (not Unity's code): time, screen, input, picking, the immediate
 * GUI, level loading, saved preferences and the log. What Unity reads off the machine are plain
 * values here, which the host or a test may set.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Game seconds of the current frame: frameTime × timeScale.</summary>
		public static float deltaTime;
		public static float timeScale = 1f;
		/// <summary>Real seconds, whatever timeScale is.</summary>
		public static float realtimeSinceStartup;
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static bool fullScreen;
		public static bool showCursor = true;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class SystemInfo
	{
		public static int graphicsShaderLevel = 30;
	}

	public enum RuntimePlatform
	{
		WindowsPlayer,
		LinuxPlayer
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		/// <summary>Stand-in only: the host's builder of a scene by its name.</summary>
		public static Action<string> sceneLoader;
		/// <summary>Stand-in only: set by Quit, read by the host to end its run.</summary>
		public static bool isQuitRequested;

		/// <summary>The level is loaded at the start of the next frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void Quit()
		{
			isQuitRequested = true;
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	/// <summary>The host sets the pointer, the left button and a released key for the next frame.</summary>
	public static class Input
	{
		static bool held;
		static bool heldLastFrame;
		static KeyCode releasedKey;

		public static Vector3 mousePosition { get; set; }

		public static void SetMouseButton(bool down)
		{
			held = down;
		}

		public static void ReleaseKey(KeyCode key)
		{
			releasedKey = key;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && held;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && heldLastFrame && !held;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return key == releasedKey;
		}

		internal static void EndFrame()
		{
			heldLastFrame = held;
			releasedKey = KeyCode.None;
		}
	}

	public class Collider : Component
	{
	}

	/// <summary>A box of size around the object's position plus center, in world units (no rotation or scale).</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	/// <summary>A plain orthographic view along +z: one world unit a pixel, the screen's centre on the camera.</summary>
	public class Camera : Behaviour
	{
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 offset = new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0f);
			return new Ray(transform.position + offset, Vector3.forward);
		}
	}

	public static class Physics
	{
		/// <summary>Finds the nearest box collider of an active object, on a layer in the mask, that a ray along +z meets.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool isHit = false;
			foreach (GameObject gameObject in Engine.objects)
			{
				BoxCollider box = gameObject.GetComponent<BoxCollider>();
				if (box == null || !gameObject.active || (layerMask & (1 << gameObject.layer)) == 0)
				{
					continue;
				}
				Vector3 centre = gameObject.transform.position + box.center;
				float hitDistance = centre.z - box.size.z / 2f - ray.origin.z;
				if (Math.Abs(ray.origin.x - centre.x) <= box.size.x / 2f && Math.Abs(ray.origin.y - centre.y) <= box.size.y / 2f
					&& hitDistance >= 0f && hitDistance <= distance && (!isHit || hitDistance < hitInfo.distance))
				{
					hitInfo.transform = gameObject.transform;
					hitInfo.distance = hitDistance;
					isHit = true;
				}
			}
			return isHit;
		}
	}

	/// <summary>Called once a frame from OnGUI. GUI rectangles count y from the top of the screen, the pointer from the bottom.</summary>
	public static class GUI
	{
		public static Color color = Color.white;
		static Vector2 groupOffset;
		static HashSet<string> shownLastFrame = new HashSet<string>();
		static HashSet<string> shownThisFrame = new HashSet<string>();

		public static void BeginGroup(Rect position)
		{
			groupOffset = new Vector2(position.x, position.y);
		}

		public static void EndGroup()
		{
			groupOffset = Vector2.zero;
		}

		public static void Label(Rect position, string text)
		{
			Show("label: " + text);
		}

		/// <summary>True in the frame the left button is released inside it.</summary>
		public static bool Button(Rect position, string text)
		{
			Show("button: " + text);
			Rect onScreen = new Rect(position.x + groupOffset.x, position.y + groupOffset.y, position.width, position.height);
			Vector2 pointer = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			return Input.GetMouseButtonUp(0) && onScreen.Contains(pointer);
		}

		static void Show(string line)
		{
			if (shownThisFrame.Add(line) && !shownLastFrame.Contains(line))
			{
				Engine.Print(line);
			}
		}

		internal static void Clear()
		{
			shownLastFrame.Clear();
			shownThisFrame.Clear();
		}

		internal static void EndFrame()
		{
			shownLastFrame = shownThisFrame;
			shownThisFrame = new HashSet<string>();
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			object value;
			return prefs.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object value;
			return prefs.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			prefs[key] = value;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print(message.ToString());
		}
	}
}
