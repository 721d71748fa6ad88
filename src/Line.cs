using UnityEngine;
using System.Collections.Generic;

public class Line : MonoBehaviour {	
	public GameObject pieceElement;

	/// <summary>
	/// pointList holds path cells in order. pieceList holds one piece per consecutive pair, so it
	/// is one shorter.
	/// </summary>
	public List<Transform> pointList = new List<Transform>();
	List<GameObject> pieceList = new List<GameObject>();

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	

	}

	public void DrawLine(){	
	}	
	

	public void AddFirstPoint(Transform _point){
		pointList.Add (_point);
	}

	public bool CheckPointAlready(Transform _point){		
		return pointList.Contains (_point);
	}

	/// <summary>
	/// Keeps points up to and including _point. Drops pieces from indexPoint onward, which starts
	/// with the piece leaving _point.
	/// </summary>
	public void RemovePieceAt(Transform _point){
		int indexPoint = pointList.IndexOf (_point);
		for (int i = pointList.Count-1; i>indexPoint; i--) {
			pointList.RemoveAt(i);
		}

		for (int i=pieceList.Count-1; i>=indexPoint; i--) {
			if (pieceList[i] != null)
				pieceList[i].GetComponent<LinePiece>().ReleasePiece();
			pieceList.RemoveAt(i);
		}
	}

	/// <summary>
	/// Draws from the last point, so AddFirstPoint must run first.
	/// </summary>
	public void AddNewPieceAt(Transform _point){
		GameObject piece = Instantiate (pieceElement, Vector3.zero, transform.rotation) as GameObject;
		piece.GetComponent<LinePiece> ().Draw (pointList [pointList.Count - 1], _point);
		pieceList.Add (piece);
		pointList.Add (_point);	
	}

	/// <summary>
	/// Destroys pieces but leaves both lists, so the pieces stay in step with the points; a piece
	/// already destroyed is skipped here and in RemovePieceAt. ReleasePointData clears both lists.
	/// </summary>
	public void ReleaseAllPiece(){	
		foreach (GameObject p in pieceList){
			if (p == null) continue;
			p.GetComponent<LinePiece>().ReleasePiece();
			Destroy(p);
		}
	}

	public void ReleasePointData(){
		pieceList.Clear ();
		pointList.Clear ();
	}
}
