/*
 * Shared singleton holding the grid origin and cell size, and turning world coordinates into grid
 * indices.
 */
using UnityEngine;

public class Common : MonoBehaviour {
	public Vector3 originPos;
	public float offset;	
	
	static Common _instance;
	public static Common Instance{
		get{
			return _instance;
		}
	}	

	protected Common(){
	}

	private void Awake(){
		if (FindObjectsOfType (typeof(Common)).Length > 1) {
			Destroy(gameObject);
			return;
		}
		_instance = this;	
		DontDestroyOnLoad (gameObject);	

		originPos = new Vector3(-5f, -3.4f, 0f);
		offset = 1.68f;		
	}


	public int GetXFromPosition(float X_Position){
		// This rounds up, so a point exactly on index 2 gives 2, while a point slightly past it
		// gives 3.
		return Mathf.CeilToInt ((X_Position - originPos.x) / offset);
	}

	public int GetYFromPosition(float Y_Position){
		return Mathf.CeilToInt ((Y_Position - originPos.y) / offset);
	}
	
}
