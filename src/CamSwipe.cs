using UnityEngine;
using System.Collections.Generic;

public class CamSwipe : MonoBehaviour {

	private Vector3 firstPosition;
	private Vector3 lastPosition;
	private float dragDistance;
	public Vector2 dv;
	List <Vector3> touchPositions = new List<Vector3>();

	// Use this for initialization
	void Start () {
	// A swipe must cover over 20% of the screen height; for example, that is 216 pixels on a 1080
	// pixel tall screen.
	dragDistance = Screen.height * 20 / 100;
	}
	
	// Update is called once per frame
	void Update () {
		
		foreach (Touch touch in Input.touches) {
			// Positions from every touch go into one shared list, so multitouch mixes the strokes
			// together.
			if (touch.phase == TouchPhase.Moved) {
				touchPositions.Add (touch.position);
			}
			// A tap with no movement leaves the list empty and is ignored.
			if (touch.phase == TouchPhase.Ended && touchPositions.Count > 0) {
				firstPosition = touchPositions [0];
				lastPosition = touchPositions [touchPositions.Count - 1];
				if (Mathf.Abs (lastPosition.x - firstPosition.x) > dragDistance || Mathf.Abs (lastPosition.y - firstPosition.y) > dragDistance) {//It's a drag
					//check if the drag is vertical or horizontal
					dv = new Vector2(lastPosition.x - firstPosition.x, lastPosition.y - firstPosition.y);
					// The dominant axis decides the direction; ties count as vertical.
					if (Mathf.Abs (lastPosition.x - firstPosition.x) > Mathf.Abs (lastPosition.y - firstPosition.y)) {   //If the horizontal movement is greater than the vertical movement...
						if ((lastPosition.x > firstPosition.x)) { //If the movement was to the right)
							Debug.Log ("Right Swipe");
						} else {	//Else  if the movement was to the left
							Debug.Log ("Left Swipe");
						}
					} else {
						if (lastPosition.y > firstPosition.y) { //If the movement was up
							Debug.Log ("Up Swipe");
						} else {   //If the movement was down
							Debug.Log ("Down Swipe");
						}
					}
				}
				// The list is cleared even for short drags, so each gesture starts fresh.
				touchPositions.Clear ();
			}
		}
	}
}
