// The host: does Unity's part on the engine stand-in. It loads a scene, then passes a player's typed
// actions to the scripts as the scene's buttons and drag triggers do, and tells what changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Each live piece's last reported state, keyed by object reference; clearing it on a scene
	/// load makes the new scene's pieces a silent baseline instead of "added" lines.
	/// </summary>
	static readonly Dictionary<GameObject, string[]> seen = new Dictionary<GameObject, string[]>();
	/// <summary>
	/// The "explode" piece seen at the last report; LoadLevel builds a new one each time, so a
	/// different reference marks a load.
	/// </summary>
	static GameObject scene;
	static float volume = AudioListener.volume;
	/// <summary>
	/// Set by Application.quitting; the loop stops after the report for the line that quit.
	/// </summary>
	static bool quit;

	public static void Main(string[] args)
	{
		Application.quitting += () => quit = true;
		if (args.Length > 0)
			Application.LoadLevel(args[0]);
		else
			Application.LoadLevel(0);
		// One frame runs before the first report, so the scripts' Start and first Update have run
		// and their result becomes the baseline.
		Player.Frame();
		Report();
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			// A throwing command or frame prints only its message and play goes on; the frame is
			// skipped if the command throws, and the report still shows changes made before the
			// throw.
			try
			{
				Do(words);
				Player.Frame();
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
			Report();
		}
	}

	static void Do(string[] words)
	{
		// Keywords only count with their word count, so "drag X" falls through to Call on a piece
		// named drag.
		if (words[0] == "drag" && words.Length == 3)
		{
			var piece = Piece(words[1]);
			Input.mousePosition = Piece(words[2]).transform.position;
			// A SwipeObject wins where present; otherwise a dragObject is added if missing, which
			// runs its Awake through AddComponent.
			if (piece.GetComponent<SwipeObject>() is SwipeObject swipe)
				swipe.OnDrag();
			else
				(piece.GetComponent<dragObject>() ?? piece.AddComponent<dragObject>()).OnDrag();
		}
		else if (words[0] == "add" && words.Length >= 3)
			Player.Add(Player.Script(words[1]) ?? throw new ArgumentException("no script " + words[1]), words[2], words.Length > 3 ? words[3] : "Untagged");
		else if (words[0] == "key" && words.Length == 2)
			Input.PressKey(Enum.TryParse(words[1], out KeyCode key) ? key : throw new ArgumentException("no key " + words[1]));
		else if (words[0] == "wait" && words.Length == 2)
			Player.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
		else if (words.Length == 2 || words.Length == 3)
			Call(Piece(words[0]), words[1], words.Skip(2).ToArray());
		else
			throw new ArgumentException("commands: <piece> <method> [argument], drag <piece> <target>, add <script> <name> [tag], key <KeyCode>, wait <seconds>");
	}

	/// <summary>What a button or event trigger wired to that method does: the first component of the
	/// piece with a public method of that name and number of parameters is called.</summary>
	static void Call(GameObject piece, string name, string[] args)
	{
		foreach (var component in piece.GetComponents<Component>())
		{
			// Only public methods, matched by name and parameter count alone, so among overloads
			// with equal counts the first that GetMethods lists is used.
			var method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
			if (method == null)
				continue;
			var parameters = method.GetParameters().Select((p, i) => Argument(p.ParameterType, args[i])).ToArray();
			// DoNotWrapExceptions lets the script's own exception message reach the console
			// instead of a TargetInvocationException's.
			method.Invoke(component, System.Reflection.BindingFlags.DoNotWrapExceptions, null, parameters, null);
			return;
		}
		throw new ArgumentException(piece.name + " has no method " + name + " taking " + args.Length + " argument(s)");
	}

	static object Argument(Type type, string text)
	{
		if (type == typeof(Transform))
			return Piece(text).transform;
		if (type == typeof(string))
			return text;
		// ChangeType uses the invariant culture: "1" becomes int 1 for addEgg, while "1.5" for an
		// int throws.
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static GameObject Piece(string name)
	{
		return GameObject.Find(name) ?? throw new ArgumentException("no piece named " + name);
	}

	/// <summary>A line for each piece whose state changed, for the volume, a scene loaded and quitting.</summary>
	static void Report()
	{
		var explode = GameObject.Find("explode");
		bool loaded = explode != scene;
		if (loaded)
		{
			scene = explode;
			seen.Clear();
			Console.WriteLine("scene " + Application.loadedLevelName + " loaded");
		}
		var live = Player.Objects();
		foreach (var gone in seen.Keys.Except(live).ToList())
		{
			Console.WriteLine(gone.name + ": gone");
			seen.Remove(gone);
		}
		foreach (var piece in live)
		{
			var state = State(piece);
			if (seen.TryGetValue(piece, out var before))
			{
				// Entries compare by position; State always returns seven, so only the changed
				// ones print, e.g. "Eggs[0]: at (x, y, 0)".
				var changes = state.Where((s, i) => s != before[i]).ToArray();
				if (changes.Length > 0)
					Console.WriteLine(piece.name + ": " + string.Join(", ", changes));
			}
			else if (!loaded)
				Console.WriteLine(piece.name + ": added");
			seen[piece] = state;
		}
		if (AudioListener.volume != volume)
		{
			volume = AudioListener.volume;
			Console.WriteLine("volume " + volume);
		}
		if (quit)
			Console.WriteLine("the game quits");
	}

	static string[] State(GameObject piece)
	{
		var group = piece.GetComponent<CanvasGroup>();
		var animator = piece.GetComponent<Animator>();
		var sound = piece.GetComponent<AudioSource>();
		// Seven entries in fixed order, empty for a missing component so positions line up between
		// reports; alpha 0 reads "hidden", 1 "shown", 0.5 "shown 0.50".
		return new[]
		{
			group == null ? "" : group.alpha == 0 ? "hidden" : "shown" + (group.alpha < 1 ? " " + group.alpha.ToString("0.00") : ""),
			group == null ? "" : group.interactable ? "interactable" : "not interactable",
			group == null ? "" : group.blocksRaycasts ? "draggable" : "not draggable",
			"sprite " + piece.GetComponent<Image>()?.sprite?.name,
			animator == null ? "" : "animation " + (animator.state ?? "none") + (animator.enabled ? "" : " (off)"),
			sound == null ? "" : sound.isPlaying ? "sound playing" : "sound stopped",
			"at " + piece.transform.position
		};
	}
}
