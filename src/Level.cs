using UnityEngine;

public class Level : MonoBehaviour {
	/* Declare indexes for the first position of Pig*/
	public int startPigX;
	public int startPigY;


	/// <summary>
	/// Runs in Awake so the edit-mode snapping is off before any Update in play.
	/// </summary>
	private void Awake () {
		RemoveDefaultPos ();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/*Turns off the EditLevel script on every child
	 when the level is played INGAME
	 */
	void RemoveDefaultPos(){
		// Every direct child must have an EditLevel. Disabling it stops its Update from snapping
		// children back to their index position during play.
		for (int i=0, nChild = transform.childCount; i< nChild; i++) {
			transform.GetChild(i).gameObject.GetComponent<EditLevel>().enabled = false;
		}
	}
}
