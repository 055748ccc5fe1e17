/*
 * Unity component with empty Start and Update hooks, adding no behaviour when attached.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
[Serializable]
public class test2 : MonoBehaviour
{
	public virtual void Start () 
	{
	}
	
	public virtual void Update () 
	{
	}
}
