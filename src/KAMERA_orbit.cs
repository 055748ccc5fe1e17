/*
 * Moves the object it is attached to rather than orbiting it: a held left button pans it across
 * the horizontal plane, and a two-finger pinch sets its height between 6 and 21. LateUpdate links
 * the two gestures through the zoom and drag flags. A pinch records the finger gap and zoomNumber
 * as baselines and turns drag off, and drag returns only after every touch has lifted.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Orbit")]
[System.Serializable]
public class KAMERA_orbit : MonoBehaviour {
	
	public Transform target;
	public float distance= 10;
	/// <summary>
	/// Negative speeds move the object against the pointer's direction; each axis is scaled by 0.02
	/// per frame.
	/// </summary>
	public float xSpeed = -20;
	public float ySpeed = -20;
	public int yMinLimit = -20;
	public int yMaxLimit = 80;
	/// <summary>
	/// A 0 to 100 scale, where 0 gives height 6 and 100 gives height 21.
	/// </summary>
	public float zoomNumber = 100;
	public float zoomNumberStart;
	bool zoom;
	bool drag;
	public float zoomDistance;
	public float zoomDistanceFix;
	float x = 0.0f;
	float y = 0.0f;
	
	float zoomFinger;
	float startTime;
	
	void Start () {
		zoom= false;
		
		var angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		
		// Make the rigid body not change rotation
		if (rigidbody)
			rigidbody.freezeRotation = true;
	}
	void Update(){
	}
	
	
	public virtual void  zoomLevel ( int tempZoom  ){
	}
	
	
	void LateUpdate () {
		if(Input.touchCount == 0){
			zoom = false;
			drag = true;
		}
		if(Input.GetMouseButtonDown(0) && !zoom)
			startTime = Time.time;
		
		
		// Panning waits 0.2 seconds after the press, and startTime is only reset while no pinch is
		// active.
		if (Input.GetMouseButton(0) && Time.time - startTime > 0.2f && Input.touchCount < 2 && drag) {
			
			transform.position += new Vector3(Input.GetAxis ("Mouse X") * xSpeed * 0.02f, 0,  Input.GetAxis ("Mouse Y") * ySpeed * 0.02f);
			
			zoom = false;
		}
		
		if (Input.touchCount >= 2) {
			var touch1 = new Vector2(0,0);
			var touch2 = new Vector2(0,0);
			
			touch1 = Input.GetTouch(0).position;
			touch2 = Input.GetTouch(1).position;
			
			zoomDistance = Vector2.Distance(touch1, touch2);
			
			if(!zoom){
				zoomDistanceFix = zoomDistance;
				zoomNumberStart = zoomNumber;
				zoom = true;
				drag = false;
			}
			
			// A value from -1 to 1. With a starting gap of 100, a gap of 200 gives 0.5, so
			// zoomNumber moves halfway to 0. A gap of 50 gives -0.75, so it moves three quarters
			// toward 100.
			zoomFinger = (Mathf.InverseLerp(zoomDistanceFix , zoomDistanceFix * 3, zoomDistance)) - (Mathf.InverseLerp(zoomDistanceFix  , zoomDistanceFix / 3 , zoomDistance ));
			
			if(zoomFinger != 0)
				if(zoomFinger > 0){
					zoomNumber = Mathf.Lerp(zoomNumberStart, 0, zoomFinger);
			}
			else
					zoomNumber = Mathf.Lerp(zoomNumberStart, 100, -zoomFinger);
			
			
			// For example, a zoomNumber of 50 puts the height at 13.5.
			var zoomDistanceF= Mathf.Lerp(6, 21, zoomNumber / 100);
			var position = transform.position;
			position.y = zoomDistanceF;
			transform.position = position;
		}
	}
}
