/*
 * While a single finger drags, rotates the object about the world Z axis by half a degree per
 * pixel of horizontal movement, so a 10-pixel drag to the right turns it 5 degrees clockwise.
 */
using UnityEngine;

public class MobileControls : MonoBehaviour {
	float h, v;
	float horozontalSpeed = 0.5f;
	float verticalSpeed = 0.5f;
	// Update is called once per frame
	void Update () {
		if (Input.touchCount == 1 ) {
			Touch touchZero = Input.GetTouch(0);
			if (touchZero.phase == TouchPhase.Moved)
			{
				h = horozontalSpeed * touchZero.deltaPosition.x;
				transform.Rotate(0, 0,-h, Space.World);

				v = verticalSpeed * touchZero.deltaPosition.y;
				transform.Rotate(0,0,0,Space.World);

					
			}
		}
	}
}
