/*
 * Stand-in for the Unity engine (not Unity's code): objects, components, behaviours and the
 * messages the engine sends them, written from how the game's scripts call them. In the manner of
 * Unity 3, active is each object's own flag, and SetActiveRecursively sets the children too.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int lastInstanceID;
		readonly int instanceID = ++lastInstanceID;
		public string name = string.Empty;

		public int GetInstanceID()
		{
			return instanceID;
		}

		/// <summary>Destroys a game object with its children.</summary>
		public static void Destroy(Object obj)
		{
			Engine.Remove((GameObject)obj);
		}

		/// <summary>The first component of that type in the world, on an active object or not.</summary>
		public static T FindObjectOfType<T>() where T : Component
		{
			foreach (GameObject gameObject in Engine.objects)
			{
				T component = gameObject.GetComponent<T>();
				if (component != null)
				{
					return component;
				}
			}
			return null;
		}

		/// <summary>Keeps the object, with its children, through Application.LoadLevel.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
			gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		internal bool destroyed;
		bool isActive = true;
		public int layer;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>Awake runs on the first activation, or at once for a component added to an active object.</summary>
		public bool active
		{
			get { return isActive; }
			set
			{
				isActive = value;
				if (value)
				{
					Engine.Awaken(this);
				}
			}
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.SetActiveRecursively(state);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.requiredType) == null)
				{
					AddComponent(required.requiredType);
				}
			}
			Component component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			if (isActive)
			{
				Engine.Awaken(this);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
			{
				if (type.IsInstanceOfType(component))
				{
					return component;
				}
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
			{
				if (component is T)
				{
					found.Add((T)component);
				}
			}
			foreach (Transform child in transform.children)
			{
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		/// <summary>Calls the named method on every component of this object and of its active children.</summary>
		public void BroadcastMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				Engine.Call(component, methodName);
			}
			foreach (Transform child in transform.children.ToArray())
			{
				if (child.gameObject.active)
				{
					child.gameObject.BroadcastMessage(methodName);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public GUITexture guiTexture
		{
			get { return GetComponent<GUITexture>(); }
		}

		public ParticleEmitter particleEmitter
		{
			get { return GetComponent<ParticleEmitter>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		readonly List<IEnumerator> coroutines = new List<IEnumerator>();

		/// <summary>Runs the routine up to its first yield; the frames resume it.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				coroutines.Add(routine);
			}
		}

		public void StopAllCoroutines()
		{
			coroutines.Clear();
		}

		internal void ResumeCoroutines()
		{
			foreach (IEnumerator routine in coroutines.ToArray())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				if (!coroutines.Contains(routine) || (wait != null && (wait.seconds -= Time.deltaTime) > 0f))
				{
					continue;
				}
				if (!routine.MoveNext())
				{
					coroutines.Remove(routine);
				}
			}
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		/// <summary>World position: the parents' offsets added up (no rotation or scale).</summary>
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type requiredType;

		public RequireComponent(Type requiredType)
		{
			this.requiredType = requiredType;
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}
}
