// Stand-in for the Unity engine: the members that src/Ads.cs uses. AddComponent runs Start as a coroutine,
// WaitForSeconds moves the clock on at once, and LoadLevel throws off the main thread (on one with no context).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public class Object {
		static List<Object> objects = new List<Object>();

		public Object()
		{
			objects.Add(this);
		}

		/// <summary>
		/// Only null is false here; in Unity a destroyed object is false too.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public static Object FindObjectOfType(Type type)
		{
			return objects.Find(type.IsInstanceOfType);
		}

		/// <summary>
		/// Empty here, as the stub destroys nothing; in Unity it keeps the object through a level
		/// load.
		/// </summary>
		public static void DontDestroyOnLoad(Object o)
		{
		}
	}

	public class GameObject : Object {
		public string name;

		public GameObject(string name)
		{
			this.name = name;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			MethodInfo start = typeof(T).GetMethod("Start", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			IEnumerator routine = start.Invoke(component, null) as IEnumerator;
			while (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				if (wait != null)
					Time.timeSinceLevelLoad += wait.seconds;
			}
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component {
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// The player's main-thread context: what is posted to it runs at ExecuteTasks.
	public class UnitySynchronizationContext : SynchronizationContext {
		static ConcurrentQueue<Action> tasks = new ConcurrentQueue<Action>();

		public override void Post(SendOrPostCallback callback, object state)
		{
			tasks.Enqueue(() => callback(state));
		}

		public static void ExecuteTasks()
		{
			Action task;
			while (tasks.TryDequeue(out task))
				task();
		}
	}

	public static class Time {
		public static float timeSinceLevelLoad;
	}

	public static class Application {
		public static string loadedLevelName;

		/// <summary>
		/// Unlike Unity, no objects are unloaded here.
		/// </summary>
		public static void LoadLevel(string name)
		{
			if (SynchronizationContext.Current == null)
				throw new InvalidOperationException("LoadLevel can only be called from the main thread");
			loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
			Debug.Log("LoadLevel " + name);
		}
	}

	public static class Debug {
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}
	}
}

namespace UnityEngine.UI
{
}
