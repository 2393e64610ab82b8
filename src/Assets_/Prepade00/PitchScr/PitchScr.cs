/*
 * When the player enters the trigger, it asks MusicScr to move the music pitch to needPitch at
 * speed.
 */
using UnityEngine;

public class PitchScr : MonoBehaviour {

	public float needPitch = 1;
	public float speed = 0.01f;

	void Awake () {
		
	}

	void Start () {
		
	}

	void Update () {
		
	}

	public void OnTriggerEnter2D(Collider2D collision){
		if(collision.tag == "Player") {
            MusicScr.instance.setPitch(needPitch, speed);
        }
	}
}
