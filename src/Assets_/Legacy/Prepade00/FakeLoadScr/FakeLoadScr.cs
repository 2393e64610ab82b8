/*
 * Stages a fake loading screen that the hero climbs through, with each screen reached counted in
 * count. Once the hero is above y 25, Update shifts the camera one screen up or down whenever the
 * hero leaves the view, and caps count at 3. On screen 2 it shows the first child, freezes the
 * hero, changes the music and slides loadGirl right for loadTime seconds, while the bar's x scale
 * and the dots follow her x. On screen 3 the girl's x picks between saving with the load object
 * and the notLoaded object with a TV filter. Climbing above the camera there fades in a flash, and
 * goNext then advances the chapter.
 */
using UnityEngine;

public class FakeLoadScr : MonoBehaviour {

	public float md=22f, mt=36f;
	public float speed;
	bool flag=false, flag2=false;
	/// <summary>
	/// hy holds the hero's y for the current frame; ch and ct are the camera height and top edge,
	/// cached once on the first frame above y 25.
	/// </summary>
	float hy,ch, ct, lc;
	int count;
	GameObject go1;
	public GameObject loadGirl, loadLine;
	public GameObject text;
	public GameObject notLoaded;
	public GameObject sleva;
	public GameObject sprava;
	public GameObject topText2;
	public GameObject load;
	public GameObject flash;
	public GameObject rope;
	bool f3=true;
	Vector3 vec = Vector3.zero;
	Transform trg;
	Transform trl;
	float del = 1.5f;
	Vector3 vl, vg;
	LocTextScr txt;
	float loadTime = 2.3f;
	string str; Color oldColor;
	bool emptyRoom;
	Vector3 v;
	int di = 1;
	bool flag3 = false;
	int state = 0;
	bool isflash; 
	Color clra = new Color(1,1,1, 0);

	void Awake () {
		go1 = transform.GetChild (0).gameObject;
		trl = loadLine.transform;
		trg = loadGirl.transform;
		vl = trl.localScale;
		vg = trg.localPosition;
		txt = text.GetComponent<LocTextScr> ();
	}

	void Start () {
		str = txt.getTM ().text;
	}

	/// <summary>
	/// Shows 1 to 3 dots after str, the text captured in Start. Returning when the value is
	/// unchanged means the mesh is only rewritten on a change, and a value above 3 wraps di to 0
	/// and shows str bare.
	/// </summary>
	public void setDot(int dots){
		if(di == dots) return;
		di = dots;
		if (di > 3) {
			di = 0;
			txt.getTM ().text = str;
		}
		if (di == 1) txt.getTM ().text = str + ".";
		if (di == 2) txt.getTM ().text = str + "..";
		if (di == 3) txt.getTM ().text = str + "...";
	}

	void rope1() {
		rope.SetActive (true);
	}

	void rope2() {
		rope.SetActive (false);
	}

	void Update () {
		hy = HeroScr.instance.getY ();
	
		if (state == 1) {
			if (lc < loadTime) {
				lc += Time.deltaTime;
				float k = 4f;
				// With k 4, x runs from -0.5 at lc 0 to about 0.075 when lc reaches loadTime 2.3,
				// after which the timer stops moving her.
				vg.x = lc/k-0.5f;
				trg.localPosition = vg;
			} else{

			}
			v = trg.localPosition;
			// Dot count comes from her x, for example x -0.2 gives 0.3 * 9 = 2.7, truncated to 2,
			// so 2 % 3 + 1 = 3 dots.
			setDot(((int)((v.x + 0.5f)*9))%3 + 1);
		}

		// Clamps the girl to x -0.5..0.5 and stops her body at either edge, so the bar's x scale,
		// x + 0.5, stays within 0..1.
		v = trg.localPosition;
		if(v.x < -0.5f){
			loadGirl.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
			v.x = -0.5f;
		}
		if(v.x > 0.5f){
			loadGirl.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
			v.x = 0.5f;
		}
		if (trl.localScale.x != v.x + 0.5f) {
			vl.x = v.x + 0.5f;
			trl.localScale = vl;
		}
		trg.localPosition = v;
		// Everything below runs only above y 25; the first such frame caches the camera size and
		// places topText2 one screen plus 4 * del above.
		if (hy > 25f) {
			if(!flag) {
				ch = CameraFollowScr.instance.getHeightWC ();
				ct = CameraFollowScr.instance.getTopWC ();
				flag = true;
				topText2.transform.position = new Vector3 (-20, 23+ch + del*4, 0f);
			}

			vec.y = Screen.height;
			// Dropping 2 * del (3) below the bottom moves the camera down by ch + 6 and decrements
			// count; rising del / 2 above the top moves it up and increments count, capped at 3.
			if (hy < CameraFollowScr.instance.getBotWC () - del * 2f) {
				CameraFollowScr.instance.shift (0f, -ch -del *4f, 0);
				count--;
			}
			if (hy > CameraFollowScr.instance.getTopWC () + del / 2) {
				CameraFollowScr.instance.shift (0f, ch + del * 4f, 0);
				count++;
				if(count >= 4) count=3;
			}
			if(count == 1 && !rope.activeSelf) rope.SetActive (true);

			// On screen 2 the rope shows only while the girl is past x 0.48, and this object
			// follows the camera's y at x -20 every frame.
			if (count == 2) {
				if(v.x < 0.48 && rope.activeSelf) rope.SetActive (false);
                if (v.x > 0.48 && !rope.activeSelf) { rope.SetActive(true); rope.GetComponent<LikeRopeScr>().startBlink(); }
                transform.position = new Vector3(-20, CameraFollowScr.instance.getPos().y, transform.position.z);
                go1.SetActive (true);
                state = 1;

                // flag2 makes these run once: music 3, hero frozen, and unfh scheduled loadTime +
                // 0.5 = 2.8 s later.
                if (!flag2) {
                    setMusicOLevelScr.instance.setMusic(3);
                    flag2 = true;
                    HeroScr.instance.freez(true);
                    Invoke("unfh", loadTime + 0.5f);
                    MusicScr.instance.stop();
                }

            }
            else go1.SetActive(false);
            if(count == 3) {
				// Which ending shows on screen 3 depends only on whether the girl ended past x
				// 0.48; this is checked every frame while count is 3.
				if(v.x > 0.48f){
                    StoryScr.instance.save(12);
                    load.SetActive (true);
					load.transform.position = new Vector3 (-20, CameraFollowScr.instance.getPos().y + 14, 0f);
                }
                else {
                    notLoaded.SetActive (true);
					Camera.main.GetComponent<CameraFilterPack_TV_Chromatical> ().enabled = true;
                }
            }
            else {
                Camera.main.GetComponent<CameraFilterPack_TV_Chromatical> ().enabled = false;
                notLoaded.SetActive (false);
            }
            if (count == 3) {
                if(HeroScr.instance.getY() > CameraFollowScr.instance.getPos().y) {
					isflash = true;
					HeroScr.instance.setMove(0,3,0,0);
                }

            }
            // Alpha rises 0.03 per frame, so about 34 frames from 0 to 1; flag3 makes goNext get
            // invoked only once, 1 s after full white.
            if(isflash) {
				clra.a = Mathf.MoveTowards (clra.a, 1, 0.03f);
				flash.GetComponent<SpriteRenderer> ().color = clra;
				if(!flag3 && clra.a >= 1){
					flag3 = true;
					Invoke ("goNext", 1f);
				}
			}
		}


	}

	public void goNext(){
		StoryScr.instance.nextChapter ();
	}

    /// <summary>
    /// Called by name through Invoke; releases the freeze set when screen 2 was first reached.
    /// </summary>
    public void unfh()
    {
        HeroScr.instance.unfreez(true);
    }

}
