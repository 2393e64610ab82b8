/*
 * A component with no behaviour: its Start and Update are empty.
 */
using UnityEngine;

public class Block8scr : MonoBehaviour {

	
	void Start () {
		
	}
	
	void Update () {
		
	}
}
