using UnityEngine;

public class KillPart70Scr : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player") {
			// Player contact calls lose on the part70bscr found in the scene.
			FindObjectOfType<part70bscr> ().lose ();
		}
	}
}
