/*
 * Moves this object along z from the distance between startObj and endObj, relative to the
 * distance seen on the first Update, whose zoomNumber is also kept as the start value.
 */
using UnityEngine;

[System.Serializable]
public class trinti : MonoBehaviour {


	public float zoomDistance;
	public float zoomDistanceFix;
	public float zoomNumber;
	public float zoomNumberStart;
	public float zoomSpeed;
	public Transform startObj;
	public Transform endObj;

	public bool zoom=false;

	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{


		zoomDistance = Vector3.Distance(startObj.position,endObj.position);

		if(zoom==false)
		{
			zoomDistanceFix=zoomDistance;
			zoomNumberStart = zoomNumber;
			zoom = true;
		}



		// E.g. with a recorded 10: at 30, 0.5 moves zoomNumber halfway to 0; at 6, -0.5 moves it
		// halfway to 100; at 10 the result is 0 and zoomNumber is left alone.
		float zoomstatkaNr = Mathf.InverseLerp(zoomDistanceFix ,zoomDistanceFix*5,zoomDistance) - Mathf.InverseLerp(zoomDistanceFix,zoomDistanceFix/5,zoomDistance);
		if(zoomstatkaNr !=0)
		{
			if(zoomstatkaNr < 0)
			{
				Debug.Log("mazeja");
				zoomNumber = Mathf.Lerp(zoomNumberStart,100,-zoomstatkaNr);
			}
			else
			{
				zoomNumber = Mathf.Lerp(zoomNumberStart,0,zoomstatkaNr);
				Debug.Log("auga");
			}
			
		}
		
		
		// A zoomNumber of 50 gives z -5.
		float pozicija = Mathf.Lerp(0,-10,zoomNumber/100);
		
		Vector3 temPosition = transform.position;
		temPosition.z = pozicija;
		transform.position = temPosition;
		
	}
	
	public virtual void OnGUI ( )
	 {          
	 if(zoom == true)
	 {
	 		GUI.Box(new Rect(10,10,100,50),"inf: "+zoomDistance);
	        GUI.Box(new Rect(10,60,100,50),"zoom: "+zoomNumber);
	 }

	 }	
	public virtual void Main() {}
}
