using UnityEngine;

public class LevelManager : MonoBehaviour {

	public GameObject _pig;
	
	public int currentLevel;
	public Level[] levelList;
	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 60;
		// SelectLevel is the 1-based level chosen in LevelSelector; levelList is indexed from 0.
		currentLevel = PlayerPrefs.GetInt ("SelectLevel");
		
		// Puts the pig on the start cell using Common's grid.
		levelList [currentLevel - 1].gameObject.SetActive (true);
		
		// Resolve the Pig's position
		_pig.transform.position = new Vector3 (Common.Instance.originPos.x + levelList [currentLevel - 1].startPigX * Common.Instance.offset, 
		                                       Common.Instance.originPos.y + levelList [currentLevel - 1].startPigY * Common.Instance.offset, 0f);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
