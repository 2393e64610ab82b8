using UnityEngine;

public class MenuTriggersScr : MonoBehaviour {

	public int mode;
	public GameObject black;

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
			if(mode == 1)
			{
				black.SetActive(true);
				// Shows the black overlay, then quits after 0.4 s.
				Invoke("exxit", 0.4f);
			}
			if(mode == 0)
			{
				// Opens door 9 after 0.4 s.
				Invoke("fin", 0.4f);
			}
		}
	}

	void exxit()
	{
		Application.Quit();
	}

	void fin()
	{
		MenuScr.instance.openDoor(9);
	}
}
