using UnityEngine;

/*
 This script is only runned on Editor-Mode
 */

[ExecuteInEditMode]
public class EditLevel : MonoBehaviour {
	private Vector3 originPos;  //Position of [0,0]
	private float offset;
	public int x_index;
	public int y_index;


	// Use this for initialization
	void Start () {
		// Same grid as Common, which is used at runtime.
		originPos = new Vector3 (-5f, -3.4f, 0f);			
		offset = 1.68f;		
	}
	
	// Update is called once per frame
	void Update () {
		// Snaps to cell (x_index, y_index); for example, (2, 1) gives (-1.64, -1.72).
		transform.position = new Vector3 (originPos.x+x_index*offset, originPos.y+y_index*offset, 0f);		
	}
}
