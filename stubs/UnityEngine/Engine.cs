// A plain stand-in for the Unity engine: scene objects, behaviours and their messages, coroutines,
// invokes, a fixed-step frame loop, input, levels and logs. It leaves out rendering, physics,
// audio, editor data and everything the scripts do not call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			// Only a GameObject is destroyed here, at once, along with its coroutines and invokes;
			// Unity waits until after the current frame's updates and also destroys a component
			// passed alone, which here does nothing.
			if (obj is GameObject go)
			{
				Engine.scene.Remove(go);
				Engine.routines.RemoveAll(r => r.owner.gameObject == go);
			}
		}
	}

	public class GameObject : Object
	{
		List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour && activeSelf)
			{
				Engine.Send(behaviour, "Awake");
			}
			return component;
		}

		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.activeSelf && o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.routines.Add(new Engine.Routine { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke() => Engine.routines.RemoveAll(r => r.owner == this && r.method != null);
	}

	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public string method;
			public float due;
			public float rate;
		}

		public static List<GameObject> scene = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static int frames, levelFrames;

		// Calls an engine message by name, as the engine does; a returned IEnumerator runs as a coroutine.
		public static bool Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			// GetMethod finds only public methods, unlike Unity, which also calls private message
			// methods such as a private Update.
			var method = behaviour.GetType().GetMethod(message);
			if (method == null)
			{
				return false;
			}
			if (method.Invoke(behaviour, args) is IEnumerator routine)
			{
				behaviour.StartCoroutine(routine);
			}
			return true;
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator steps)
		{
			if (steps.MoveNext())
			{
				var wait = steps.Current as WaitForSeconds;
				routines.Add(new Routine { owner = owner, steps = steps, due = Time.time + (wait == null ? 0 : wait.seconds) });
			}
		}

		public static void Frame()
		{
			frames++;
			foreach (var message in new[] { "Start", "Update", "LateUpdate" })
			{
				foreach (var behaviour in scene.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
				{
					if (behaviour.gameObject.activeSelf && scene.Contains(behaviour.gameObject) && behaviour.started == (message != "Start"))
					{
						behaviour.started = true;
						Send(behaviour, message);
					}
				}
			}
			foreach (var routine in routines.ToList())
			{
				if (routines.Contains(routine) && routine.due <= Time.time + 0.001f)
				{
					routines.Remove(routine);
					if (routine.steps != null)
					{
						Resume(routine.owner, routine.steps);
					}
					else
					{
						routine.due += routine.rate;
						routines.Add(routine);
						Send(routine.owner, routine.method);
					}
				}
			}
			Input.EndFrame();
		}

		public static void Run(float seconds)
		{
			for (var i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
			{
				Frame();
			}
		}
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
		/// <summary>
		/// Time advances a fixed 0.02 s per frame run, not with the clock as in Unity.
		/// </summary>
		public static float time => Engine.frames * deltaTime;
		public static float timeSinceLevelLoad => (Engine.frames - Engine.levelFrames) * deltaTime;
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}

	public static class Application
	{
		// How each level is built: engine scenes are not written, so the host registers them here.
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static bool isPlaying = true;

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			isPlaying = false;
		}

		public static void LoadLevel(string name)
		{
			foreach (var o in Engine.scene.ToList())
			{
				Object.Destroy(o);
			}
			Engine.levelFrames = Engine.frames;
			Debug.Log("LoadLevel " + name);
			levels[name]();
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary
	}

	public struct Touch
	{
		public TouchPhase phase;
	}

	// Input is set by the host for a frame; a button press or release and a touch's Began phase last one frame.
	public static class Input
	{
		public static bool mouseDown;
		public static bool mouseUp;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		/// <summary>
		/// Any button number reads the same flag, unlike Unity, which tracks each button
		/// separately.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => mouseDown;
		public static bool GetMouseButtonUp(int button) => mouseUp;

		internal static void EndFrame()
		{
			mouseDown = mouseUp = false;
			for (var i = 0; i < touches.Length; i++)
			{
				touches[i].phase = TouchPhase.Stationary;
			}
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}
}
