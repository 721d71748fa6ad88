/*
 * Drives the in-game panels: Pause and Resume switch Time.timeScale between 0 and 1, Replay, Back
 * and NextLevel load scenes, and GameClear or GameOver open the shared end panel with its label
 * and the next-level button shown or hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

    public GameObject pausePanel;
    public GameObject gameOverPanel;
    public GameObject nextLevel;
    public Text gameOverLabel;

    // Use this for initialization
    void Start () {
        Time.timeScale = 1;	
	}
	
	// Update is called once per frame
	void Update () {   
		
	}

    public void Pause() {
        Time.timeScale = 0;
        pausePanel.SetActive(true);
        AudioManager.Instance.PlaySound("click");
    }

    public void Resume() {
        Time.timeScale = 1;
        pausePanel.SetActive(false);
        AudioManager.Instance.PlaySound("click");
    }

    public void Replay() {

        Application.LoadLevel("Game");
        AudioManager.Instance.PlaySound("click");
    }

    public void Back() {
        Application.LoadLevel("Home");
        AudioManager.Instance.PlaySound("click");
    }

    public void NextLevel() {
        // A missing key reads as 0, so NextLevel then selects level 1.
        int level = PlayerPrefs.GetInt("SelectLevel");
        level = level + 1;
        PlayerPrefs.SetInt("SelectLevel", level);
        Application.LoadLevel("Game");
        AudioManager.Instance.PlaySound("click");
    }

    /// <summary>
    /// Unlocks one more level only when the level just played (SelectLevel) is the highest unlocked
    /// (Level): Level 4 with SelectLevel 4 becomes 5, while replaying level 2 leaves it at 4.
    /// </summary>
    public void GameClear() {
        
        int _level = PlayerPrefs.GetInt("Level");
        int _selectLevel = PlayerPrefs.GetInt("SelectLevel");

        if (_level == _selectLevel) {
            
            _level = _level + 1;
            PlayerPrefs.SetInt("Level", _level);
        }
        gameOverPanel.SetActive(true);
        gameOverLabel.text = "Level geschafft!!!";
        nextLevel.SetActive(true);

    }

    public void GameOver() {
        gameOverPanel.SetActive(true);
        gameOverLabel.text = "Game Over!!!";
        nextLevel.SetActive(false);
    }

}
