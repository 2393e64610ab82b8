/*
 * Keeps this object 15 units ahead of the hero whenever the hero is within one unit of its height.
 */
using UnityEngine;
using System.Xml.Serialization;

public class TextShowScr : MonoBehaviour 
{
	private Transform tr;
	private void Awake()
	{
		tr = transform;
	}

	void Start () 
	{			
	}

	void Update () 
	{
		if (Mathf.Abs (HeroScr.instance.getY () - tr.position.y) < 1)
			tr.position = new Vector3 (HeroScr.instance.getX () + 15, tr.position.y, 0);	
	}
}
