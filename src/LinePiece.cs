/*
 * Draws one straight segment of the path as a row of dot objects between two board cells. Draw
 * snaps both ends to grid indices through Common and rebuilds their world positions. It then
 * places rateDraw + 1 dots from the start, spaced offset / rateDraw apart, stepping by the sign of
 * each axis difference. ReleasePiece destroys the dots.
 */
using UnityEngine;
using System.Collections.Generic;

public class LinePiece : MonoBehaviour {
	
	public int rateDraw;
	public GameObject dotElement;
	List<GameObject> dotList = new List<GameObject>();
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void Draw(Transform _start, Transform _end){
		Point startPoint = new Point ( Common.Instance.GetXFromPosition(_start.position.x), 
				Common.Instance.GetYFromPosition(_start.position.y)  );
		
		Point endPoint = new Point (Common.Instance.GetXFromPosition (_end.position.x), 
				Common.Instance.GetYFromPosition(_end.position.y) );
		
		Vector3 posStart = new Vector3 (Common.Instance.originPos.x + startPoint.X_INDEX * Common.Instance.offset,
				Common.Instance.originPos.y + startPoint.Y_INDEX * Common.Instance.offset, 0f);
		
		Vector3 posEnd = new Vector3 (Common.Instance.originPos.x + endPoint.X_INDEX * Common.Instance.offset,
				Common.Instance.originPos.y + endPoint.Y_INDEX * Common.Instance.offset, 0f);
		
		// With rateDraw 0, no dots are made.
		if (rateDraw != 0 ){
			float rateOffset = Common.Instance.offset / rateDraw;
			float distX = (startPoint.X_INDEX < endPoint.X_INDEX) ? 1f : -1f;
			float distY = (startPoint.Y_INDEX < endPoint.Y_INDEX) ? 1f : -1f;
			if (startPoint.X_INDEX == endPoint.X_INDEX){
				distX = 0f;
			}
			if (startPoint.Y_INDEX == endPoint.Y_INDEX){
				distY = 0f;
			}
			
			// The dots span one cell length in total. For example, rateDraw 4 with offset 1.68
			// gives 5 dots 0.42 apart, whatever the distance between the ends.
			for (int i = 0; i <= rateDraw; i++){
				GameObject dot = Instantiate (dotElement, new Vector3 (posStart.x + i*rateOffset*distX, posStart.y + i*rateOffset*distY, 0), transform.rotation) as GameObject;
				dotList.Add (dot);
			}
		}
	}
	
	public void ReleasePiece(){
		foreach (GameObject d in dotList){
			Destroy(d);
		}
	}
}
