/*
 * Orbits the camera around the origin from touch input and quits on Escape. One-finger drags
 * change yaw x and pitch y, and a two-finger pinch changes distance, clamped between
 * minimumDistance and maximumDistance. Each frame the rotation and position are rebuilt from these
 * three values, and OnGUI prints the distance.
 */
using UnityEngine;

[System.Serializable]
public class kameros_scriptas : MonoBehaviour {
    public kameros_scriptas() {
        distance = 10;
        minimumDistance = 5;
        maximumDistance = 100;
    }


    public float x;
    public float y;
    public float xSpeed;
    public float ySpeed;
    public float pinchSpeed;
    public float distance;
    public float minimumDistance;
    public float maximumDistance;

    private Touch touch;
   
    private float lastDist;
    private float curDist;

    private Camera gameCamera;

    // Use this for initialization
	public virtual void Start () 
    {
        gameCamera = Camera.main;
	}
	
	// Update is called once per frame
	public virtual void Update () 
    {


		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}

        
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                touch = Input.GetTouch(0);

                // Pixel movement is scaled by speed and 0.02; vertical movement is subtracted from
                // y rather than added.
                x += touch.deltaPosition.x * xSpeed * 0.02f;
                y -= touch.deltaPosition.y * ySpeed * 0.02f;
            }
        }

       

        if (Input.touchCount > 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Touch touch1 = Input.GetTouch(0);
                Touch touch2 = Input.GetTouch(1);

                curDist = Vector2.Distance(touch1.position, touch2.position);

                // Zoom direction comes from comparing the finger spacing with the last frame in
                // which a finger moved, and the step is the distance between the two finger deltas
                // divided by 10. lastDist starts at 0, so the first pinch always increases
                // distance.
                if (curDist > lastDist)
                    distance += Vector2.Distance(touch1.deltaPosition, touch2.deltaPosition) * pinchSpeed / 10;
                else
                    distance -= Vector2.Distance(touch1.deltaPosition, touch2.deltaPosition) * pinchSpeed / 10;

                lastDist = curDist;
            }
        }


        if (distance <= minimumDistance)
            distance = minimumDistance;
        if (distance >= maximumDistance)
            distance = maximumDistance;

        Quaternion rotation = Quaternion.Euler(y, x, 0);
        // E.g. with no rotation and a distance of 10, the camera sits at (0,0,-10) facing the
        // origin.
        Vector3 position = rotation * new Vector3(0, 0, -distance) + new Vector3(0, 0, 0);

        transform.rotation = rotation;
        transform.position = position;

	}

    public virtual void OnGUI()
     {
         GUI.Label(new Rect(0, 0, Screen.width, Screen.height), distance.ToString());
     }


	public virtual void Main() {}
}
