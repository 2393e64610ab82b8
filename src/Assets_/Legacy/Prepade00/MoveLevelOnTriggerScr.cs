/*
 * When the player enters the trigger, it moves the hero to x NewX, activates nextLevel and hides
 * thisLevel, which defaults to this object's parent when left empty.
 */
using UnityEngine;

public class MoveLevelOnTriggerScr : MonoBehaviour {

	public GameObject nextLevel;
	public GameObject thisLevel;
	public float NewX = -9.71f;

	void Start () {
		if (thisLevel == null)
			thisLevel = transform.parent.gameObject;
	}
	
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player") {
			HeroScr.instance.setX (NewX);
			nextLevel.SetActive (true);
			thisLevel.SetActive (false);
		}
	}
}
