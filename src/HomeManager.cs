/*
 * Switches the home screen between the title, level selector and tutorial panels by toggling their
 * GameObjects, with a click sound on each switch.
 */
using UnityEngine;

public class HomeManager : MonoBehaviour {
	public GameObject title;
	public GameObject levelSelector;
	public GameObject loading;
	public GameObject tutorial;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowLevelSelector(){
		AudioManager.Instance.PlaySound ("click");
		title.SetActive (false);
		levelSelector.SetActive (true);
		loading.SetActive (false);
	}

	public void ShowTutorial(){
		AudioManager.Instance.PlaySound ("click");
		title.SetActive (false);		
		// The other panels are left as they are here; BackToHome turns off every panel except the
		// title.
		tutorial.SetActive (true);
	}

	public void BackToHome(){
		AudioManager.Instance.PlaySound ("click");
		title.SetActive (true);
		levelSelector.SetActive (false);
		loading.SetActive (false);
		tutorial.SetActive (false);
	}

}
