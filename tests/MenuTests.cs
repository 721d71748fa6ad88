/*
 * Exercises the home-scene menus through the same click commands the host sends. The tests cover
 * panel switching on the home manager, paging and loading in the level selector, the level logged
 * on load, the delete confirmation, the score saved at start, sound output and quitting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void HomeButtonsSwitchPanelsWithAClick() {
		var home = Find<HomeManager>();
		Run("click HomeManager.ShowLevelSelector");
		Assert.True(home.levelSelector.activeSelf);
		Assert.False(home.title.activeSelf);
		Run("click HomeManager.BackToHome", "click HomeManager.ShowTutorial");
		Assert.True(home.tutorial.activeSelf);
		Assert.False(home.levelSelector.activeSelf || home.title.activeSelf);
		Run("click HomeManager.BackToHome");
		Assert.True(home.title.activeSelf);
		Assert.False(home.tutorial.activeSelf);
		// The four clicks above (show selector, back, show tutorial, back) each print one "sound:
		// click" line, so the count is exactly 4.
		Assert.Equal(4, Output.Split('\n').Count(l => l.StartsWith("sound: click")));
	}

	[Fact]
	public void LevelSelectorPagesThroughLevelsAndLoadsOnlyUnlockedOnes() {
		Run("click HomeManager.ShowLevelSelector");
		var selector = Find<LevelSelector>();
		// A slot's look comes from the Image on the parent of its label; on a fresh save slot 0 is
		// "light" and slots 1 to 8 are "dark".
		string Sprite(int slot) => selector.levelText[slot].transform.parent.GetComponent<UnityEngine.UI.Image>().sprite.name;
		Assert.Equal("light", Sprite(0));
		Assert.All(Enumerable.Range(1, 8), slot => Assert.Equal("dark", Sprite(slot)));
		Assert.False(selector.leftBtn.activeSelf);

		Run("click LevelSelector.NextPage");
		// Page two shows 10 through 18, nine slots like page one. The right button hides there, so
		// there is no third page.
		Assert.Equal(Enumerable.Range(10, 9).Select(n => n.ToString()), selector.levelText.Select(t => t.text));
		Assert.True(selector.leftBtn.activeSelf);
		Assert.False(selector.rightBtn.activeSelf);
		Run("click LevelSelector.PrePage");
		Assert.Equal(Enumerable.Range(1, 9).Select(n => n.ToString()), selector.levelText.Select(t => t.text));
		Assert.False(selector.leftBtn.activeSelf);
		Assert.True(selector.rightBtn.activeSelf);

		// Slot 1 does not load: the home scene stays, SelectLevel stays 0 and the loading panel
		// stays hidden. Slot 0 then replaces the home scene with level 1.
		Run("click LevelSelector.GotoLevel 1");
		Assert.NotNull(Find<HomeManager>());
		Assert.Equal(0, PlayerPrefs.GetInt("SelectLevel"));
		Assert.False(Find<HomeManager>().loading.activeSelf);
		Run("click LevelSelector.GotoLevel 0");
		Assert.Null(Find<HomeManager>());
		Assert.Equal(1, Find<LevelManager>().currentLevel);
	}

	[Fact]
	public void GotoLevelLogsTheLevelThatItLoads() {
		PlayerPrefs.SetInt("Level", 12);
		// With Level saved as 12, slot 2 of page two is level 12 (10 + 2).
		Run("click HomeManager.ShowLevelSelector", "click LevelSelector.NextPage", "click LevelSelector.GotoLevel 2");
		// Carriage returns are stripped so the newline-bounded match holds on either line-ending
		// style.
		Assert.Contains("\nlevel12\n", Output.Replace("\r", ""));
		Assert.Equal(12, Find<LevelManager>().currentLevel);
	}

	[Fact]
	public void QuitDeleteConfirmationScoreSaveAndSounds() {
		Assert.Contains("Saved Score: 100", Output);
		Assert.Equal(100, PlayerPrefs.GetInt("Score"));

		var delete = Find<aufgabe1>();
		Run("click aufgabe1.oeffen");
		Assert.True(delete.nachfrageloeschen.activeSelf);
		Run("click aufgabe1.schliessen");
		Assert.False(delete.nachfrageloeschen.activeSelf);

		// Only text printed after this length is compared. "levelclear" adds a line and "cheer"
		// adds none.
		int lines = Output.Length;
		AudioManager.Instance.PlaySound("levelclear");
		AudioManager.Instance.PlaySound("cheer");
		Assert.Equal("sound: levelclear\n", Output.Substring(lines).Replace("\r", ""));

		Run("click ende.spielende");
		Assert.True(Engine.QuitRequested);
		Assert.Contains("Spiel beendet", Output);
	}
}
