/*
 * Drives story progression in a chapter scene. It resolves the level checkpoint to start from,
 * places the hero and camera, turns on the matching child part objects, saves progress to
 * PlayerPrefs and picks the next scene when skipping. Level ids above 1000 mark sub-checkpoints
 * between two whole levels, and every ordering helper divides or multiplies by 1000 so that, for
 * example, 24001 ranks after 24 and before 25. Physics2D.gravity is global, so OnDestroy resets
 * the sideways gravity used by rotated levels; the play timer is read from PlayerPrefs on Start
 * and written back in OnDestroy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StoryScr : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Awake, so the most recently woken StoryScr is the one other scripts reach.
	/// </summary>
	public static StoryScr instance;
    /// <summary>
    /// если это не 0, а существующий уровень,
    /// то игра стартанет ИМЕННО с него
    /// </summary>
    public int nowLevel = 0;
    /// <summary>
    /// LoadLevel uses indexes 0 to 2 directly for levels 12 to 17, so at least three entries are
    /// needed for those levels.
    /// </summary>
    public GameObject[] parts;


    public GameObject musicBox;
    /// <summary>
    /// Static and advanced by Time.deltaTime every frame, so it stops while Time.timeScale is 0 and
    /// carries over between scenes.
    /// </summary>
    public static float myTimer = 0;
    /// <summary>
    /// When true, Start skips both the level load and the timer read.
    /// </summary>
    public bool notLoad = false;
    public GameObject corpse;
	/// <summary>
	/// Static; LoadLevel case 26 picks one of two start positions depending on whether this equals
	/// 26.
	/// </summary>
	public static int shelf = 0;
    
	/// <summary>
	/// count_ad is an instance field, so the ad counter starts again at 0 each time the scene
	/// loads.
	/// </summary>
	private int camPlace = 0, count_ad = 0;
    private float gravValue = -20f;


	void Awake ()  
	{
		instance = this;

        // A non-zero value set in the Inspector overrides the stored level; after that, the field
        // always mirrors MyConst.nowLevel.
        if (nowLevel != 0)
            MyConst.nowLevel = nowLevel;
        nowLevel = MyConst.nowLevel;
        if (MusicScr.instance == null)
			Instantiate(musicBox);
        // stop runs whether or not music is enabled, so playGame only prepares the game track and
        // does not leave it playing.
        if (MyConst.isMusic)
			MusicScr.instance.playGame();
        MusicScr.instance.stop ();
	}




	void Start () 
	{
        if (notLoad)
            return;
        LoadLevel(MyConst.nowLevel);
        // The timer is read after the level loads, so the timer value is restored only on scenes
        // that are not marked notLoad.
        myTimer = PlayerPrefs.GetFloat("timer", 0);
	}

	void Update () 
	{
		myTimer += Time.deltaTime;
	}



	public void heroDie(Vector2 resp_place)
	{
		// Exact float comparison: if the hero is already standing on the respawn point, nothing
		// happens and no corpse is placed.
		if (HeroScr.instance.getPlace ().x == resp_place.x && HeroScr.instance.getPlace ().y == resp_place.y)
			return;
		if (corpse != null) 
		{
			corpse.transform.position = HeroScr.instance.getPlace ();
			corpse.SetActive (true);
			// An angle of 1 matches the sideways gravity of the rotated levels, so the corpse is
			// turned 90 degrees to lie along that floor.
			if (HeroScr.instance.getAngel () == 1)
				corpse.transform.eulerAngles = Vector3.forward * 90;
			else
				corpse.transform.eulerAngles = Vector3.zero;
		}
		HeroScr.instance.die ();
		HeroScr.instance.setPlace (resp_place.x, resp_place.y);

	}

	public void blockGame()
	{
	}

	public void nextChapter()  
	{
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
	}




    public void LoadLevel(int lvl)
    {
		// For any level above 12, parts[0] is hidden first when the array has entries; case 12 is
		// the only case here that turns it on.
		if (lvl > 12) 
		if (parts.Length != 0)
		        parts [0].SetActive (false);


        // Levels 20 to 32 set both the hero angle and sideways gravity. Ids such as 7001, 24001,
        // 33001 to 33005, 34001 and 40001 are sub-checkpoints that reuse their parent level's part
        // with a different start position.
        switch (lvl)
        {

            case 0:
                setHC(-8.5f, 0.3f, 0);
                StoryUIscr.instance.setUIstate(0);
                break;
            case 1:
                setHC(11, 0.3f, 20);
                StoryUIscr.instance.setUIstate(0);
                break;
            case 2:
                setHC(31, 0.3f, 40);
                StoryUIscr.instance.setUIstate(0);
                break;
			case 3:
                HeroScr.instance.setPlace(51, 0.3f);
                CameraFollowScr.instance.setPlace(60, 0);
				StoryUIscr.instance.setUIstate(0);
                break;
			case 4:
				StoryUIscr.instance.setUIstate(0);
				HeroScr.instance.setPlace(28, 0.3f);
				CameraFollowScr.instance.setPlace(20, 0);
				break;
			case 5:
				StoryUIscr.instance.setUIstate(0);
				HeroScr.instance.setPlace(8, 0.3f);
				CameraFollowScr.instance.setPlace(0, 0);
				break;
			case 6:
				StoryUIscr.instance.setUIstate(0);
				HeroScr.instance.setPlace(-11, 0.2f);
				CameraFollowScr.instance.setPlace(-20, 0);
				break;
			case 7:
				StoryUIscr.instance.setUIstate(0);
				HeroScr.instance.setPlace(-27, -4.5f);
				CameraFollowScr.instance.setPlace(-20f, 0);
				FindObjectOfType<St4Scr>().load7();
				break;	
			case 8:
				StoryUIscr.instance.setUIstate(0);
				HeroScr.instance.setPlace(-20, 10);
				CameraFollowScr.instance.setPlace(-20f, 0);
				FindObjectOfType<St4Scr>().load8();
				break;	
			case 9:
				StoryUIscr.instance.setUIstate(2);
				HeroScr.instance.setPlace(-20, 18);
				CameraFollowScr.instance.setPlace(-20, 0);
				FindObjectOfType<St4Scr>().load9();
				break;
			case 10:
				StoryUIscr.instance.setUIstate(2);
				HeroScr.instance.setPlace(-20, 18);
				CameraFollowScr.instance.setPlace(-20, 22);
				FindObjectOfType<St4Scr>().load10();
				break;	
			case 11:
				StoryUIscr.instance.setUIstate(2);
				HeroScr.instance.setPlace(-20, 23);
				CameraFollowScr.instance.setPlace(-20, 22);
				FindObjectOfType<St4Scr>().load11();
				break;	
			case 12:
				StoryUIscr.instance.setUIstate(2);
				setHC(0, -7, 0);
				parts[0].SetActive(true);
				break;	
			case 13:
				StoryUIscr.instance.setUIstate(2);
				HeroScr.instance.setPlace(13 , -3f);
				StartStory.instance.arHelp.transform.position = new Vector3(10.7f, -3, 2);
				CameraFollowScr.instance.setPlace (20, 0);
				parts[1].SetActive(true);		
				StoryCam.pos = 1;		
				break;	
			case 14:
				StartStory.instance.arHelp.SetActive (false);
				StoryUIscr.instance.setUIstate(2);		
				StoryUIscr.instance.bHelp.SetActive (true);
				HeroScr.instance.setPlace(16 , -3f);
				CameraFollowScr.instance.setPlace (20, 0);
				parts[1].SetActive(true);	
				partScr.instance.doThis (0);
				break;
			case 15:
				StoryUIscr.instance.setUIstate(2);
				StartStory.instance.arHelp.SetActive (false);
				HeroScr.instance.setPlace(31, -3f);
				CameraFollowScr.instance.setPlace (40, 0);
				StartStory.instance.arR.transform.position = new Vector3 (32, -3, 0);
				StartStory.instance.arR.GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
				StoryUIscr.instance.bHelp.SetActive (true);
				parts[2].SetActive(true);
				StoryCam.pos = 2;
				break;
			case 16:
				StoryUIscr.instance.setUIstate(2);
				StartStory.instance.arHelp.SetActive (false);
				HeroScr.instance.setPlace (31 , -3f);
				CameraFollowScr.instance.setPlace (40, 0);
				StartStory.instance.arR.transform.position = new Vector3 (32, -3, 0);
				StartStory.instance.arR.GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
				StoryUIscr.instance.bHelp.SetActive (true);
				parts[2].SetActive(true);		
				break;
			case 17:
				StoryUIscr.instance.setUIstate(2);
				StartStory.instance.arHelp.SetActive (false);
				HeroScr.instance.setPlace (38 , -1);
				CameraFollowScr.instance.setPlace (40, 0);
				StartStory.instance.arR.transform.position = new Vector3 (32, -3, 0);
				StartStory.instance.arR.GetComponent<Rigidbody2D> ().constraints = RigidbodyConstraints2D.None;
				StoryUIscr.instance.bHelp.SetActive (true);
				parts[2].SetActive(true);		
				break;
			case 18:
				StoryUIscr.instance.setUIstate(1);
				HeroScr.instance.setPlace(42 , -1f);
				CameraFollowScr.instance.setPlace (40, 0);
				break;
			case 19:
				StoryUIscr.instance.setUIstate(1);
				HeroScr.instance.setPlace(70, 4);
				CameraFollowScr.instance.setPlace (66.7f, 8.69f);
				break;
			case 20:
				StoryUIscr.instance.setUIstate(1);
				// The optional fourth argument of setHC sets the camera y; cases that pass only
				// three arguments keep the camera at y = 0.
				setHC(77, 11.5f, 87, 13.5f);
				HeroScr.instance.setAngle (1);
				setAngel (1);
				break;
			case 21:
				StoryUIscr.instance.setUIstate(1);
				setHC(87, 20, 87, 25);
				HeroScr.instance.setAngle (1);
				setAngel (1);
				break;
			case 22:
				StoryUIscr.instance.setUIstate(3);
				setHC(93.5f, 32, 87, 36.5f);
				HeroScr.instance.setAngle (1);
				setAngel (1);
				break;
			case 23:
				StoryUIscr.instance.setUIstate(0);
				setHC(93.5f, 32, 87, 36.5f);
				HeroScr.instance.setAngle (1);
				setAngel (1);				
				break;
			case 24:
				StoryUIscr.instance.setUIstate(0);
				activ (24);
				setHC(91, 37, 87, 36.5f);
				HeroScr.instance.setAngle (1);
				setAngel (1);
				break;
			case 25:
				setHC(91.5f, 53, 87, 57.5f);
				activ (25);
				HeroScr.instance.setAngle (1);
				setAngel (1);
				break;
			case 26:
				// Example: if shelf is 26, the hero starts at (91.6, 68); any other value starts
				// him at (90.7, 65).
				if (shelf == 26)
					setHC (91.6f, 68, 87, 69.5f);
				else
					setHC (90.7f, 65f, 87, 68);
				activ (26);
				HeroScr.instance.setAngle (1);
				setAngel (1);
				break;
			case 27:
				setHC(92, 107 , 87, 112);
				activ (27);
				HeroScr.instance.setAngle (1);
				setAngel (1);
				break;
			case 28:
				setHC(92, 107 , 87, 112);
				activ (28);
				HeroScr.instance.setAngle (1);
				setAngel (1);
				break;	
			case 29:
				setHC(92, 107 , 87, 112);
				activ (29);
				HeroScr.instance.setAngle (1);
				setAngel (1);
				break;	
			case 30:
				setHC(90, 118 , 87, 123.5f);
				activ (30);
				HeroScr.instance.setAngle (1);
				setAngel (1);
				break;	
			case 31:
				setHC(92 , 123.5f, 87, 123.5f);
				activ (31);
				HeroScr.instance.setAngle (1);
				setAngel (1);
				break;	
			case 32:
				setHC(86 , 108, 86, 108);
				activ (32);
				HeroScr.instance.setAngle (1);
				setAngel (1);
				break;
			case 33:
				setHC(87, 11, 87, 13.5f);
				activ (33);				
				break;

			case 34:
				setHC(72, -3, 80, 0);	
				activ (34);			
				break;

			case 34001:
				setHC(92, -3, 100, 0);	
				activ (34);			
				break;
			case 35:			
				activ (35);
				break;	
			case 36:			
				activ (36);
				setHC(0, 3, 0);
				break;	
			case 37:			
				activ (36);
				setHC(8, -3, 0);
				break;	
			case 38:			
				activ (36);
				FindObjectOfType<part36scr> ().load38 ();
				setHC(13, -3, 20);
				break;	
			case 39:			
				activ (39);
				FindObjectOfType<part39scr> ().load39 ();
				setHC(51, -3, 60);
				break;	
			case 40:			
				activ (40);
				setHC(71.5f, -2.5f, 80);
				break;	
			case 40001:			
				activ (40);
				setHC(94f, -2.3f, 100);
				break;	
			case 41:			
				activ (41);
				setHC(111.2f, -2.2f, 120);
				break;	
			case 42:
			// An id matched by no case falls through to the same setup as level 42.
			default:
				activ (41);
				setHC(132.2f, -2.2f, 140);
				break;	
			case 43:			
				activ (43);
				setHC(151f, -1.8f, 160);
				break;	
			case 44:			
				activ (44);
				setHC(171f, -2.2f, 180);
				break;	
			case 45:			
				activ (45);
				setHC(191f, -2.2f, 200);
				break;	
			case 46:			
				activ (46);
				setHC(-4.9f, -2, 0);
				break;	
			case 47:			
				activ (47);
				setHC(4.9f, -2.3f, 0);
				HeroScr.instance.goLeft ();
				HeroScr.instance.stopLeft ();
				StoryUIscr.instance.setUIstate (6);
				break;	
			case 48:			
				activ (48);
				setHC(0, -2.3f, 0);
				break;	
			case 70:
				// Level 70 branches on the scene name. In chapter3, MyConst.flag70 chooses between
				// part48 and part70. In any other scene, a non-zero donate_door moves the start to
				// (60, 2).
				Scene curScn = SceneManager.GetActiveScene ();
				if (curScn.name == "chapter3") {
					if (MyConst.flag70)
						activ (48);
					else {
						activ (70);
						StoryUIscr.instance.setUIstate (2);
					}
					setHC (-24, -2.3f, -20);
					CameraFollowScr.instance.setScale (10);
				} else {
					activ (70);
					if (MyConst.donate_door != 0)
						setHC (60, 2, 60);
					else
						setHC (-31.3f, 39.7f, -20, 41);
					CameraFollowScr.instance.setScale (12);
				}
				// Cleared after use, so the donate-door start applies only to the next load of
				// level 70.
				MyConst.donate_door = 0;
				break;

			case 77:
				HeroScr.instance.setType (3);
				break;
			case 80:
				setHC (63, 12, 70, 12);
				CameraFollowScr.instance.setScale (40);
				break;
			case 7001:
				StoryUIscr.instance.setUIstate(0);
				HeroScr.instance.setPlace(-20, -3);
				CameraFollowScr.instance.setPlace(-20f, 0);
				FindObjectOfType<St4Scr>().load7001();
				break;	
			case 24001:
				setHC(91, 47, 87, 47);
				activ (24);
				HeroScr.instance.setAngle (1);
				setAngel (1);
				break;
			case 33001:
				setHC(100, 11, 107, 13.5f);
				activ (33);				
				break;
			case 33002:
				setHC(100, 11, 107, 13.5f);
				activ (33);				
				break;
			case 33003:
				setHC(100, 11, 107, 13.5f);
				activ (33);				
				break;
			case 33004:
				setHC(100, 11, 107, 13.5f);
				activ (33);				
				break;
			case 33005:
				setHC(87, 11, 87, 13.5f);
				activ (33);				
				break;
        }
    }
	public void goSkip()
	{
		// Each checkpoint chain is spelled out: 7 → 7001 → 8, 24 → 24001 → 25, 40 → 40001 → 41 and
		// 34001 → 35. From 33001, the final increment steps through 33002 to 33005, and 33005 then
		// leads to 36.
		if (MyConst.nowLevel == 7)
			MyConst.nowLevel = 7001;
		else if (MyConst.nowLevel == 24)
			MyConst.nowLevel = 24001;
		else if (MyConst.nowLevel == 33)
			MyConst.nowLevel = 33001;
		else if (MyConst.nowLevel == 40)
			MyConst.nowLevel = 40001;
		else if (MyConst.nowLevel == 7001)
			MyConst.nowLevel = 8;
		else if (MyConst.nowLevel == 24001)
			MyConst.nowLevel = 25;
		else if (MyConst.nowLevel == 33005)
			MyConst.nowLevel = 36;
		else if (MyConst.nowLevel == 40001)
			MyConst.nowLevel = 41;
		else if (MyConst.nowLevel == 34001)
			MyConst.nowLevel = 35;
		else
			MyConst.nowLevel++;
		// Scene thresholds are checked from the highest down. Example: 33005 becomes 36, which
		// scales to 36000; that is below 46000 but at least 35000, so scene 4 loads.
		int sceneId = 2;
		if (moreThanOrEq (46))
			sceneId = 5;
		else if (moreThanOrEq (35))
			sceneId = 4;
		else if (moreThanOrEq (12))
			sceneId = 3;

		// The time scale is restored first so that a paused game does not carry into the next
		// scene.
		Time.timeScale = 1;
		SceneManager.LoadScene (sceneId);
	}



	public void setHC(float hero_x, float hero_y, float cam_x, float cam_y = 0)
	{
		HeroScr.instance.setPlace (hero_x, hero_y);
		CameraFollowScr.instance.setPlace (cam_x, cam_y);
	}

    public void save(int save_id)
    {
        // The highest level is raised only when moreThan ranks the new id above the stored one;
        // "save" is always overwritten, even when it moves backwards.
        if (moreThan(save_id, PlayerPrefs.GetInt("maxLevel", 0)))
            PlayerPrefs.SetInt("maxLevel", save_id);
        PlayerPrefs.SetInt("save", save_id);
        nowLevel = save_id;
        MyConst.nowLevel = nowLevel;
        // The ad counter runs only while the "donate" flag is 0. An ad needs both waitForAd saves
        // and the cooldown in MyConst.adTime to have passed; showing one pushes the cooldown
        // forward by addForAd.
        if (PlayerPrefs.GetInt("donate", 0) == 0)
        {
            count_ad++;
            if (count_ad >= MyConst.waitForAd && Time.time >= MyConst.adTime)
            {
                MyConst.adTime = Time.time + MyConst.addForAd;
                count_ad = 0;
                MyAdsScr.instance.showAd();
            }
        }
    }



	/// <summary>
	/// Side 0 points gravity down at -20; side 1 points it along +x at 20; any other value leaves
	/// gravity unchanged.
	/// </summary>
	public void setAngel(int new_side)
    {
		if (new_side == 0)
        	Physics2D.gravity = new Vector2(0, gravValue);
		if (new_side == 1)
        	Physics2D.gravity = new Vector2(-gravValue, 0);
    }

    /// <summary>
    /// Transform.Find returns null for a missing child, so asking for a part id with no child of
    /// that name throws here; disActiv checks for this and simply does nothing.
    /// </summary>
    public void activ(int partId)
    {
		transform.Find ("part" + partId).gameObject.SetActive (true);
    }

    public void disActiv(int partId)
    {
		Transform part = transform.Find ("part" + partId);
		if (part != null)
		part.gameObject.SetActive (false);
    }

    /// <summary>
    /// Example: fastAct(25) saves 25, hides part24 if present and shows part25.
    /// </summary>
    public void fastAct(int partId)
    {
        save(partId);
        disActiv(partId - 1);
        activ(partId);
    }



	/// <summary>
	/// Physics2D.gravity outlives the scene, so normal downward gravity is restored before the next
	/// scene loads, and the timer is stored under "timer".
	/// </summary>
	private void OnDestroy()
	{
		setAngel (0);
		PlayerPrefs.SetFloat ("timer", myTimer);
	}

	/// <summary>
	/// Ids above 1000 are divided by 1000: 24001 becomes 24.001, which ranks above 24 and below 25.
	/// </summary>
	public bool moreThan(int lvl1, int lvl2)
	{
		float a = -1, b = -1;
		if (lvl1 > 1000)
		{
			a = lvl1 / 1000f;
		}
		else
			a = lvl1;
		if (lvl2 > 1000)
		{
			b = lvl2 / 1000f;
		}
		else
			b = lvl2;
		if (a > b)
			return true;
		return false;
	}	

	/// <summary>
	/// Compares the stored field rather than MyConst.nowLevel, and scales ids below 1000 up
	/// instead: for nowLevel 24 and ask 24001, 24000 &gt; 24001 is false.
	/// </summary>
	public bool moreThan(int ask_lvl)
	{
		float lvl1 = nowLevel;
		float lvl2 = ask_lvl;
		if (lvl1 < 1000)
		{
			lvl1 *= 1000;
		}
		if (lvl2 < 1000)
		{
			lvl2 *= 1000;
		}
		return lvl1 > lvl2;
	}	

	public void saveTime()
	{
		MyConst.endTime = myTimer;
	}

	public void minusCamera(int cam_id)
	{
	}

	public void restart()
	{
		// Reloading the scene runs Awake and Start again, which load MyConst.nowLevel, the last
		// saved checkpoint.
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
	}

	/// <summary>
	/// Unlike moreThan(int), this reads MyConst.nowLevel; both sides are scaled to the thousands,
	/// so 34001 counts as at least 34.
	/// </summary>
	public bool moreThanOrEq(int s_lvl)
	{
		int nl = MyConst.nowLevel;
		if (nl < 1000)
			nl *= 1000;
		if (s_lvl < 1000)
			s_lvl *= 1000;
		return nl >= s_lvl;
	}
}
