using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a fresh save in the Home scene of example/, and drives it as the host does.
/// </summary>
public abstract class GameTest : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected GameTest() {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
		Scenes.Register();
		SceneManager.LoadScene("Home");
		Engine.Frame();
		Engine.Frame();
	}

	public void Dispose() => Console.SetOut(console);

	protected static void Run(params string[] commands) {
		foreach (string c in commands) Program.Run(c);
	}

	/// <summary>What the game has printed so far: logs and sounds.</summary>
	protected string Output {
		get {
			Engine.Flush();
			return output.ToString();
		}
	}

	protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

	/// <summary>Row y of the board that `show` prints (every map has five rows).</summary>
	protected static string Row(int y) => Program.Show().Split('\n')[4 - y];

	/// <summary>Level 1 through the level selector; another level through its restart button.</summary>
	protected static void Play(int level) {
		Run("click HomeManager.ShowLevelSelector", "click LevelSelector.GotoLevel 0");
		if (level > 1) Run("click level1nochmal.nochmal" + level);
	}

	/// <summary>Presses on the first cell, drags through the others and releases.</summary>
	protected static void Draw(params (int x, int y)[] path) {
		Run($"press {path[0].x} {path[0].y}");
		foreach (var (x, y) in path.Skip(1)) Run($"drag {x} {y}");
		Run("release");
	}
}
