using UnityEngine;

public class CoinScr : MonoBehaviour {

	public int id;

	// Use this for initialization
	void Awake () {
		// Tiers add up: with donate 2 saved, coins 1 and 2 are hidden.
		if(PlayerPrefs.GetInt("donate", 0) >= id)
		{
			gameObject.SetActive(false);
		}
	}
	
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

	}

	public void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.tag == "Player")
		{
			MenuScr.instance.tryDonate(this.id);
		}
	}
}
