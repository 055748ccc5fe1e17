using UnityEngine;

[System.Serializable]
public class Susinaikinti : MonoBehaviour {
    public int SusinaikinimoLaikas;
    public Susinaikinti() { SusinaikinimoLaikas = 2; }



	// Use this for initialization
	public virtual void Start () {
		Susinaikinimas();
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}
	
	public virtual void Susinaikinimas()
	{
		// The object is removed SusinaikinimoLaikas seconds after it starts.
		Destroy(gameObject, SusinaikinimoLaikas);	
	}
	public virtual void Main() {}
}
