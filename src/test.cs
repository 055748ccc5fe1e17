using System;
using UnityEngine;
using Object = UnityEngine.Object;
[Serializable]
public class test : MonoBehaviour
{

	public Transform minosTemplate;
	public Transform mina;

	public virtual void Start () 
	{
		mina = (Transform) Object.Instantiate(minosTemplate, gameObject.transform.position, gameObject.transform.rotation);
	}
	
	public virtual void Update () {
		// Unity's null check also treats a destroyed copy as null, so releasing F again does
		// nothing.
		if (Input.GetKeyUp("f") && mina != null)
		{
		Object.Destroy(mina.gameObject);
		}

		if (Input.GetKeyUp("d"))
		{
			// mina holds only the newest copy; earlier copies stay in the scene.
			mina = (Transform) Object.Instantiate(minosTemplate, gameObject.transform.position, gameObject.transform.rotation);
		}
	}
}
