/*
 * Makes gow follow the pointer's world x while the mouse is over or held on this object, and snaps
 * it back to x -11 otherwise; its y and z stay as they were at Start.
 */
using UnityEngine;

public class FingerWallScr : MonoBehaviour {

	bool flag = false;
	public Transform gow;
	Vector3 vec, vec2;
	// Use this for initialization
	void Start () {
		vec2 = gow.position;
	}
	
	// Update is called once per frame
	void Update () {
		if (flag) {
			vec = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			vec2.x = vec.x;
			gow.position = vec2;
		} else {
			if(gow.position.x != -11){
				vec2.x = -11; 
				gow.position = vec2;
			}
		}
	}
	void OnMouseDown() {
		flag = true;
	}
	void OnMouseUp() {
		flag = false;
	}
	void OnMouseEnter() {
		flag = true;
	}
	void OnMouseExit() {
		flag = false;
	}
}
