using UnityEngine;

public class MenuShapeScr : MonoBehaviour {

	public GameObject corpse;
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
			// Input is blocked and leftward movement stopped before die() is called.
			corpse.SetActive(true);
			HeroScr.instance.setTriggered();
			HeroScr.instance.stopLeft();
			HeroScr.instance.blockButton = true;
			black.SetActive(true);
			HeroScr.instance.die();
		}
	}
}
