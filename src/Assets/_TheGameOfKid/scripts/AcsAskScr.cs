/*
 * A clickable prompt that moves through a numbered stage. A click in stage 0 plays anim1 and a
 * sound, shows two localized texts (the second after 2 s) and moves to stage 1. stage3() puts it
 * in stage 3, and the next click then calls St4Scr.areyougoback, hides the error object and hides
 * this object.
 */
using UnityEngine;

public class AcsAskScr : MonoBehaviour {

	public int stage;
	public LocTextScr lts;
	public TextMesh tm;
	public St4Scr s4s;
	public Animator anim;
	public GameObject eror;

	void Start () {
		
	}
	
	void Update () {
		
	}

	public void OnMouseUpAsButton() {
		if(stage == 0) {
			anim.Play("anim1");
			SoundBarScr.instance.play(3);
			lts.setText("pretext0_7_5");
			lts.setText("pretext0_7_6", 2f, 3);
			stage = 1;
		}
		if(stage == 3) {
			s4s.areyougoback();
			stage = 4;
			eror.SetActive(false);
			gameObject.SetActive(false);
		}
	}
	public void OnMouseDown() {
		tm.color = Color.gray;
	}
	public void OnMouseUp() {
		tm.color = Color.white;
	}
	/// <summary>
	/// AcsButtonScr.goo4 calls this once the code is solved. It replaces the text with a face
	/// before the delayed localized text arrives.
	/// </summary>
	public void stage3() {
		SoundBarScr.instance.play(3);
		stage = 3;
		lts.getTM().text = "(-_-)";
		lts.setText("pretext0_7_9", 1.5f, 3);
	}
}
