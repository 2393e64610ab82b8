using UnityEngine;

public class InfoScr : MonoBehaviour {

	public GameObject info;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnMouseUpAsButton()
	{
		// Clicking resets the tint to white and shows the info panel.
		GetComponent<SpriteRenderer>().color = Color.white;
		info.SetActive(true);
	}
}
