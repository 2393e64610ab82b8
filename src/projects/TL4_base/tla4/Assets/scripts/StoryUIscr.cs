/*
 * The in-game UI controller, reached through the static instance. Awake finds the buttons and
 * panels by child name. Update handles Escape, slides the pause panel and polls the WASD keys. The
 * click handlers pause, resume, restart, open help or load scene 1. The arrow handlers send
 * presses to the hero, or to the part script when it intercepts buttons, unless arrows are
 * blocked. setUIstate picks which control buttons are shown.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using UnityEngine.SceneManagement;

public class StoryUIscr : MonoBehaviour {

	public static StoryUIscr instance;

	[HideInInspector]
	public GameObject bLeft;
	[HideInInspector]
	public GameObject bRight;
	[HideInInspector]
	public GameObject bUp;
	[HideInInspector]
	public GameObject bPause;
	[HideInInspector]
	public GameObject bHelp;
	[HideInInspector]
	public GameObject bRestart;
	[HideInInspector]
	public GameObject bSkip;

	GameObject winGO;
	GameObject doitGO;
	GameObject pauseGO;
	GameObject helpGO;
	GameObject prehelpGO;
	Transform tr;
	RectTransform pauseBB;
	Text helpText;
	/// <summary>
	/// 0 is idle, 1 slides the pause block down, and 2 slides it up and then closes the pause.
	/// </summary>
	int pauseState = 0;
	float pauseSpeed = 10f;
	Vector2 ppVec;
	bool blockArrows;
	public bool isPause;
	AudioSource click;
	DoitMainScr dms;
	// Use this for initialization

	void Awake(){
		instance = this;
		tr = transform;

		// These are fixed child names; if a child is missing, Find returns null and the
		// .gameObject access throws.
		pauseGO = tr.Find ("pause_block").gameObject;
		pauseBB = pauseGO.transform.Find ("block").GetComponent<RectTransform> ();

		doitGO = tr.Find ("doit").gameObject;

		helpGO = tr.Find ("help_block").gameObject;
		prehelpGO = tr.Find ("prehelp_block").gameObject;
		helpText = helpGO.transform.Find ("txt").GetComponent<Text> ();

		bLeft = tr.Find ("left").gameObject;
		bRight = tr.Find ("right").gameObject;
		bUp = tr.Find ("up").gameObject;
		bPause = tr.Find ("pause").gameObject;
		bHelp = tr.Find ("help").gameObject;
		bRestart = tr.Find ("restart").gameObject;
		bSkip = helpGO.transform.Find ("skip").gameObject;

		click = tr.Find ("buttonUI").GetComponent<AudioSource> ();

		// ppVec starts at the block's designed anchored position, and Update then moves it.
		ppVec = pauseBB.anchoredPosition; 
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)){
			// Escape is ignored while nowLevel lies strictly between 33000 and 33003.
			if (StoryScr.instance.nowLevel > 33000 && StoryScr.instance.nowLevel < 33003) {
				return;
			}
			clkMenu ();
		}

		if (pauseState == 1) {
			// This moves 10 units per frame rather than per second, because clkPause sets
			// timeScale to 0; going from 200 to -200 takes 40 frames.
			ppVec.y -= pauseSpeed;
			if (ppVec.y < -200) {
				ppVec.y = -200;
				pauseState = 0;
			}
			pauseBB.anchoredPosition = ppVec;
		}
		if (pauseState == 2) {
			ppVec.y += pauseSpeed;
			if (ppVec.y > 200) {
				ppVec.y = 200;
				pauseState = 0;
				pauseGO.SetActive (false);
				// Time resumes only after the slide up finishes, so the game stays frozen during
				// the animation.
				Time.timeScale = 1;
				isPause = false;
			}
			pauseBB.anchoredPosition = ppVec;
		}
			
		keyboardControl ();
	}
	public void keyboardControl(){
		if (Input.GetKeyDown (KeyCode.A)) {
			HeroScr.instance.goLeft ();
		}
		if (Input.GetKeyDown (KeyCode.D)) { 
			HeroScr.instance.goRight ();
		}
		if (Input.GetKeyDown (KeyCode.W)) {
			HeroScr.instance.goJump ();
		}
		if (Input.GetKeyUp (KeyCode.A)) { 
			HeroScr.instance.stopLeft ();
		}
		if (Input.GetKeyUp (KeyCode.D)) {
			HeroScr.instance.stopRight ();
		}
		if (Input.GetKeyUp (KeyCode.W)) {
			HeroScr.instance.stopJump ();
		}
	}
	/// <summary>
	/// Stores the action that clkDoit runs later.
	/// </summary>
	public void showDoit(DoitMainScr what_doit){
		dms = what_doit;
		doitGO.SetActive (true);
	}
	public void hideDoit(){
		doitGO.SetActive (false);
	}
	public void clkDoit(){
		if (MyConst.isSound) {
			click.Play ();
		}
		dms.doThis ();
	}
	public void clkPause(){
		if (MyConst.isSound) {
			click.Play ();
		}
		pauseState = 1;
		pauseGO.SetActive (true);
		Time.timeScale = 0;
		isPause = true;
	}
	public void clkResume(){
		if (MyConst.isSound) {
			click.Play ();
		}
		pauseState = 2;
	}
	/// <summary>
	/// Sets MyConst.fromGame, which the bool overload does not; a call with no arguments binds to
	/// this overload.
	/// </summary>
	public void clkMenu(){
		if (MyConst.isSound) {
			click.Play ();
		}
		MyConst.fromGame = true;
		Time.timeScale = 1;
		SceneManager.LoadScene (1);
	}
	public void clkMenu(bool with_sound = true){
		if (MyConst.isSound) {
			click.Play ();
		}
		Time.timeScale = 1;
		SceneManager.LoadScene (1);
	}

	/// <summary>
	/// Freezes time first. On first use it shows the pre-help prompt. After that, a donate pref of
	/// 0 shows a hint ad along with the answer, and any other value shows just the answer. Time
	/// resumes through clkPreNo or clkOkHelp.
	/// </summary>
	public void clkHelp(){
		bSkip.SetActive (false);
		Time.timeScale = 0;
		if (MyConst.isSound) {
			click.Play ();
		}
		if (PlayerPrefs.GetInt ("isHelp", 0) == 0) {
			prehelpGO.SetActive (true);
		} else {
			if (PlayerPrefs.GetInt ("donate", 0) == 0) {
				showAds ();
				helpGO.SetActive (true);
				showAnswer ();
			} else {
				helpGO.SetActive (true);
				showAnswer ();
			}
		}
	}
	public void showAds(){
		helpGO.SetActive (true);
		MyAdsScr.instance.showHintAd ();
	}
	public void showAnswer(){
		bSkip.SetActive (true);
		// The key is built from the level number, so level 33005 reads help_33005.
		string key = "help_" + StoryScr.instance.nowLevel.ToString ();
		helpText.text = LanguageManager.Instance.GetTextValue (key); 
	}
	public void sorryHelp(){
		helpText.text = LanguageManager.Instance.GetTextValue ("help_sorry"); 
	}

	public void clkRestart(){
		Time.timeScale = 1;
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
	}
	/// <summary>
	/// Leaves the restart and skip buttons as they are, unlike setUIstate.
	/// </summary>
	public void switchButtons(bool isOn){
		bPause.SetActive (isOn);
		bLeft.SetActive (isOn);
		bHelp.SetActive (isOn);
		bRight.SetActive (isOn);
		bUp.SetActive (isOn);
	}

	/// <summary>
	/// Storing isHelp makes later clkHelp calls skip this prompt.
	/// </summary>
	public void clkPreOk(){
		prehelpGO.SetActive (false);
		PlayerPrefs.SetInt ("isHelp", 1);
		showAds ();
	}
	public void clkPreNo(){
		Time.timeScale = 1;
		prehelpGO.SetActive (false);
	}
	public void clkOkHelp(){
		Time.timeScale = 1;
		helpGO.SetActive (false);
	}
	public void clkSkip(){
		StoryScr.instance.goSkip ();
	}

	/// <summary>
	/// Values 0 to 6 set visibility, and any other value changes nothing. State 3 matches state 1
	/// except that it also shows preLeft; state 4 hides preLeft again.
	/// </summary>
	public void setUIstate(int new_state){
		if (new_state == 0) {
			bLeft.SetActive (true);
			bRight.SetActive (true);
			bUp.SetActive (true);
			bPause.SetActive (true);
			bHelp.SetActive (true);
			bRestart.SetActive (false);
		}
		if (new_state == 1) {
			bLeft.SetActive (false);
			bRight.SetActive (true);
			bUp.SetActive (true);
			bPause.SetActive (true);
			bHelp.SetActive (true);
			bRestart.SetActive (false);
		}
		// 2 - hide everything
		if (new_state == 2) {
			bLeft.SetActive (false);
			bRight.SetActive (false);
			bUp.SetActive (false);
			bPause.SetActive (false);
			bHelp.SetActive (false);
			bRestart.SetActive (false);
		}
		// 3 - hide left
		if (new_state == 3) {
			bLeft.SetActive (false);
			bRight.SetActive (true);
			bUp.SetActive (true);
			bPause.SetActive (true);
			bHelp.SetActive (true);
			bRestart.SetActive (false);
			transform.Find ("preLeft").gameObject.SetActive (true);
		}
		// 4 - show everything inc.left
		if (new_state == 4) {
			bLeft.SetActive (true);
			bRight.SetActive (true);
			bUp.SetActive (true);
			bPause.SetActive (true);
			bHelp.SetActive (true);
			bRestart.SetActive (false);
			transform.Find ("preLeft").gameObject.SetActive (false);
		}
		// 5 - show everything plus restart
		if (new_state == 5) {
			bLeft.SetActive (true);
			bRight.SetActive (true);
			bUp.SetActive (true);
			bPause.SetActive (true);
			bHelp.SetActive (true);
			bRestart.SetActive (true);
		}
		if (new_state == 6) {
			bLeft.SetActive (false);
			bRight.SetActive (false);
			bUp.SetActive (false);
			bPause.SetActive (true);
			bHelp.SetActive (true);
			bRestart.SetActive (false);
		}
	}

	/// <summary>
	/// The d* handlers serve presses and the u* handlers serve releases. Each returns early while
	/// arrows are blocked, and sends the event to partScr when it exists and intercepts buttons, or
	/// to the hero otherwise.
	/// </summary>
	public void dR(){
		if (blockArrows) {
			return;
		}
		if (partScr.instance != null) {
			if (partScr.instance.buttonInterception) {
				partScr.instance.dR ();
			} else {
				HeroScr.instance.goRight ();
			}
		} else {
			HeroScr.instance.goRight ();
		}
	}
	public void dL(){
		if (blockArrows) {
			return;
		}
		if (partScr.instance != null) {
			if (partScr.instance.buttonInterception) {
				partScr.instance.dL ();
			} else {
				HeroScr.instance.goLeft ();
			}
		} else {
			HeroScr.instance.goLeft ();
		}
	}
	public void dU(){
		if (blockArrows) {
			return;
		}
		if (partScr.instance != null) {
			if (partScr.instance.buttonInterception) {
				partScr.instance.dU ();
			} else {
				HeroScr.instance.goJump ();
			}
		} else {
			HeroScr.instance.goJump ();
		}
	}

	public void uL(){
		if (blockArrows) {
			return;
		}
		if (partScr.instance != null) {
			if (partScr.instance.buttonInterception) {
				partScr.instance.uL ();
			} else {
				HeroScr.instance.stopLeft ();
			}
		} else {
			HeroScr.instance.stopLeft ();
		}
	}
	public void uR(){
		if (blockArrows) {
			return;
		}
		if (partScr.instance != null) {
			if (partScr.instance.buttonInterception) {
				partScr.instance.uR ();
			} else {
				HeroScr.instance.stopRight ();
			}
		} else {
			HeroScr.instance.stopRight ();
		}
	}
	public void uU(){
		if (blockArrows) {
			return;
		}
		if (partScr.instance != null) {
			if (partScr.instance.buttonInterception) {
				partScr.instance.uU ();
			} else {
				HeroScr.instance.stopJump ();
			}
		} else {
			HeroScr.instance.stopJump ();
		}
	}

	/// <summary>
	/// With no positive time, the block lasts until unblockArrows is called. Otherwise Invoke lifts
	/// it after blocktime in scaled seconds, so it waits while the game is paused.
	/// </summary>
	public void BlockArrows(float blocktime = 0){
		blockArrows = true;
		if (blocktime > 0) {
			Invoke ("unblockArrows", blocktime);
		}
	}
	public void unblockArrows(){
		blockArrows = false;
	}
	public bool getBlockArrows(){
		return blockArrows;
	}
	public void playClick(){
		if (MyConst.isSound) {
			click.Play ();
		}
	}

	/// <summary>
	/// Opens the app's store page in the system browser.
	/// </summary>
	public void clkRateMe(){
		if (MyConst.isSound) {
			click.Play ();
		}
		Application.OpenURL ("http://play.google.com/store/apps/details?id=ru.mivonor.tla4");
	}
}
