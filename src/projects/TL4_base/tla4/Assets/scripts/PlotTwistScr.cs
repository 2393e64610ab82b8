/*
 * Tips the parent a quarter turn once the player touches this trigger. On entry a copy stands in
 * for the frozen, retyped hero. Each frame the parent's z angle then drops one degree until it
 * passes -90. At that point the hero is restored at the copy's position, with gravity and controls
 * back.
 */
using UnityEngine;

public class PlotTwistScr : MonoBehaviour {
	Transform tr;
	float spd;
	float ang;
	int state;
	Vector3 vec;
	public Transform heroCopy;
	// Use this for initialization
	void Awake(){
		tr = transform.parent;
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (state == 1) {
			vec.z--;
			if (vec.z < -90) {
				vec.z = -90;
				state = 2;
				HeroScr.instance.setAngle (0);
				HeroScr.instance.setType (1);
				HeroScr.instance.getRb ().gravityScale = 1;
				HeroScr.instance.blockButton = false;
				HeroScr.instance.stopRight ();
				CameraFollowScr.instance.setState (-1, 8);
				HeroScr.instance.getTr ().position = heroCopy.position;
				heroCopy.gameObject.SetActive (false);
				HeroScr.instance.setInvise (1);
				HeroScr.instance.setSpeed (0, 0);
			}
			tr.localEulerAngles = vec;
		}
	}
	void OnTriggerEnter2D (Collider2D collision){
		// state 0 means the trigger has not fired yet; any later entry is ignored, so the sequence
		// runs once.
		if (state != 0) {
			return;
		}
		if (collision.tag == "Player") {
			heroCopy.gameObject.SetActive (true);
			heroCopy.position = HeroScr.instance.getTr ().position;
			heroCopy.localScale = HeroScr.instance.getTr ().localScale;
			HeroScr.instance.setInvise (0);
			HeroScr.instance.setType (2);
			state = 1;
			HeroScr.instance.setSpeed (0, 0);
			HeroScr.instance.getRb ().gravityScale = 0;
			StoryScr.instance.setAngel (0);
			SoundBarScr.instance.play (16);
		}
	}
}
