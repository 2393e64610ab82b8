using UnityEngine;

public class MenuBackScr : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.tag == "Player")
		{
			// Walking into this trigger acts as the back button.
			MenuScr.instance.clkBack();
		}
	}
}
