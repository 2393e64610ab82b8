/*
 * A sprite button whose type picks its action. A press tints the sprite and starts hero movement
 * for types 0 to 2. A release on the button fires pause, help, restart, resume or menu actions for
 * types 3 to 9. Any release restores the colours and stops left or right movement. OMD, OMU and MU
 * let other code replay a press or release.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using SmartLocalization;

public class ButtonInGameScr : MonoBehaviour{

	[HideInInspector]
	public bool isPressed;
	public SpriteRenderer sr;
	Color oldClr;
	public Color clr;
	public int type = -1; // 0 - left, 1- right, 2 - up, 3 - pause, 4 - help, 5 - restart, 
	// 6 - resume, 7 - win - menu, 8 - lose - menu, 9 - lose - menu

	void Awake(){
		if (type == 9) {
		}
		if (sr != null) {
			// oldClr is captured once here so that OnMouseUp can undo the press tint on sr.
			oldClr = sr.color;
		}
	}

	void Update () {
	}

	void OnMouseDown(){
		isPressed = true;
		GetComponent<SpriteRenderer> ().color = new Color (0.6f, 0.7f, 0.8f);
		if (sr != null) {
			sr.color = clr;
		}
		if (type == 0) {
			HeroScr.instance.goLeft ();
		}
		if (type == 1) {
			HeroScr.instance.goRight ();
		}
		if (type == 2) {
			HeroScr.instance.goJump ();
		}
		if (type == 3) {
		}
		if (type == 4) {
		}
		if (type == 5) {
		}
	}

	void OnMouseUpAsButton(){
		if (type == 3) {
			StoryUIscr.instance.playClick ();
			GameObject.FindObjectOfType<St4Scr> ().clkPause2 ();
		}
		if (type == 4) {
			StoryUIscr.instance.clkHelp ();
		}
		if (type == 5) {
			StoryUIscr.instance.clkRestart ();
		}
		if (type == 6) {
			StoryUIscr.instance.playClick ();
			GameObject.FindObjectOfType<St4Scr> ().clkResume2 ();
		}
		if (type == 7) {
			StoryUIscr.instance.clkMenu ();
		}
		if (type == 8) {
			StoryUIscr.instance.clkMenu ();
		}
		if (type == 9) {
			StoryUIscr.instance.clkMenu ();
		}
		if (type == 10) {
		}
	}
	/// <summary>
	/// Runs on any release after a press, on or off the button, so the hero stops even if the
	/// finger slides away.
	/// </summary>
	void OnMouseUp(){
		if (sr != null) {
			sr.color = oldClr;
		}
		isPressed = false;
		GetComponent<SpriteRenderer> ().color = Color.white;
		if (type == 0) {
			HeroScr.instance.stopLeft ();
		}
		if (type == 1) {
			HeroScr.instance.stopRight ();
		}
		if (type == 2) {
		}
		if (type == 3) {
		}
		if (type == 4) {
		}
	}
	public void MU(){
		OnMouseUp ();
	}

	public void OMD(){
		OnMouseDown ();
	}
	public void OMU(){
		OnMouseUp ();
	}

}
