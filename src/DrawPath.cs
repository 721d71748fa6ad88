/*
 * Turns mouse input into a path for the pig. A press on the pig starts the path at the board cell
 * under it. Dragging adds each new cell in the same row or column as the last one. Release hands
 * Line.pointList to Pig.RunFollowPath and destroys the drawn pieces. After a release, canDrag
 * blocks new input until ReleaseDrag is called.
 */
using UnityEngine;

public class DrawPath : MonoBehaviour {
	int boardMask;
	int pigMask;

	public Line _line;
	Transform _currentPoint;

	bool canDrag;
	bool enableTap;

	public Pig _pig;
	
	// Use this for initialization
	void Start () {
		boardMask = LayerMask.GetMask ("Board");
		pigMask = LayerMask.GetMask ("Pig");
		canDrag = false;
		enableTap = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0) && !canDrag && !enableTap) {		
			Vector3 mousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			Vector2 mousePos2D = new Vector2 (mousePos.x, mousePos.y);
			if (Physics2D.OverlapPoint (mousePos2D, pigMask)) {
				Transform _point = Physics2D.OverlapPoint (mousePos2D, boardMask).transform;
				_line.AddFirstPoint (_point);
				_currentPoint = _point;

				enableTap = true;
			}		

		}
		if (Input.GetMouseButton (0) && !canDrag && enableTap) {
			Vector3 mousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			Vector2 mousePos2D = new Vector2 (mousePos.x, mousePos.y);		
			if (Physics2D.OverlapPoint(mousePos2D, boardMask)) {
				Transform _point = Physics2D.OverlapPoint(mousePos2D, boardMask).transform;
				if (_currentPoint != _point){
					if (Common.Instance.GetXFromPosition(_currentPoint.position.x) == Common.Instance.GetXFromPosition(_point.position.x) 
					    || Common.Instance.GetYFromPosition(_currentPoint.position.y) == Common.Instance.GetYFromPosition(_point.position.y)){
						
						_currentPoint = _point;						
						// Re-entering a cell already on the path trims the path back to that cell
						// instead of adding it.
						if (!_line.CheckPointAlready(_point)){				
							_line.AddNewPieceAt(_point);
						}
						else {
							_line.RemovePieceAt(_point);
						}
					}
					else	{
						// A diagonal jump destroys the drawn pieces but leaves pointList and
						// _currentPoint as they were.
						_line.ReleaseAllPiece();
					}
				}			
			}		
		}
		
		
		if (Input.GetMouseButtonUp (0) && !canDrag) {
			canDrag = true;
			enableTap = false;

			_pig.RunFollowPath(_line.pointList);
			
			_line.ReleaseAllPiece();			
		}
	}	

	public void ReleaseDrag(){
		canDrag = false;
	}
	
}
