/*
 * Drives the paged level-select grid. Each page shows one numbered slot per levelText entry.
 * LoadLevelData lights the slots up to the highest unlocked level, stored under "Level", and
 * darkens the rest. NextPage and PrePage move through pageNumber pages and hide the arrow at
 * either end. GotoLevel stores the chosen level under "SelectLevel" and loads the Game scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelector : MonoBehaviour {
	public int pageNumber;
	int currentPage;
	public Text[] levelText;
	int currentLevel;
	
	public GameObject leftBtn;
	public GameObject rightBtn;
	public Sprite levelLight;
	public Sprite levelDark;	
	
	public GameObject loading;
	
	// Use this for initialization
	void Start () {
		currentPage = 0;
		LoadLevelPage ();
		leftBtn.SetActive (false);
		currentLevel = PlayerPrefs.GetInt ("Level");

		// A missing key reads as 0, so on a first run level 1 is unlocked and saved.
		if (currentLevel == 0) {
			currentLevel = 1;
			PlayerPrefs.SetInt("Level", 1);
		}
		LoadLevelData ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void LoadLevelPage () {
		for (int i=0; i< levelText.Length; i++) {
			// Labels count 9 per page, so on currentPage 1 the first slot shows 10.
			levelText[i].text = (i + currentPage * 9 + 1).ToString();
		}
	}
	
	public void NextPage(){
		AudioManager.Instance.PlaySound ("click");
		if (currentPage < pageNumber - 1) {
			currentPage++;
			LoadLevelPage ();
			LoadLevelData ();
			leftBtn.SetActive (true);
			if (currentPage == pageNumber - 1) {
				rightBtn.SetActive (false);
			}
		}
	}
	
	public void PrePage(){
		AudioManager.Instance.PlaySound ("click");
		if (currentPage > 0) {
			currentPage--;
			LoadLevelPage ();
			LoadLevelData ();
			rightBtn.SetActive (true);
			if (currentPage == 0) {
				leftBtn.SetActive (false);
			}
		}
	}
	
	void LoadLevelData(){
		for (int i=0; i < levelText.Length; i++) {	
			int levelNumber = i + currentPage * levelText.Length + 1;
			// With currentLevel 5, the slots for levels 1 to 5 get levelLight.
			if (levelNumber > currentLevel) {
				levelText [i].transform.parent.gameObject.GetComponent<Image>().sprite = levelDark;
			} else{
				levelText [i].transform.parent.gameObject.GetComponent<Image>().sprite = levelLight;
			}
		}
	}
	
	public void GotoLevel(int levelIndex){
		AudioManager.Instance.PlaySound ("click");
		int currentLevel = PlayerPrefs.GetInt ("Level");
		// levelIndex is the slot on the current page, so slot 2 on page 1 is level 12. Only
		// unlocked levels show the loading panel and are stored and loaded.
		if (levelIndex + 9 * currentPage + 1 <= currentLevel) {
			loading.SetActive (true);
			PlayerPrefs.SetInt("SelectLevel", levelIndex + 9 * currentPage + 1);
			                   
			Debug.Log ("level" + (levelIndex + 9 * currentPage + 1));
			                   
            Application.LoadLevel("Game");

		}
	}
}
