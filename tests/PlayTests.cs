/*
 * Plays levels through the host's press, drag, release, wait and click commands, then reads the
 * printed board, saved values and scene objects. Part looks up one piece of a level by name and
 * grid cell. Dots counts the path dots drawn between points. The last test checks that EditLevel
 * placement and Common lookup agree on one grid.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest {
	static int Dots => UnityEngine.Object.FindObjectsOfType(typeof(SpriteRenderer)).Count(r => r.name == "dot");

	static GameObject Part(int level, string name, int x, int y) {
		var parts = Find<LevelManager>().levelList[level - 1].transform;
		// First throws if the level has no such piece, so a wrong name or cell fails the test
		// there.
		return Enumerable.Range(0, parts.childCount).Select(i => parts.GetChild(i).gameObject)
			.First(p => p.name == name && p.GetComponent<EditLevel>().x_index == x && p.GetComponent<EditLevel>().y_index == y);
	}

	[Fact]
	public void GameStartShowsTheSelectedLevelAloneWithThePigOnItsStart() {
		Play(2);
		var manager = Find<LevelManager>();
		// levelList is zero-based, so index 1 is level 2, and it must be the only Level in the
		// scene.
		Assert.Equal(manager.levelList[1], Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(Level))));
		Assert.Equal("#P.I..#", Row(2));
		var level = manager.levelList[1].transform;
		Assert.All(Enumerable.Range(0, level.childCount), i => Assert.False(level.GetChild(i).GetComponent<EditLevel>().enabled));
		Assert.Equal(1, PlayerPrefs.GetInt("level2"));
		Assert.False(Part(2, "wall", 3, 4).GetComponent<BoxCollider2D>().enabled);
		Assert.True(Part(2, "wall", 2, 4).GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void DrawingAddsTrimsAndDropsDotsAndThePigWalksThePath() {
		Play(1);
		var line = Find<Line>();
		Run("press 1 1", "drag 2 1", "drag 3 1", "drag 3 2");
		Assert.Equal(4, line.pointList.Count);
		// Each segment between neighbouring points draws 5 dots: 4 points give 3 × 5 = 15, and
		// trimming back to 3 points gives 10.
		Assert.Equal(15, Dots);
		Run("drag 3 1");
		Assert.Equal(3, line.pointList.Count);
		Assert.Equal(10, Dots);
		// After the drag to (4, 2), which shares neither row nor column with (3, 1), no dots
		// remain. The next two drags add none, and (3, 1) then gives one segment's 5.
		Run("drag 4 2");
		Assert.Equal(0, Dots);
		Run("drag 4 1", "drag 2 1");
		Assert.Equal(0, Dots);
		Run("drag 3 1");
		Assert.Equal(5, Dots);
		Run("release", "wait 3");
		Assert.Equal("#..P.o#", Row(1));
		Assert.Empty(line.pointList);
		Assert.DoesNotContain("Exception", Output);
	}

	[Fact]
	public void BoxesMoveAsTheirTypeAllowsAndABlockedOneEndsTheWalk() {
		Play(1);
		Draw((1, 1), (1, 2), (2, 2));
		Run("wait 3");
		Assert.Equal("#.PW..#", Row(2));
		Draw((2, 2), (3, 2), (4, 2), (5, 2));
		Run("wait 5");
		Assert.Equal("#...PW#", Row(2));

		// The restart button starts level 2, where the box in row 2 ends up differently from level
		// 1.
		Run("click level1nochmal.nochmal2");
		Draw((1, 2), (2, 2), (3, 2));
		Run("wait 6");
		Assert.Equal("#..P.I#", Row(2));
	}

	[Fact]
	public void TheLevelClearsAtTheGateWithItsEggTotalOnly() {
		Play(1);
		Draw((1, 1), (1, 2), (1, 3), (2, 3), (3, 3), (3, 4));
		// The first walk ends at the gate, yet no panel shows and Level stays 1. Only the longer
		// route clears the level.
		Run("wait 7");
		Assert.Equal("###P###", Row(4));
		Assert.False(Find<UIManager>().gameOverPanel.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));

		Run("click UIManager.Replay");
		Draw((1, 1), (2, 1), (3, 1), (4, 1), (5, 1), (5, 2), (5, 3), (4, 3), (3, 3), (3, 4));
		Run("wait 13");
		var ui = Find<UIManager>();
		Assert.Equal("Level geschafft!!!", ui.gameOverLabel.text);
		Assert.True(ui.nextLevel.activeSelf);
		// Keys are read in order, so the expected values are Level 2, Eier 3 and Score 1.
		Assert.Equal(new[] { 2, 3, 1 }, new[] { "Level", "Eier", "Score" }.Select(PlayerPrefs.GetInt));
		Assert.Contains("sound: levelclear", Output);
	}

	[Fact]
	public void APigOnARaisedSpikeDies() {
		Play(3);
		Draw((1, 2), (2, 2), (2, 3), (3, 3));
		Run("wait 5");
		// The spike on the path's last cell shows as raised after 5, and the game is over after 6
		// more.
		Assert.Equal("spike_on", Part(3, "spike", 3, 3).GetComponent<SpriteRenderer>().sprite.name);
		Run("wait 6");
		var ui = Find<UIManager>();
		Assert.Equal("Game Over!!!", ui.gameOverLabel.text);
		Assert.False(ui.nextLevel.activeSelf);
		Assert.Contains("sound: gameover", Output);
	}

	[Fact]
	public void PauseFreezesThePigAndTheGameButtonsLoadTheirScenes() {
		Play(1);
		Draw((1, 1), (2, 1));
		Run("wait 0.5", "click UIManager.Pause");
		Vector3 frozen = Find<Pig>().transform.position;
		Run("wait 2");
		Assert.Equal(frozen, Find<Pig>().transform.position);
		Run("click UIManager.Resume", "wait 2");
		Assert.Equal("#.Po.o#", Row(1));

		Run("click UIManager.Replay");
		Assert.Equal("#P.o.o#", Row(1));
		Run("click UIManager.NextLevel");
		Assert.Equal(2, Find<LevelManager>().currentLevel);
		var again = Find<level1nochmal>();
		// Called directly, not through a click. The pause panel hides at once, but the level
		// changes only after the short wait.
		again.nochmal3();
		Assert.False(again.pauseausblenden.activeSelf);
		Run("wait 0.05");
		Assert.Equal(3, Find<LevelManager>().currentLevel);
		Run("click UIManager.Back");
		Assert.NotNull(Find<HomeManager>());
	}

	[Fact]
	public void EditLevelAndCommonShareOneGrid() {
		var cell = new GameObject("cell").AddComponent<EditLevel>();
		cell.x_index = 2;
		cell.y_index = 1;
		// The cell moves to its grid position only once a frame has run.
		Engine.Frame();
		Assert.Equal(-1.64, cell.transform.position.x, 4);
		Assert.Equal(-1.72, cell.transform.position.y, 4);
		var common = new GameObject("Common").AddComponent<Common>();
		// Common maps -1.0 to column 3 and row 2 on the same grid that put (2, 1) at (-1.64,
		// -1.72).
		Assert.Equal(3, common.GetXFromPosition(-1.0f));
		Assert.Equal(2, common.GetYFromPosition(-1.0f));
	}
}
