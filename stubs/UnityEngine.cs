// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI), which can't be had here. It is not a
// rebuilt engine: it holds the members that the game's scripts call, with plain behaviour, and
// Player.cs holds what a host needs to run them (the player loop, scene loading, input).
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static void Destroy(Object obj)
		{
			if (obj is Component component)
				component.gameObject.components.Remove(component);
			else if (obj is GameObject gameObject && Player.objects.Remove(gameObject))
				gameObject.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		internal bool destroyed;

		/// <summary>Makes a live object; a Transform type among the components (a RectTransform for a UI
		/// object) stands in for its plain Transform.</summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)AddComponent(components.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform));
			foreach (var type in components.Where(type => !typeof(Transform).IsAssignableFrom(type)))
				AddComponent(type);
			Player.objects.Add(this);
		}

		public Component AddComponent(Type type)
		{
			var component = Attach(type);
			Player.Awake(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component Attach(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public static GameObject Find(string name)
		{
			return Player.objects.FirstOrDefault(o => o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Player.objects.Where(o => o.tag == tag).ToArray();
		}

		/// <summary>Calls the method of that name on each script of this object, with the value where it
		/// takes one; a message that no script takes is an error, as in Unity.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
			{
				var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null)
					continue;
				var parameters = method.GetParameters();
				var args = parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType) };
				method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
				received = true;
			}
			if (!received)
				throw new MissingMethodException("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Player.StartCoroutine(this, routine);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
	}

	public class RectTransform : Transform
	{
		public Rect rect { get; set; } = new Rect { width = 100, height = 100 };
	}

	public struct Rect
	{
		public float width;
		public float height;
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public class CanvasGroup : Component
	{
		float shown = 1;

		public float alpha
		{
			get { return shown; }
			set { shown = Math.Clamp(value, 0f, 1f); }
		}

		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
	}

	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>The state last played, for the host to show.</summary>
		public string state { get; private set; }

		public void Play(string stateName)
		{
			state = stateName;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		/// <summary>The pointer, in screen pixels; the host sets it.</summary>
		public static Vector3 mousePosition { get; set; }

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		/// <summary>For the host: the key is down during the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			pressed.Add(key);
		}
	}

	public static class Application
	{
		/// <summary>Raised by Quit, for the host.</summary>
		public static event Action quitting;

		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get; private set; }

		public static void Quit()
		{
			quitting?.Invoke();
		}

		public static void LoadLevel(int index)
		{
			LoadLevel(Player.buildList[index]);
		}

		/// <summary>Destroys every object that DontDestroyOnLoad did not keep and builds the scene as
		/// Player.BuildScene does.</summary>
		public static void LoadLevel(string name)
		{
			int index = Array.IndexOf(Player.buildList, name);
			if (index < 0)
				throw new ArgumentException("Scene '" + name + "' is not in the build list");
			foreach (var gameObject in Player.objects.Where(o => !o.kept).ToList())
				Object.Destroy(gameObject);
			loadedLevel = index;
			loadedLevelName = name;
			Player.BuildScene(name);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite { get; set; }
	}
}
