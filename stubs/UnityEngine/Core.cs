// Stand-in for the Unity engine's object model, written for this project (not Unity's code):
// game objects, components and behaviours, with the messages Awake, OnEnable, Start and Update
// found by name as Unity finds them. Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Textures and sprites here hold only managed memory, so there is nothing to free.
		public static void DestroyImmediate(Object obj)
		{
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		private readonly List<Component> components = new List<Component>();

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			all.Add(this);
		}

		internal IEnumerable<Component> Components => components.ToArray();

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			// Components the type requires come first, so they are there for its Awake.
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(require.requiredType) == null)
				{
					AddComponent(require.requiredType);
				}
			}

			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (activeSelf && component is MonoBehaviour behaviour)
			{
				behaviour.Wake();
			}
			return component;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		private Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public void SetActive(bool value)
		{
			if (value == activeSelf)
			{
				return;
			}
			activeSelf = value;
			foreach (Component component in Components)
			{
				if (component is MonoBehaviour behaviour)
				{
					if (value)
					{
						behaviour.Wake();
					}
					else
					{
						// As in Unity, deactivating an object stops the coroutines of its behaviours.
						Host.StopCoroutines(behaviour);
					}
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

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		private bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Host.AddInvoke(this, FindMethod(methodName), time);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Host.AddCoroutine(this, routine);
		}

		// Awake the first time the object is active, then OnEnable each time it becomes active.
		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Send("Awake");
			}
			if (enabled)
			{
				Send("OnEnable");
			}
		}

		// Calls a parameterless method of that name, public or not, declared on this type or a base.
		internal void Send(string methodName)
		{
			FindMethod(methodName)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal MethodInfo FindMethod(string methodName)
		{
			if (!methods.TryGetValue((GetType(), methodName), out MethodInfo method))
			{
				for (Type type = GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
				{
					method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[(GetType(), methodName)] = method;
			}
			return method;
		}
	}

	// There is no parenting here, so local and world position are one value.
	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion localRotation { get; set; }

		public Vector3 localPosition
		{
			get { return position; }
			set { position = value; }
		}

		// Moves along the object's own rotated axes, as Unity's default Space.Self does.
		public void Translate(Vector3 translation)
		{
			position = position + localRotation * translation;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type requiredType;

		public RequireComponent(Type requiredType)
		{
			this.requiredType = requiredType;
		}
	}
}
