using UnityEngine;

[System.Serializable]
public class sprogimoTextas : MonoBehaviour {
	
	public Transform Textas;
	// Use this for initialization
	public virtual void Start ()
	{
		// Needs a child named textas with a TextMesh before UzrasytiTeksta is called.
		Textas = transform.Find("textas");
	}
	
	public virtual void UzrasytiTeksta(string temp)
	{
		
		TextMesh txt = Textas.GetComponent(typeof(TextMesh)) as       TextMesh;
		
		
		
		txt.text=temp;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void Main() {}
}
