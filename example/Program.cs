/*
 * Plays the game from typed commands: Main asks for Home and runs one frame, because a requested
 * scene is built only at the end of a frame, then hands each input line to Run. Run picks the
 * action from the verb and the word count, moves the mouse or calls a script method, and advances
 * frames. Show draws the active level as characters and lists the active UI.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of Unity's engine: loads Home, runs frames and passes on typed commands, one a
/// line, until the input ends or the game quits.
/// </summary>
public static class Program {
	const string Help = "commands: click <Script>.<method> [n] | press <x> <y> | drag <x> <y> | release | wait <seconds> | show";

	public static void Main() {
		Scenes.Register();
		UnityEngine.SceneManagement.SceneManager.LoadScene("Home");
		Engine.Frame();
		Console.WriteLine(Help);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
			// A bad number makes int.Parse or float.Parse throw FormatException; the help is
			// printed and the loop goes on with the next line.
			try { Run(line); }
			catch (FormatException) { Console.WriteLine(Help); }
		}
		Engine.Flush();
	}

	/// <summary>Carries out one command line.</summary>
	public static void Run(string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// The key joins the verb and the word count: "click LevelSelector.GotoLevel 4" gives
		// "click/3". A known verb with the wrong count falls to the default.
		switch (w[0] + "/" + w.Length) {
			case "click/2":
			case "click/3":
				// The optional third word becomes the method's single int argument.
				Click(w[1], w.Skip(2).Select(int.Parse).Cast<object>().ToArray());
				break;
			case "press/3":
			case "drag/3":
				// Holds the mouse on the centre of cell (x, y). SetMouse reports a press only when
				// the button was up, so drag moves an existing press. For example, press 1 1 gives
				// (-3.32, -1.72).
				Input.SetMouse(Scenes.Cell(int.Parse(w[1]), int.Parse(w[2])), true);
				Engine.Frame();
				break;
			case "release/1":
				Input.SetMouse(Input.mousePosition, false);
				Engine.Frame();
				break;
			case "wait/2":
				// One frame is 1/60 s, so wait 0.5 runs 30 frames. The invariant culture reads
				// "0.5" the same in any locale.
				for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) * 60); i > 0 && !Engine.QuitRequested; i--) Engine.Frame();
				break;
			case "show/1":
				Engine.Flush();
				Console.Write(Show());
				break;
			default:
				Console.WriteLine(Help);
				break;
		}
		Engine.Flush();
	}

	/// <summary>
	/// A button press: the public method, on the active object of that script; then two frames, so
	/// that a scene that it loads has started.
	/// </summary>
	static void Click(string target, object[] args) {
		string[] parts = target.Split('.');
		// The type is looked up by name in the assembly that holds Pig, so only the game's scripts
		// can be targets.
		var type = typeof(Pig).Assembly.GetType(parts[0]);
		// Only components on active objects are found, so the script on a hidden panel reports "no
		// active".
		var script = type == null ? null : UnityEngine.Object.FindObjectsOfType(type).FirstOrDefault();
		if (script == null) {
			Console.WriteLine("no active " + parts[0]);
			return;
		}
		var method = type.GetMethod(parts[parts.Length - 1]);
		if (method == null) {
			Console.WriteLine("no method " + target);
			return;
		}
		method.Invoke(script, args);
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>The board, top row first, then the active UI with its texts and sprites.</summary>
	public static string Show() {
		var view = new StringBuilder();
		var level = UnityEngine.Object.FindObjectOfType<Level>();
		if (level != null) {
			var cells = new Dictionary<(int, int), char>();
			// Where parts share a cell, the character later in this string wins. A gate cell also
			// holds a wall, so G beats #, an egg hides a path dot, and the pig beats everything.
			const string rank = " .#Gs^*oWIP";
			void Mark(Vector3 p, char c) {
				// Inverts Scenes.Cell and rounds to the nearest cell, so (-3.32, -1.72) gives (1,
				// 1).
				var key = ((int)Math.Round((p.x - Scenes.Origin.x) / Scenes.Offset), (int)Math.Round((p.y - Scenes.Origin.y) / Scenes.Offset));
				if (!cells.TryGetValue(key, out char old) || rank.IndexOf(old) < rank.IndexOf(c)) cells[key] = c;
			}
			for (int i = 0; i < level.transform.childCount; i++) {
				var part = level.transform.GetChild(i).gameObject;
				// Any other child is taken as a spike: ^ when its renderer shows the on sprite, s
				// otherwise.
				char c = part.name switch {
					"board" => '.', "wall" => '#', "gate" => 'G', "egg" => 'o', "wood" => 'W', "ice" => 'I',
					_ => part.GetComponent<SpriteRenderer>().sprite == part.GetComponent<Spike>()._on_sprite ? '^' : 's',
				};
				Mark(part.transform.position, c);
			}
			foreach (SpriteRenderer r in UnityEngine.Object.FindObjectsOfType(typeof(SpriteRenderer)))
				if (r.name == "dot") Mark(r.transform.position, '*');
			var pig = UnityEngine.Object.FindObjectOfType<Pig>();
			if (pig != null) Mark(pig.transform.position, 'P');
			int minX = cells.Keys.Min(k => k.Item1), maxX = cells.Keys.Max(k => k.Item1);
			// Counts down from the highest y, so the top row prints first, matching the order of
			// the rows in Scenes.Maps.
			for (int y = cells.Keys.Max(k => k.Item2); y >= cells.Keys.Min(k => k.Item2); y--) {
				for (int x = minX; x <= maxX; x++) view.Append(cells.TryGetValue((x, y), out char c) ? c : ' ');
				view.Append('\n');
			}
		}
		if (Scenes.Canvas) ShowUi(view, Scenes.Canvas.transform, "");
		return view.ToString();
	}

	static void ShowUi(StringBuilder view, Transform ui, string indent) {
		// An inactive element hides its whole subtree, and each level down indents two more
		// spaces.
		if (!ui.gameObject.activeSelf) return;
		var text = ui.GetComponent<Text>();
		var image = ui.GetComponent<Image>();
		view.Append(indent + ui.name + (text != null ? ": " + text.text : "") + (image != null ? " [" + image.sprite?.name + "]" : "") + "\n");
		for (int i = 0; i < ui.childCount; i++) ShowUi(view, ui.GetChild(i), indent + "  ");
	}
}
