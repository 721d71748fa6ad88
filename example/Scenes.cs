/*
 * Builds every scene from code. Register files Home, Game and one gameN scene per map with the
 * engine. Load then runs the chosen builder and afterwards wakes the active objects. Home
 * assembles the menu panels and their scripts. Game assembles the pig, the path drawer, the
 * in-game UI and a LevelManager holding one inactive level per map. Cell places each part on a
 * grid set by Origin and Offset, which Program.Show inverts, and Canvas records the canvas of the
 * latest build.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes in code, as Unity would load them from scene files: Home, Game and game1..game18.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Origin is the world position of cell (0, 0) and Offset the step between cells, which also
	/// sizes the colliders made here so neighbouring boxes meet. For example, Cell(3, 2) is (0.04,
	/// -0.04, 0).
	/// </summary>
	public static readonly Vector3 Origin = new Vector3(-5f, -3.4f, 0f);
	public const float Offset = 1.68f;

	/// <summary>
	/// One map a level, top row first: # wall, . board, P pig's start, o egg, W wood box, I ice box,
	/// s spike, G gate (set into the wall). Level N holds the eggs that it adds to the total.
	/// </summary>
	public static readonly string[] Maps = {
		"###G###|#..o..#|#.W...#|#P.o.o#|#######",
		"###G###|#o...o#|#P.I..#|#o...o#|#######",
		"#######|#o.s.o#|#P....G|#..o..#|#######",
		"###G###|#o.o.o#|#.....#|#P....#|#######",
		"#######|#P.o..#|#..o..G|#..o..#|#######",
		"#######|#o...o#|G..P..#|#..o..#|#######",
		"###G###|#o...o#|#..#..#|#P.o..#|#######",
		"#######|#P....#|#.###.#|#...o.G|#######",
		"#G#####|#.o.o.#|#.....#|#P..o.#|#######",
		"#######|#o...P#|#.###.#|#o....#|###G###",
		"#####G#|#o....#|#..P..#|#....o#|#######",
		"###G###|#o.o.o#|#.....#|#P...o#|#######",
		"#######|#o...o#|G..P..#|#o...o#|#######",
		"###G###|#o...o#|#.#.#.#|#o.P.o#|#######",
		"#######|#Po.o.#|#.....G|#.o.o.#|#######",
		"#G#####|#.o.o.#|#..#..#|#Po.o.#|#######",
		"#######|#o.P.o#|#.#.#.#|#o...o#|###G###",
		"###G###|#o...o#|#..P..#|#..o..#|#######",
	};

	/// <summary>The canvas of the scene last built; the host shows what is active on it.</summary>
	public static GameObject Canvas;

	public static void Register() {
		Engine.AddScene("Home", Home);
		Engine.AddScene("Game", Game);
		for (int n = 1; n <= Maps.Length; n++) {
			// Each pass needs its own copy: without it, every lambda would capture the one loop
			// variable and see Maps.Length + 1 once the loop ends.
			int level = n;
			// gameN stores N as SelectLevel before building Game, so game3 opens with 3 saved.
			Engine.AddScene("game" + n, () => { PlayerPrefs.SetInt("SelectLevel", level); Game(); });
		}
	}

	public static Vector3 Cell(int x, int y) => new Vector3(Origin.x + x * Offset, Origin.y + y * Offset, 0f);

	static GameObject Make(string name, Transform parent = null, bool active = true) {
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.SetActive(active);
		return g;
	}

	/// <summary>A UI panel or button; its name is the click command that it stands for.</summary>
	static GameObject Ui(string name, GameObject parent, string text = null, bool active = true) {
		var g = Make(name, parent.transform, active);
		if (text != null) g.AddComponent<Text>().text = text;
		return g;
	}

	static void Home() {
		var sound = Make("AudioManager").AddComponent<AudioManager>();
		sound._audio = sound.gameObject.AddComponent<AudioSource>();
		sound.coinSound = new AudioClip("coin");
		sound.dieSound = new AudioClip("die");
		sound.gameOverSound = new AudioClip("gameover");
		sound.levelClearSound = new AudioClip("levelclear");
		sound.clickSound = new AudioClip("click");

		Canvas = Make("Canvas");
		var home = Make("HomeManager").AddComponent<HomeManager>();
		home.title = Ui("title", Canvas, "Draw the pig's path");
		// Menu buttons are bare children of the title. Only their names matter, since Show lists
		// them and click takes the same text as its target.
		foreach (string b in new[] { "HomeManager.ShowLevelSelector", "HomeManager.ShowTutorial", "aufgabe1.oeffen", "ende.spielende" })
			Ui(b, home.title);
		// Starts inactive, so its LevelSelector script is not found by click and Show skips it
		// until the panel is switched on.
		home.levelSelector = Ui("levelSelector", Canvas, null, false);
		home.loading = Ui("loading", Canvas, "Loading...", false);
		home.tutorial = Ui("tutorial", Canvas, "Press on the pig, drag its path through eggs to the gate, release.", false);
		Ui("HomeManager.BackToHome", home.tutorial);

		var selector = home.levelSelector.AddComponent<LevelSelector>();
		selector.pageNumber = 2;
		selector.levelLight = new Sprite("light");
		selector.levelDark = new Sprite("dark");
		selector.loading = home.loading;
		selector.levelText = new Text[9];
		for (int i = 0; i < 9; i++) {
			// The space in the name makes it a whole command: "click LevelSelector.GotoLevel 4"
			// calls GotoLevel with 4. Each button gets an Image and an empty number text stored at
			// the same index in levelText.
			var button = Ui("LevelSelector.GotoLevel " + i, home.levelSelector);
			button.AddComponent<Image>();
			selector.levelText[i] = Ui("number", button, "").GetComponent<Text>();
		}
		selector.leftBtn = Ui("LevelSelector.PrePage", home.levelSelector);
		selector.rightBtn = Ui("LevelSelector.NextPage", home.levelSelector);
		Ui("HomeManager.BackToHome", home.levelSelector);

		var delete = Make("aufgabe1").AddComponent<aufgabe1>();
		delete.nachfrageloeschen = Ui("nachfrageloeschen", Canvas, "Delete?", false);
		Ui("aufgabe1.schliessen", delete.nachfrageloeschen);
		Make("ende").AddComponent<ende>();
		Make("sicherung").AddComponent<sicherung>();
	}

	static void Game() {
		Make("Common").AddComponent<Common>();
		Make("Main Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";

		var pigObject = Make("Pig");
		pigObject.layer = LayerMask.NameToLayer("Pig");
		pigObject.AddComponent<BoxCollider2D>().size = new Vector2(Offset, Offset);
		pigObject.AddComponent<Animator>();
		var pig = pigObject.AddComponent<Pig>();
		pig.eiersound = pigObject.AddComponent<AudioSource>();
		pig.eiersound.clip = new AudioClip("coin");
		// A prefab stays out of the scene; only copies made by Instantiate take part in frames and
		// queries.
		pig.starEffect = GameObject.Prefab("star");

		var line = Make("Line").AddComponent<Line>();
		line.pieceElement = GameObject.Prefab("piece");
		// The piece and dot prefabs get their scripts here. Instantiate copies public fields, so
		// every copied piece keeps rateDraw 4 and the same dot prefab.
		var piece = line.pieceElement.AddComponent<LinePiece>();
		piece.rateDraw = 4;
		piece.dotElement = GameObject.Prefab("dot");
		piece.dotElement.AddComponent<SpriteRenderer>().sprite = new Sprite("dot");
		var draw = Make("DrawPath").AddComponent<DrawPath>();
		draw._line = line;
		draw._pig = pig;
		pig._line = line;
		pig._drawPath = draw;

		// Replaces the Home canvas, which the scene load destroyed along with the other
		// non-persistent root objects.
		Canvas = Make("Canvas");
		var ui = Make("UIManager").AddComponent<UIManager>();
		Ui("UIManager.Pause", Canvas);
		ui.pausePanel = Ui("pausePanel", Canvas, "Pause", false);
		// The last pause button's name carries the saved level, for example
		// "level1nochmal.nochmal3" for level 3. Click splits it at the dot and calls nochmal3.
		foreach (string b in new[] { "UIManager.Resume", "UIManager.Replay", "UIManager.Back", "level1nochmal.nochmal" + PlayerPrefs.GetInt("SelectLevel") })
			Ui(b, ui.pausePanel);
		ui.gameOverPanel = Ui("gameOverPanel", Canvas, null, false);
		ui.gameOverLabel = Ui("label", ui.gameOverPanel, "").GetComponent<Text>();
		ui.nextLevel = Ui("UIManager.NextLevel", ui.gameOverPanel);
		Ui("UIManager.Replay", ui.gameOverPanel);
		Ui("UIManager.Back", ui.gameOverPanel);
		Make("level1nochmal").AddComponent<level1nochmal>().pauseausblenden = ui.pausePanel;

		var manager = Make("LevelManager").AddComponent<LevelManager>();
		manager._pig = pigObject;
		// Every call builds all levels, inactive, and levelList[0] is level 1.
		manager.levelList = Enumerable.Range(1, Maps.Length).Select(Level).ToArray();
	}

	static Level Level(int n) {
		// Built inactive, so neither the level nor its parts take part in frames, queries or Show
		// until it is switched on.
		var levelObject = Make("Level " + n, null, false);
		var level = levelObject.AddComponent<Level>();
		levelObject.AddComponent(typeof(Level).Assembly.GetType("level" + n + "geladen"));
		string[] rows = Maps[n - 1].Split('|');
		for (int r = 0; r < rows.Length; r++) {
			// Rows are flipped so the first one is the top: with five rows, r = 0 gives y = 4.
			int y = rows.Length - 1 - r;
			for (int x = 0; x < rows[r].Length; x++) {
				char c = rows[r][x];
				if (c == 'P') {
					level.startPigX = x;
					level.startPigY = y;
				}
				// Wall and gate cells get a rock Box on the Obstacle layer, and a gate cell also
				// gets the gate part below. Every other cell, the pig's start included, gets a
				// board beneath whatever stands on it.
				if (c == '#' || c == 'G') Part(level, "wall", x, y, "Obstacle").AddComponent<Box>()._type = Box.BOX_TYPE.rock;
				else Part(level, "board", x, y, "Board");
				if (c == 'o') Part(level, "egg", x, y, "Obstacle", "Friend").AddComponent<Box>();
				if (c == 'W') Part(level, "wood", x, y, "Obstacle", "MovingBox").AddComponent<Box>()._type = Box.BOX_TYPE.wood;
				if (c == 'I') Part(level, "ice", x, y, "Obstacle", "MovingBox").AddComponent<Box>()._type = Box.BOX_TYPE.ice;
				if (c == 'G') Part(level, "gate", x, y, "Board", "Gate").AddComponent<Gate>();
				if (c == 's') {
					// Spikes get no collider and sit on the Default layer. They start on the off
					// sprite, which Show prints as s.
					var spike = Part(level, "spike", x, y, "Default", "Untagged", false).AddComponent<Spike>();
					spike._off_sprite = new Sprite("spike_off");
					spike._on_sprite = new Sprite("spike_on");
					spike.gameObject.AddComponent<SpriteRenderer>().sprite = spike._off_sprite;
				}
			}
		}
		return level;
	}

	/// <summary>A child of the level on cell (x, y), with the EditLevel that places it there.</summary>
	static GameObject Part(Level level, string name, int x, int y, string layer, string tag = "Untagged", bool collider = true) {
		var g = Make(name, level.transform);
		g.layer = LayerMask.NameToLayer(layer);
		g.tag = tag;
		g.transform.position = Cell(x, y);
		var edit = g.AddComponent<EditLevel>();
		edit.x_index = x;
		edit.y_index = y;
		if (collider) g.AddComponent<BoxCollider2D>().size = new Vector2(Offset, Offset);
		return g;
	}
}
