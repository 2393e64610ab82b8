/*
 * Drives the main menu as a singleton. Awake copies sound, music, save and donation tier from
 * PlayerPrefs into MyConst and the scene, and shows star and ending counts. Panels switch through
 * the clk methods, with state tracking the open one. Doors call openDoor, which sets
 * MyConst.nowLevel and shows black, and doThis(0) loads the game scene chosen from that level.
 * Level values below 1000 are multiplied by 1000 before any comparison.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using SmartLocalization;

public class MenuScr : DoSmthOnScr {

	public bool isTest;

	/// <summary>
	/// Set in Awake; coins, doors, the rope and triggers all call through it.
	/// </summary>
	public static MenuScr instance;

	public Text lvl;
	public int state;
	public Transform hero;
	public GameObject menu, options, donate, stages;
	public GameObject black;
	public GameObject thanks;
	public GameObject dop_doors;
	public GameObject coin1, coin2, coin3;
	public GameObject soundOfLang;
	public GameObject star1, star2;
	public GameObject us2, us1;
	public RolikiScr sound, music;
	public LangRolikScr lang;
	public TextMesh tm_star, tm_fin;
	public TextMesh tt1, tt2;

	public IAPButton b1, b2, b3;
	public AudioSource[] aus;

	private float qq1, qq2;

	public GameObject eraseShure;
	public GameObject rateSure;

	// Use this for initialization
	void Awake () {

		// Test mode unlocks up to level 48, clears the donation tier and moves the level field on
		// screen so door 0 can start a typed level.
		if(isTest)
		{
			PlayerPrefs.SetInt("maxLevel", 48);
			PlayerPrefs.SetInt("donate", 0);

			RectTransform rt = lvl.transform.parent.GetComponent<RectTransform>();
			rt.position = new Vector3 (200, 100, 0);
		}

		MyConst.flag70 = false;

		instance = this;

		// Missing keys default to on.
		MyConst.isSound = PlayerPrefs.GetInt("sound", 1) == 1;
		MyConst.isMusic = PlayerPrefs.GetInt("music", 1) == 1;

		if(MyConst.isMusic)
		{
			MusicScr.instance.playMenu();
		}

		MyConst.nowLevel = PlayerPrefs.GetInt("save", 0);

		checkdonate();

		int count = 0;
		// Reads keys star1–star6, then fin1–fin3.
		for (int i = 1; i < 7; i++)
		{
			if (PlayerPrefs.GetInt("star" + i.ToString(), 0) == 1)
			{
				count++;
			}
		}
		tm_star.text = count.ToString() + "/6";
		tt2.text = tm_star.text;
		count = 0;
		for (int i = 1; i < 4; i++)
		{
			if (PlayerPrefs.GetInt("fin" + i.ToString(), 0) == 1)
			{
				count++;
			}
		}
		tm_fin.text = count.ToString() + "/3";
		tt1.text = tm_fin.text;

		// Both counts are complete only when every key is set.
		if(tm_fin.text == "3/3" && tm_star.text == "6/6")
		{
			star1.SetActive(true);
			star2.SetActive(true);

			us1.SetActive(false);
			us2.SetActive(false);
		}

		if(MyConst.fromGame)
		{
			MyConst.fromGame = false;
			hero.localPosition = new Vector3( -0.939f, -1.619f, 0);
		}
	}

	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		keyboardControl();
	}

	public void changeLang(string newLang)
	{
		LanguageManager.Instance.ChangeLanguage(newLang);
	}

	public void yesRate()
	{
		playSound(2);

		Application.OpenURL("http://play.google.com/store/apps/details?id=ru.mivonor.tla4");
		rateSure.SetActive(false);
	}

	public void noRate()
	{
		playSound(2);
		rateSure.SetActive(false);
	}

	public void clkNoErase()
	{
		playSound(2);
		eraseShure.SetActive(false);
	}

	public void clkErase()
	{
		// Clears progress keys but leaves sound, music, lang and donate; scene 0 is reloaded so
		// Awake reads the cleared values.
		PlayerPrefs.SetInt("key", 0);
		PlayerPrefs.SetInt("door", 0);
		PlayerPrefs.SetInt("power", 0);
		PlayerPrefs.SetInt("arcan", 0);
		PlayerPrefs.SetInt("starww", 0);
		PlayerPrefs.SetInt("p34", 0);
		PlayerPrefs.SetInt("agregat", 0);
		PlayerPrefs.SetInt("curtain", 0);
		PlayerPrefs.SetInt("save", 0);
		PlayerPrefs.SetInt("maxLevel", 0);
		for (int i = 1; i < 7; i++)
		{
			PlayerPrefs.SetInt("star" + i.ToString(), 0);
		}
		for (int i = 1; i < 4; i++)
		{
			PlayerPrefs.SetInt("fin" + i.ToString(), 0);
		}

		SceneManager.LoadScene(0);
	}

	public void clkDLC()
	{
		MyConst.isDLC = true;
	}

	public void clkStart()
	{
		black.SetActive(true);
	}

	public void clkBlock()
	{
		
	}

	/// <summary>
	/// state is 1 for options, 2 for shop, 0 for main and 3 for stages; clkDonate leaves state
	/// unchanged.
	/// </summary>
	public void clkOptions()
	{
		state = 1;
		menu.SetActive(false);
		donate.SetActive(false);
		options.SetActive(true);
	}

	public void clkShop()
	{
		state = 2;
		menu.SetActive(false);
		donate.SetActive(true);
		options.SetActive(false);
	}

	public void clkBack()
	{
		state = 0;
		menu.SetActive(true);
		donate.SetActive(false);
		options.SetActive(false);
		stages.SetActive(false);
	}

	public void clkStages()
	{
		state = 3;
		menu.SetActive(false);
		stages.SetActive(true);
	}

	public void clkDonate()
	{
		menu.SetActive(false);
		donate.SetActive(true);
	}

	/// <summary>
	/// Levels below 1000 become n·1000, larger codes stay as they are: nowLevel 33005 against 35
	/// compares 33005 ≥ 35000, which is false, and against 12 gives true.
	/// </summary>
	public bool moreThanOrEq(int s_lvl)
	{
		int nl = MyConst.nowLevel;
		if(MyConst.nowLevel < 1000)
			nl *= 1000;

		if(s_lvl < 1000)
			s_lvl *= 1000;
		return nl >= s_lvl;
	}

	public void clkLang()
	{
		if(MyConst.isSound)
		{
			soundOfLang.SetActive(true);
		}
		if(LanguageManager.Instance.CurrentlyLoadedCulture.languageCode == "ru")
		{
			PlayerPrefs.SetString("lang", "en");
			changeLang("en");
		}
		else
		{
			PlayerPrefs.SetString("lang", "ru");
			changeLang("ru");
		}
		lang.click();

		// FindObjectsOfType returns only active objects, so only visible LocTextScr texts are
		// refreshed here.
		LocTextScr[] txt = (LocTextScr[])FindObjectsOfType(typeof(LocTextScr));
		for (int i = 0; i < txt.Length; i++)
		{
			txt[i].refresh();
		}
	}

	public void openDoor( int door_id )
	{
		switch (door_id)
		{
			// Door 0 calls clkStart before setting nowLevel, so nowLevel must not be read inside
			// clkStart.
			case 0: clkStart(); if (isTest) MyConst.nowLevel = int.Parse(lvl.text); else MyConst.nowLevel = PlayerPrefs.GetInt("save", 0); break;
			case 1: clkOptions(); break;
			case 2: clkStages(); break;
			case 3: clkDonate(); break;

			case 4: MyConst.nowLevel = 0;
				clkStart(); break;
			case 5: MyConst.nowLevel = 13;
				clkStart(); break;
			case 6: MyConst.nowLevel = 33005;
				clkStart(); break;
			case 7: MyConst.nowLevel = 40;
				clkStart(); break;

			case 9: MyConst.nowLevel = 48;
				clkStart(); break;
			case 8: clkBack(); break;

			// The donation doors record which door was used; doThis picks the scene from it and
			// ignores the level.
			case 10: MyConst.donate_door = 1;
				MyConst.nowLevel = 70;
				clkStart(); break;
			case 11: MyConst.donate_door = 2;
				MyConst.nowLevel = 70;
				clkStart(); break;
		}
	}

	public void dLeft()
	{
		HeroScr.instance.goLeft();
	}

	public void dRight()
	{
		HeroScr.instance.goRight();
	}

	public void dUp()
	{
		HeroScr.instance.goJump();
	}


	public void uLeft()
	{
		HeroScr.instance.stopLeft();
	}

	public void uRight()
	{
		HeroScr.instance.stopRight();
	}

	/// <summary>
	/// id 0 picks the scene: donate_door 1 loads 2 and 2 loads 5. Otherwise level ≥46 loads 5, ≥35
	/// loads 4, ≥12 loads 3 and anything else loads 2. nowLevel 33005 passes only the ≥12 test, so
	/// it loads 3.
	/// </summary>
	public override void doThis(int id)
	{
		if (id == 0)
		{
			int sceneId = 2;

			if(MyConst.donate_door != 0)
			{
				if(MyConst.donate_door == 1)
					SceneManager.LoadScene(2);
				if(MyConst.donate_door == 2)
					SceneManager.LoadScene(5);
				return;
			}

			if (moreThanOrEq(46))
			{
				sceneId = 5;
			}
			else if (moreThanOrEq(35))
			{
				sceneId = 4;
			}
			else if (moreThanOrEq(12))
			{
				sceneId = 3;
			}

			SceneManager.LoadScene(sceneId);
		}
		if (id == 1)
		{
			if (PlayerPrefs.GetInt("sound", 1) == 1)
			{
				PlayerPrefs.SetInt("sound", 0);
			}
			else
			{
				PlayerPrefs.SetInt("sound", 1);
			}
			// The preference and MyConst are flipped separately, so they stay in step only if they
			// agreed at load.
			MyConst.isSound = !MyConst.isSound;
			sound.click();
		}
		if(id == 2)
		{
			if(PlayerPrefs.GetInt("music", 1) == 1)
			{
				MusicScr.instance.stop();
				PlayerPrefs.SetInt("music", 0);
			}
			else
			{
				MusicScr.instance.playMenu();
				PlayerPrefs.SetInt("music", 1);
			}
			MyConst.isMusic = !MyConst.isMusic;
			music.click();
		}
		if(id == 3)
		{
			HeroScr.instance.stopLeft();
			rateSure.SetActive(true);
		}
		if(id == 4)
		{
			HeroScr.instance.stopLeft();
			eraseShure.SetActive(true);
		}
	}

	public override void undoThis(int id)
	{
	}

	/// <summary>
	/// Same scaling as moreThanOrEq, but true when nowLevel is at or below ask_lvl: 13 against 12
	/// gives 13000 ≤ 12000, false.
	/// </summary>
	public bool moreThan(int ask_lvl)
	{
		float lvl1 = MyConst.nowLevel;
		float lvl2 = ask_lvl;
		if(MyConst.nowLevel < 1000)
			lvl1 *= 1000;
		
		if(ask_lvl < 1000)
			lvl2 *= 1000;
		return lvl1 <= lvl2;
	}

	public void playSound(int sound_id)
	{
		if (!MyConst.isSound)
		{
			return;
		}
		// sound_id indexes aus; 0 is used for opening, 1 for a locked door and 2 for dialog
		// buttons.
		aus[sound_id].Play();
	}

	public void tryDonate(int donate_id)
	{
		// Stops the hero walking left before the purchase starts; ids other than 1–3 do nothing
		// else.
		uLeft();
		if(donate_id == 1)
		{
			b1.PurchaseProduct();
		}
		if(donate_id == 2)
		{
			b2.PurchaseProduct();
		}
		if(donate_id == 3)
		{
			b3.PurchaseProduct();
		}
	}

	public void donate1()
	{
		PlayerPrefs.SetInt("donate", 1);
		coin1.SetActive(false);
	}

	/// <summary>
	/// Tiers add up: tier 2 hides coins 1–2 and shows the extra doors, tier 3 also hides coin 3 and
	/// shows thanks.
	/// </summary>
	public void donate2()
	{
		PlayerPrefs.SetInt("donate", 2);

		dop_doors.SetActive(true);

		coin1.SetActive(false);
		coin2.SetActive(false);
	}

	public void donate3()
	{
		PlayerPrefs.SetInt("donate", 3);

		thanks.SetActive(true);
		dop_doors.SetActive(true);

		coin1.SetActive(false);
		coin2.SetActive(false);
		coin3.SetActive(false);
	}

	public void checkdonate()
	{
		// Shows the same objects as donate1–3 for the stored tier; writing the tier back leaves it
		// unchanged.
		int don = PlayerPrefs.GetInt("donate", 0);
		if(don == 1)
		{
			coin1.SetActive(false);
		}
		if(don == 2)
		{
			PlayerPrefs.SetInt("donate", 2);

			dop_doors.SetActive(true);

			coin1.SetActive(false);
			coin2.SetActive(false);
		}
		if(don == 3)
		{
			PlayerPrefs.SetInt("donate", 3);

			thanks.SetActive(true);
			dop_doors.SetActive(true);

			coin1.SetActive(false);
			coin2.SetActive(false);
			coin3.SetActive(false);
		}
	}

	public void keyboardControl()
	{
		if (Input.GetKeyDown(KeyCode.A))
		{
			HeroScr.instance.goLeft();
		}

		if (Input.GetKeyDown(KeyCode.D))
		{
			HeroScr.instance.goRight();
		}

		if (Input.GetKeyDown(KeyCode.W))
		{
			HeroScr.instance.goJump();
		}

		if (Input.GetKeyUp(KeyCode.A))
		{
			HeroScr.instance.stopLeft();
		}

		if (Input.GetKeyUp(KeyCode.D))
		{
			HeroScr.instance.stopRight();
		}

		if (Input.GetKeyUp(KeyCode.W))
		{
			// Releasing W calls stopJump, which the touch handlers have no counterpart for.
			HeroScr.instance.stopJump();
		}
	}
}
