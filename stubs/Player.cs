// Part of the stand-in for the Unity engine: what a host needs to run the game's scripts without
// Unity. It runs the player loop in frames of game time, builds a loaded scene's pieces (the scenes
// themselves are engine data and are not written) and puts scripts into a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Player
	{
		public const float frameTime = 1f / 60;

		/// <summary>The scenes in build order: Application.LoadLevel(int) goes through it.</summary>
		public static readonly string[] buildList = { "MainMenu", "LevelSelect", "Level1", "Level2", "Level3", "Level4", "Level5", "Level6",
			"Level7", "Level8", "Level9", "Level10", "Level11", "Level12" };

		/// <summary>The live objects, in the order they were made.</summary>
		internal static readonly List<GameObject> objects = new List<GameObject>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double until;
			public int frame;
		}

		static readonly List<Routine> routines = new List<Routine>();
		static int frames;
		static int spots;

		/// <summary>Game time in seconds.</summary>
		public static double time
		{
			get { return frames * (double)frameTime; }
		}

		/// <summary>The live objects, for the host.</summary>
		public static GameObject[] Objects()
		{
			return objects.ToArray();
		}

		/// <summary>Runs the game for at least that many seconds of game time.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Ceiling(seconds / frameTime - 1e-3); i > 0; i--)
				Frame();
		}

		/// <summary>One frame: Start for scripts not yet started, Update, then time moves on and the
		/// coroutines whose wait has run out resume.</summary>
		public static void Frame()
		{
			Input.down.UnionWith(Input.pressed);
			Input.pressed.Clear();
			var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var script in scripts)
				if (Live(script) && script.enabled && !script.started)
				{
					script.started = true;
					Call(script, "Start");
				}
			foreach (var script in scripts)
				if (Live(script) && script.enabled)
					Call(script, "Update");
			frames++;
			foreach (var routine in routines.ToList())
			{
				if (!Live(routine.owner))
					routines.Remove(routine);
				else if (routine.frame < frames && routine.until <= time + 1e-6 && !Step(routine))
					routines.Remove(routine);
			}
			Input.down.Clear();
		}

		static bool Live(Component component)
		{
			return !component.gameObject.destroyed && component.gameObject.components.Contains(component);
		}

		static void Call(Component script, string message)
		{
			var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		/// <summary>A coroutine runs up to its first yield at once.</summary>
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			if (Step(routine))
				routines.Add(routine);
		}

		static bool Step(Routine routine)
		{
			if (!routine.body.MoveNext())
				return false;
			routine.frame = frames;
			routine.until = time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
			return true;
		}

		/// <summary>Unity calls Awake when a script is put into a scene, after its fields are filled; a C#
		/// script's Main it does not call.</summary>
		internal static void Awake(Component component)
		{
			if (component is MonoBehaviour)
				Call(component, "Awake");
		}

		/// <summary>A loaded scene's pieces: "explode" hidden, and a "Manager" carrying the script named
		/// after the scene, where there is one.</summary>
		internal static void BuildScene(string scene)
		{
			Piece("explode").GetComponent<CanvasGroup>().alpha = 0;
			var script = Script(scene);
			if (script != null)
				Add(script, "Manager");
		}

		/// <summary>The MonoBehaviour class of that name among the assemblies that use this stand-in and
		/// those they reference, or null.</summary>
		public static Type Script(string name)
		{
			var stubs = typeof(Player).Assembly.GetName().Name;
			var users = AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetReferencedAssemblies().Any(r => r.Name == stubs)).ToList();
			return users.Concat(users.SelectMany(a => a.GetReferencedAssemblies()).Select(Assembly.Load))
				.Where(a => a.GetReferencedAssemblies().Any(r => r.Name == stubs)).SelectMany(a => a.GetExportedTypes())
				.FirstOrDefault(t => t.Name == name && typeof(MonoBehaviour).IsAssignableFrom(t));
		}

		/// <summary>Puts a new piece carrying that script into the scene, its public fields filled as
		/// Unity fills them from a scene.</summary>
		public static MonoBehaviour Add(Type script, string name, string tag = "Untagged")
		{
			var piece = Piece(name);
			piece.tag = tag;
			var added = (MonoBehaviour)piece.Attach(script);
			foreach (var field in script.GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (field.GetValue(added) == null)
					field.SetValue(added, Fill(field.FieldType, field.Name, piece));
			Awake(added);
			return added;
		}

		/// <summary>A field's value: a fresh piece (or its component) named after the field, the Manager
		/// piece itself for a GameObject named Manager, a blank sprite, or 20 of them for an array.</summary>
		static object Fill(Type type, string name, GameObject manager)
		{
			if (type == typeof(Vector3[]))
				return new Vector3[20];
			if (type.IsArray && Fill(type.GetElementType(), name + "[0]", manager) is object first)
			{
				var array = Array.CreateInstance(type.GetElementType(), 20);
				array.SetValue(first, 0);
				for (int i = 1; i < 20; i++)
					array.SetValue(Fill(type.GetElementType(), name + "[" + i + "]", manager), i);
				return array;
			}
			if (type == typeof(Sprite))
				return new Sprite(name);
			if (type == typeof(GameObject))
				return name == "Manager" ? manager : Piece(name);
			if (typeof(Component).IsAssignableFrom(type))
				return Piece(name).GetComponent(type);
			return null;
		}

		/// <summary>A UI piece on a spot of its own, 100x100, shown and taking touches.</summary>
		static GameObject Piece(string name)
		{
			var piece = new GameObject(name, typeof(RectTransform), typeof(CanvasGroup), typeof(Image), typeof(AudioSource), typeof(Animator));
			piece.transform.position = new Vector3(spots % 10 * 150, spots / 10 * 150, 0);
			spots++;
			return piece;
		}
	}
}
