// Stand-in for the Unity engine's player loop and the host's side of input, written for this
// project (not Unity's code). Frame runs one frame: Start once for each new behaviour, Update for
// each enabled behaviour on an active object, then coroutines, then the Invokes that are due.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		private static float time;
		private static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		private static readonly List<(MonoBehaviour owner, IEnumerator routine)> startedThisFrame = new List<(MonoBehaviour, IEnumerator)>();
		private static readonly List<(MonoBehaviour owner, MethodInfo method, float due)> invokes = new List<(MonoBehaviour, MethodInfo, float)>();

		// Input given here is seen by the scripts during the next frame only.
		private static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		private static bool nextPointerDown, nextPointerUp;
		private static Vector3 nextPointerPosition;

		public static void PressKey(KeyCode key)
		{
			nextKeys.Add(key);
		}

		public static void PressPointer(Vector3 position)
		{
			nextPointerDown = true;
			nextPointerPosition = position;
		}

		public static void ReleasePointer(Vector3 position)
		{
			nextPointerUp = true;
			nextPointerPosition = position;
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			Input.keysDown = new HashSet<KeyCode>(nextKeys);
			Input.pointerDown = nextPointerDown;
			Input.pointerUp = nextPointerUp;
			Input.mousePosition = nextPointerPosition;
			nextKeys.Clear();
			nextPointerDown = nextPointerUp = false;

			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (Runs(behaviour) && !behaviour.started)
				{
					behaviour.started = true;
					behaviour.Send("Start");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (Runs(behaviour) && behaviour.started)
				{
					behaviour.Send("Update");
				}
			}

			// Every yield waits one frame; the game only yields null.
			foreach (var coroutine in coroutines.ToArray())
			{
				if (coroutines.Contains(coroutine) && !coroutine.routine.MoveNext())
				{
					coroutines.Remove(coroutine);
				}
			}
			coroutines.AddRange(startedThisFrame);
			startedThisFrame.Clear();

			foreach (var invoke in invokes.Where(i => i.due <= time).ToArray())
			{
				invokes.Remove(invoke);
				invoke.method.Invoke(invoke.owner, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		// Empties the scene: objects, coroutines, Invokes, time and input.
		public static void Reset()
		{
			GameObject.all.Clear();
			coroutines.Clear();
			startedThisFrame.Clear();
			invokes.Clear();
			time = 0;
			nextKeys.Clear();
			nextPointerDown = nextPointerUp = false;
		}

		internal static void AddCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			// Runs at once up to its first yield, then resumes from the next frame on.
			if (routine.MoveNext())
			{
				startedThisFrame.Add((owner, routine));
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			coroutines.RemoveAll(c => c.owner == owner);
			startedThisFrame.RemoveAll(c => c.owner == owner);
		}

		internal static void AddInvoke(MonoBehaviour owner, MethodInfo method, float delay)
		{
			invokes.Add((owner, method, time + delay));
		}

		private static IEnumerable<MonoBehaviour> Behaviours()
		{
			return GameObject.all.ToArray().SelectMany(o => o.Components).OfType<MonoBehaviour>();
		}

		private static bool Runs(MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.activeSelf;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode
	{
		LeftArrow,
		RightArrow
	}

	public static class Input
	{
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static bool pointerDown, pointerUp;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && pointerDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && pointerUp;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// Kept in memory for as long as the program runs.
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}
}
