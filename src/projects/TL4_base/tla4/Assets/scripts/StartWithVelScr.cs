using UnityEngine;

public class StartWithVelScr : MonoBehaviour {
	

	// Use this for initialization
	void Awake () {
		// Random upward launch: x in -4..4 and y in 3..8. The int overload gives a spin of
		// -200..199.
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (Random.Range (-4f, 4f), Random.Range (3f, 8f));
		GetComponent<Rigidbody2D> ().angularVelocity = Random.Range (-200, 200);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
