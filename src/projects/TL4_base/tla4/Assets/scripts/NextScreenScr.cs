/*
 * Advances the story chapter when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class NextScreenScr : MonoBehaviour {

	public int nextLevel;
	// Use this for initialization
	void Start () {
		
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player") {
			StoryScr.instance.nextChapter ();
		}
	}
}
