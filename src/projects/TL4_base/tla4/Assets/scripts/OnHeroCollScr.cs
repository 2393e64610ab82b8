using UnityEngine;

public class OnHeroCollScr : MonoBehaviour {
	public GameObject[] toEnable;
	public GameObject[] toDisable;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.tag == "Player") {
			// Enables run before disables, so an object listed in both ends inactive.
			foreach (GameObject go in toEnable) {
				go.SetActive (true);
			}
			foreach (GameObject go in toDisable) {
				go.SetActive (false);
			}
		}
	}
}
