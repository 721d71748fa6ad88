using UnityEngine;

public class Gate : MonoBehaviour {
	int wallMask;
	
	// Use this for initialization
	void Start () {
		wallMask = LayerMask.GetMask ("Obstacle");
		CheckCollider ();
	}
	
	// Update is called once per frame
	void Update () {	
	}
	
	/// <summary>
	/// Disables the Obstacle collider at the gate's own position, so the wall there no longer
	/// blocks.
	/// </summary>
	public void CheckCollider(){
		Vector3 pos = new Vector3 (transform.position.x, transform.position.y, 0f);	
		
		if (Physics2D.OverlapPoint (pos, wallMask)) {
			Physics2D.OverlapPoint(transform.position, wallMask).enabled = false;
		}
	}
}
