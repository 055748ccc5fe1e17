/*
 * Clones minosTemplate at this object's position and rotation on start and when D is released, and
 * destroys the latest clone when F is released.
 */
using System;
using UnityEngine;
[Serializable]
public class test : MonoBehaviour
{

	public Transform minosTemplate;
	public Transform mina;

	public virtual void Start () 
	{
		mina = (Transform) Instantiate(minosTemplate, transform.position, transform.rotation);
	}
	
	public virtual void Update () {
		// Unity's null check treats a destroyed clone as null, so further F presses do nothing
		// until D spawns another.
		if (Input.GetKeyUp("f") && mina != null)
		{
		Destroy(mina.gameObject);
		}

		if (Input.GetKeyUp("d"))
		{
			mina = (Transform) Instantiate(minosTemplate, transform.position, transform.rotation);
		}
	}
}
