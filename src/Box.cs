/*
 * Moves a pushed box across the grid, one cell of Common.Instance.offset per step. MoveFollowPath
 * picks the movement by _type: wood moves at most one cell, ice keeps sliding while CheckCollider
 * finds nothing ahead, and rock and spikes never move. Each step starts the MoveObject tween and
 * waits its 1.25 seconds, so a caller yielding on MoveFollowPath resumes only after the box stops.
 */
using UnityEngine;
using System.Collections;

public class Box : MonoBehaviour {
	public enum BOX_TYPE{
		wood,
		ice,
		rock,
		spikes
	}

	int obstacleMask;
	int gateMask;
	public BOX_TYPE _type;
	
	
	// Use this for initialization
	void Start () {
		// Set up Mask
		obstacleMask = LayerMask.GetMask ("Obstacle");
		gateMask = LayerMask.GetMask ("Board");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0.0f;
		// rate is progress per second, so a time of 1.25 gives 0.8 and i reaches 1 after about
		// 1.25 seconds of frames.
		float rate = 1.0f/time;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			// Lerp clamps i to 1, so the last frame lands exactly on endPos even when i
			// overshoots.
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	
	public IEnumerator MoveFollowPath(Vector2 dir){
		if (_type == BOX_TYPE.wood) {
			if(!CheckCollider(dir))	{
				// Move
				StartCoroutine (MoveObject (transform, transform.position, 
				                            new Vector3 (transform.position.x + dir.x * Common.Instance.offset, transform.position.y + dir.y * Common.Instance.offset, 0f), 1.25f));			
				yield return new WaitForSeconds (1.25f);
			}
		} else if(_type == BOX_TYPE.ice) {
			while (!CheckCollider(dir)){
					StartCoroutine (MoveObject (transform, transform.position, 
					                            new Vector3 (transform.position.x + dir.x * Common.Instance.offset, transform.position.y + dir.y * Common.Instance.offset, 0f), 1.25f));			
					yield return new WaitForSeconds (1.25f);
				}
		}
	}
	
	public bool CheckCollider(Vector2 dir){
		bool isCollider = false;
		// Get the next position to move
		Vector3 nextTransform = new Vector3 (transform.position.x + dir.x * Common.Instance.offset, transform.position.y + dir.y * Common.Instance.offset, 0f);

		// The rays start at the centre of the next cell and reach only 0.1 units, so only a
		// collider at that cell blocks the move.
		if (Physics2D.Raycast (nextTransform, dir, 0.1f, obstacleMask)) {
			isCollider = true;
		}

		if (Physics2D.Raycast(nextTransform, dir, 0.1f, gateMask)) {
			RaycastHit2D col = Physics2D.Raycast(nextTransform, dir, 0.1f, gateMask);
			if (col.collider.tag == "Gate") {
					isCollider = true;
			}		
		}

		return isCollider;
	}

}
