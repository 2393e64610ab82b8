/*
 * Plays the puzzles of chapters 0 and 1 through the test host. Each test loads a level, either
 * with Play or by setting the "save" pref and going through the menu, and builds the objects a
 * puzzle's script needs with Host.Build and Scenes.Go, wiring their fields by hand. It then drives
 * the puzzle with Send, mouse, touch, tilt, key and wifi changes and Host.Frame(s). Results are
 * read back from the saved level, active flags, TextMesh texts, positions, gravity and Host.log
 * lines such as "sound sound4".
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The puzzles of chapter 0 (levels 0-11) and chapter 1 (levels 12-34).</summary>
public class Chapter01Tests : GameTest
{
	/// <summary>
	/// Gives a named object a TextMesh holding a starting text and a LocTextScr, so later asserts
	/// can see whether a script replaced that text.
	/// </summary>
	static LocTextScr Text(string name, string text = "1 of 6")
	{
		GameObject go = Scenes.Go(name);
		go.AddComponent<TextMesh>().text = text;
		return go.AddComponent<LocTextScr>();
	}

	static string Shown(string path)
	{
		return Find(path).GetComponent<TextMesh>().text;
	}

	/// <summary>
	/// Returns the last level the game saved, or 0 while no "save" key exists.
	/// </summary>
	static int Saved()
	{
		return PlayerPrefs.GetInt("save", 0);
	}

	/// <summary>
	/// Builds the code lock beside the st4 of the loaded level and opens it by clicking ask and
	/// calling setOnCode. It then drags the first `turned` of the four number wheels once each and
	/// presses the lock button. Four turns is the code accepted in
	/// TheRightCodeThenTheQuestionLeadTo7001, and three is refused in
	/// AWrongCodeTurnsRedAndStaysLocked.
	/// </summary>
	static void CodeLock(int turned)
	{
		Host.Build(() =>
		{
			var ask = Scenes.Go("ask").AddComponent<AcsAskScr>();
			ask.lts = Text("askText");
			ask.tm = ask.lts.GetComponent<TextMesh>();
			// st4 is taken from the level that Play loaded, not built here.
			ask.s4s = Find("st4").GetComponent<St4Scr>();
			ask.anim = ask.gameObject.AddComponent<Animator>();
			ask.eror = Scenes.Go("error", null, 0, 0, false);
			var anim = ask.gameObject.AddComponent<Anim1Func>();
			anim.code = Scenes.Go("code", null, 0, 0, false);
			anim.acs = Scenes.Go("acs", null, 0, 0, false);
			var lockScr = Scenes.Go("button", anim.code.transform).AddComponent<AcsButtonScr>();
			lockScr.btn = lockScr.transform;
			lockScr.error = ask.eror;
			lockScr.code = anim.code;
			lockScr.aas = ask;
			lockScr.tm = Scenes.Go("digits").AddComponent<TextMesh>();
			// All three light fields share one hidden object, so switching on any of them makes
			// "lights" active.
			lockScr.go1 = lockScr.go2 = lockScr.go3 = Scenes.Go("lights", null, 0, 0, false);
			var wheels = new numberRollScr[4];
			for (int i = 0; i < 4; i++)
			{
				// Each wheel is an object w<i> under code, with a roll child holding three digit
				// meshes n0 to n2; numberRollScr goes on w<i>, the roll's parent.
				GameObject roll = Scenes.Go("roll", Scenes.Go("w" + i, anim.code.transform).transform);
				for (int j = 0; j < 3; j++) Scenes.Go("n" + j, roll.transform).AddComponent<TextMesh>();
				wheels[i] = roll.transform.parent.gameObject.AddComponent<numberRollScr>();
			}
			lockScr.n1 = wheels[0];
			lockScr.n2 = wheels[1];
			lockScr.n3 = wheels[2];
			lockScr.n4 = wheels[3];
		});
		Send("ask", "OnMouseUpAsButton");
		Send("ask", "setOnCode");
		for (int i = 0; i < turned; i++)
		{
			// The mouse is set at (960, 540) with true, then moved to (960, 643), and a frame runs
			// before OnMouseUp, so each wheel is dragged 103 pixels within one frame.
			Host.Mouse(960, 540, true);
			Send("code/w" + i, "OnMouseDown");
			Host.Mouse(960, 643, null);
			Host.Frame();
			Send("code/w" + i, "OnMouseUp");
		}
		Send("code/button", "OnMouseUpAsButton");
	}

	[Fact]
	public void WalkingRightThenBackSavesLevels1To6AndChangesTheTexts()
	{
		Play(0);
		Host.Build(() =>
		{
			var part = Scenes.Go("part1").AddComponent<part1Scr>();
			part.lt1 = Text("lt1");
			part.lt2 = Text("lt2");
			part.lt3 = Text("lt3");
			part.cs1 = part.cs2 = Scenes.Go("cs");
			part.tp1 = part.tp2 = Scenes.Go("tp", null, 0, 0, false);
			part.wall = Scenes.Go("wall", null, 0, 0, false);
			part.txt1 = Scenes.Go("txt1");
			part.txt2 = Scenes.Go("txt2", null, 0, 0, false);
		});
		var saved = new List<int>();
		// Each position is held for one frame before the save is read. Three steps right (11, 31,
		// 51) must save 1 to 3, and three steps back (29, 9, -11) must save 4 to 6.
		foreach (float x in new[] { 11f, 31, 51, 29, 9, -11 })
		{
			HeroScr.instance.setX(x);
			Host.Frame();
			saved.Add(Saved());
		}
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, saved);
		Assert.Equal(":(", Shown("lt1"));
		Assert.Equal("6 of 6", Shown("lt2"));
		Assert.Equal("5 of 6", Shown("lt3"));
		Assert.True(Find("wall").activeSelf && Find("tp").activeSelf && Find("txt2").activeSelf);
		Assert.False(Find("cs").activeSelf || Find("txt1").activeSelf);
	}

	[Theory]
	[InlineData(7, "stage7", -27, -4.5f)]
	[InlineData(7001, "stage7001", -20, -3)]
	[InlineData(8, "acsel", -20, 11)]
	public void EachStageStartsWithItsObjectsAndOnly8TrainsTheTilt(int level, string shown, float x, float y)
	{
		// The save is set before Launch and the level is entered through the menu's doThis 0, so
		// the stored level picks the stage. The stage arrays are filled only after that first
		// frame.
		PlayerPrefs.SetInt("save", level);
		Launch();
		Send("menu", "doThis", 0);
		Host.Frame();
		var st4 = Find("st4").GetComponent<St4Scr>();
		Host.Build(() =>
		{
			st4.st7 = new[] { Scenes.Go("stage7") };
			st4.st7001 = new[] { Scenes.Go("stage7001") };
		});
		Host.acceleration = new Vector3(0.25f, 0, 0);
		Host.Frames(30);
		// Each row names the one stage of the three that must be active. It also gives the hero's
		// place after 30 frames of a 0.25 rightward tilt; only row 8 expects (-20, 11).
		foreach (string s in new[] { "stage7", "stage7001", "acsel" }) Assert.Equal(s == shown, Find(s).activeSelf);
		Assert.Equal(new Vector3(x, y, 0), HeroScr.instance.getPlace());
	}

	[Fact]
	public void TheRightCodeThenTheQuestionLeadTo7001()
	{
		Play(7);
		var st4 = Find("st4").GetComponent<St4Scr>();
		Host.Build(() =>
		{
			st4.st7 = new[] { Scenes.Go("stage7") };
			st4.st7001 = new[] { Scenes.Go("stage7001", null, 0, 0, false) };
		});
		CodeLock(4);
		// The accepted code starts anim1 at once. Twenty frames later the error and lights are
		// shown and the code panel is closed, and only then does a second click on ask save 7001.
		Assert.Equal("anim1", Find("ask").GetComponent<Animator>().state);
		Host.Frames(20);
		Assert.True(Find("error").activeSelf && Find("lights").activeSelf);
		Assert.False(Find("code").activeSelf);
		Assert.Equal("(-_-)", Shown("askText"));
		Send("ask", "OnMouseUpAsButton");
		Assert.Equal(7001, Saved());
		Assert.True(Find("stage7001").activeSelf);
		Assert.False(Find("stage7").activeSelf || Find("ask").activeSelf || Find("error").activeSelf);
	}

	[Fact]
	public void AWrongCodeTurnsRedAndStaysLocked()
	{
		Play(7);
		CodeLock(3);
		// A refused code turns the digits red and logs sound4. Thirty frames later they are white
		// again, the panel is still open and error is still hidden.
		Assert.Equal(Color.red, Find("digits").GetComponent<TextMesh>().color);
		Assert.Contains("sound sound4", Host.log);
		Host.Frames(30);
		Assert.Equal(Color.white, Find("digits").GetComponent<TextMesh>().color);
		Assert.True(Find("code").activeSelf);
		Assert.False(Find("error").activeSelf);
	}

	[Fact]
	public void BreakingAButtonOpensTheTiltTrainingThatLeadsTo9()
	{
		Play(7001);
		Host.Build(() =>
		{
			GameObject button = Scenes.Go("broken", null, -25, -4);
			button.AddComponent<ButtonInGameScr>().type = 0;
			button.AddComponent<BrokeButtonsScr>().boom = Scenes.Go("boom", null, 0, 0, false);
		});
		// The trigger only shows the warning; the collision that follows moves boom to the
		// button's place (-25, -4), hides the button and saves 8.
		Send("broken", "OnTriggerEnter2D", HeroCollider());
		Assert.Equal("Careful! Don't break the buttons!", Shown("text"));
		Send("broken", "OnCollisionEnter2D", new Collision2D(HeroCollider()));
		Assert.Equal(new Vector3(-25, -4, 0), Find("boom").transform.position);
		Assert.False(Find("broken").activeSelf);
		Assert.Equal(8, Saved());
		// The same tilt as the level 8 row brings the hero to (-20, 11). After 100 idle frames,
		// 125 frames tilted 0.3 upward must save 9 and leave the pause button hidden.
		Host.acceleration = new Vector3(0.25f, 0, 0);
		Host.Frames(30);
		Assert.Equal(new Vector3(-20, 11, 0), HeroScr.instance.getPlace());
		Host.Frames(100);
		Host.acceleration = new Vector3(0, 0.3f, 0);
		Host.Frames(125);
		Assert.Equal(9, Saved());
		Assert.False(Find("ui/pause").activeSelf);
	}

	[Fact]
	public void ClimbingPastTheLoadedBarSaves12AndOpensChapter1()
	{
		Play(11);
		Find("camera").AddComponent<CameraFilterPack_TV_Chromatical>();
		Host.Build(() =>
		{
			// The loader sits at x -20 and its girl is given a rightward velocity of 1.
			var load = Scenes.Go("fakeLoad", null, -20, 0).AddComponent<FakeLoadScr>();
			Scenes.Go("bar", load.transform, 0, 0, false);
			load.loadGirl = Scenes.Go("girl", load.transform, -0.5f);
			load.loadGirl.AddComponent<Rigidbody2D>().velocity = Vector2.right;
			load.loadLine = Scenes.Go("line", load.transform);
			load.text = Text("loading", "Loading").gameObject;
			load.notLoaded = Scenes.Go("notLoaded", null, 0, 0, false);
			load.topText2 = Scenes.Go("top");
			load.load = Scenes.Go("loaded", null, 0, 0, false);
			load.flash = Scenes.Go("flash");
			load.flash.AddComponent<SpriteRenderer>();
			load.rope = Scenes.Go("rope", null, 0, 0, false);
			load.rope.AddComponent<SpriteRenderer>();
			load.rope.AddComponent<LikeRopeScr>();
		});
		// Heights 30 and 50 are each held for one frame, which must show the bar. After 150 frames
		// the rope appears, and height 70 saves 12 and swaps notLoaded for loaded.
		foreach (float y in new[] { 30f, 50 })
		{
			HeroScr.instance.setY(y);
			Host.Frame();
		}
		Assert.True(Find("fakeLoad/bar").activeSelf);
		Host.Frames(150);
		Assert.True(Find("rope").activeSelf);
		HeroScr.instance.setY(70);
		Host.Frame();
		Assert.Equal(12, Saved());
		Assert.True(Find("loaded").activeSelf);
		Assert.False(Find("notLoaded").activeSelf);
		// Height 83 followed by 90 frames must end in the scene with build index 3, with the story
		// at level 12.
		HeroScr.instance.setY(83);
		Host.Frames(90);
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(12, StoryScr.instance.nowLevel);
	}

	[Fact]
	public void TheTutorialScreenSaves13AndTheHelpArrowDraggedOntoItsButtonAtTheDeadEndSaves14AndOpensIt()
	{
		Play(12);
		Host.Build(() => Scenes.Go("screen").AddComponent<StoryCam>().toEnab = new[] { Find("story/part13") });
		// The help rope starts at (10.7, 5), so its final (10.7, 0) shows it moved only down.
		Find("helpRope").transform.position = new Vector3(10.7f, 5, 0);
		// Entering the screen saves 13, sets the hero to x 11.8 and moves the camera to (20, 0,
		// -10).
		Send("screen", "OnTriggerEnter2D", HeroCollider());
		Assert.Equal(13, Saved());
		Assert.Equal(11.8f, HeroScr.instance.getX());
		Assert.Equal(new Vector3(20, 0, -10), Find("camera").transform.position);
		Send("story/part13/hint", "OnTriggerEnter2D", HeroCollider());
		Assert.True(Find("story/part13/hintText").activeSelf);
		Send("story/part13", "OnTriggerEnter2D", HeroCollider());
		Assert.True(Find("story/part13/wall1").activeSelf && Find("story/part13/wall2").activeSelf);
		Assert.Equal("Dead end!", Shown("story/part13/say"));
		// The touch at (1550, 930) begins before arHelp gets OnMouseDown. After 130 frames the
		// arrow must be hidden, the help button shown and 14 saved.
		Host.Touch(0, 1550, 930, TouchPhase.Began);
		Send("arHelp", "OnMouseDown");
		Host.Frames(130);
		Assert.Equal("Maybe you need some help?", Shown("story/part13/say"));
		Assert.False(StartStory.instance.arHelp.activeSelf);
		Assert.True(Find("ui/help").activeSelf);
		Assert.Equal(new Vector3(10.7f, 0, 0), Find("helpRope").transform.position);
		Assert.Equal(14, Saved());
		// Eighty more frames must move the two dead-end walls to x 28.91 and 28.87, at y -10 and
		// 10.
		Host.Frames(80);
		Assert.Equal(new Vector3(28.91f, -10, 0), Find("story/part13/wall1").transform.position);
		Assert.Equal(new Vector3(28.87f, 10, 0), Find("story/part13/wall2").transform.position);
	}

	[Fact]
	public void Level14StartsAtTheOpenDeadEndAndItsScreenSaves15()
	{
		Play(14);
		// Level 14 must start the hero at (16, -3) with help already shown; screen2 then saves 15
		// and moves the hero to (31, -3).
		Assert.Equal(new Vector3(16, -3, 0), HeroScr.instance.getPlace());
		Assert.True(Find("ui/help").activeSelf);
		Send("story/part13/screen2", "OnTriggerEnter2D", HeroCollider());
		Assert.Equal(15, Saved());
		Assert.Equal(new Vector3(31, -3, 0), HeroScr.instance.getPlace());
	}

	[Fact]
	public void Level19TiltTurnsGravityAndTheWayUpSaves20()
	{
		Play(19);
		Host.Build(() => Scenes.Go("part4").AddComponent<part4scr>());
		// x 76.5 is tried twice. With the device flat, the hero must be sent back below 70 with
		// sound4. After the tilts (0.7 right gives gravity (20, 0) and hero angle 1, 0.7 down
		// gives (0, -20)) and a last right tilt, the same x saves 20 and moves the camera to (87,
		// 13.5, -10).
		HeroScr.instance.setX(76.5f);
		Host.Frame();
		Assert.Contains("sound sound4", Host.log);
		Assert.True(HeroScr.instance.getX() < 70);
		Host.acceleration = new Vector3(0.7f, 0, 0);
		Host.Frame();
		Assert.Equal(new Vector2(20, 0), Physics2D.gravity);
		Assert.Equal(1, HeroScr.instance.getAngel());
		Host.acceleration = new Vector3(0, -0.7f, 0);
		Host.Frame();
		Assert.Equal(new Vector2(0, -20), Physics2D.gravity);
		Host.acceleration = new Vector3(0.7f, 0, 0);
		Host.Frame();
		HeroScr.instance.setX(76.5f);
		Host.Frame();
		Assert.Equal(20, Saved());
		Assert.Equal(new Vector3(87, 13.5f, -10), Find("camera").transform.position);
	}

	[Fact]
	public void SevenClicksOnTheBrokenLeftButtonGiveTheRealOne()
	{
		Play(22);
		Host.Build(() =>
		{
			var part = Scenes.Go("part4").AddComponent<part4scr>();
			part.toptext = Text("top");
			part.rms = Scenes.Go("rms");
			part.rms.AddComponent<RotationMovingScr>();
			part.blocks = Scenes.Go("blocks", null, 0, 0, false);
		});
		Host.Frame();
		Assert.True(Find("ui/preLeft").activeSelf);
		// The first click must turn rms, which is off zero after 5 frames and back at 0 forty
		// frames later, with sound6 logged. Six more clicks, seven in all, remove rms and preLeft
		// and show the blocks and the real left button with sound12.
		Send("part4", "clkPreleft");
		Host.Frames(5);
		Assert.NotEqual(0, Find("rms").transform.localEulerAngles.z);
		Host.Frames(40);
		Assert.Equal(0, Find("rms").transform.localEulerAngles.z);
		Assert.Contains("sound sound6", Host.log);
		for (int i = 0; i < 6; i++) Send("part4", "clkPreleft");
		Assert.False(Find("rms").activeSelf || Find("ui/preLeft").activeSelf);
		Assert.True(Find("blocks").activeSelf && Find("ui/left").activeSelf);
		Assert.Contains("sound sound12", Host.log);
	}

	[Fact]
	public void Level23MovesOnTo24WhenTheWifiIsSwitched()
	{
		Play(23);
		Host.Build(() => Scenes.Go("part4").AddComponent<part4scr>().toptext = Text("top"));
		// After 70 frames the level must still be 23 and ask for the connection; the next frame
		// with wifi off saves 24 and opens part24.
		Host.Frames(70);
		Assert.Equal("Check your connection.", Shown("top"));
		Assert.Equal(23, StoryScr.instance.nowLevel);
		Host.wifi = false;
		Host.Frame();
		Assert.Equal(24, Saved());
		Assert.True(Find("story/part24").activeSelf);
	}

	[Fact]
	public void TheBallLevelGoesFrom33001To33004AndDopScrSaysEachStep()
	{
		Play(33001);
		Host.Build(() =>
		{
			Scenes.Go("dop").AddComponent<DopScr>().lts = Text("dopText");
			var level = Scenes.Go("balls", null, 0, 0, false).AddComponent<SomeBollLevelScr>();
			level.gameObject.AddComponent<ScaleMovingScr>();
			level.lts = Text("ballText");
			level.mlgEnd = Scenes.Go("mlg", null, 0, 0, false);
			Scenes.Go("finish").AddComponent<SblFinish>();
			Scenes.Go("ball").AddComponent<BoxCollider2D>().tag = "myTag";
			GameObject icon = Scenes.Go("icon", null, 107, 13.5f);
			icon.AddComponent<SpriteRenderer>();
			icon.AddComponent<BoxCollider2D>().isTrigger = true;
			icon.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
			icon.AddComponent<sblIconScr>().ds = level;
		});
		// Clicking the icon must save 33002 within a frame and hide the left button.
		Send("icon", "OnMouseUpAsButton");
		Host.Frame();
		Assert.Equal(33002, Saved());
		Assert.False(Find("ui/left").activeSelf);
		Collider2D ball = Find("ball").GetComponent<Collider2D>();
		// Four entries, the first followed by an exit, must leave mlg hidden after 25 frames, and
		// a fifth entry must show it.
		Send("finish", "OnTriggerEnter2D", ball);
		Send("finish", "OnTriggerExit2D", ball);
		for (int i = 0; i < 3; i++) Send("finish", "OnTriggerEnter2D", ball);
		Host.Frames(25);
		Assert.False(Find("mlg").activeSelf);
		Send("finish", "OnTriggerEnter2D", ball);
		Host.Frames(25);
		Assert.True(Find("mlg").activeSelf);
		// Escape and 30 frames then save 33003, hide the balls and bring back the left button with
		// the hint about holding the icon.
		Host.Press(KeyCode.Escape);
		Host.Frames(30);
		Assert.Equal(33003, Saved());
		Assert.Equal("What if you hold your finger on the icon?", Shown("dopText"));
		Assert.False(Find("balls").activeSelf);
		Assert.True(Find("ui/left").activeSelf);
		// Holding the icon for 105 frames must shake it and log vibrate. Walking into it then
		// saves 33004 and turns its collider from a trigger into a solid one.
		Send("icon", "OnMouseDown");
		Host.Frames(105);
		Assert.Equal("It's shaking! Now walk into it.", Shown("dopText"));
		Assert.Contains("vibrate", Host.log);
		Send("icon", "OnTriggerEnter2D", HeroCollider());
		Assert.Equal(33004, Saved());
		Assert.Equal("It came loose! Knock it down.", Shown("dopText"));
		Assert.False(Find("icon").GetComponent<Collider2D>().isTrigger);
	}

	[Fact]
	public void ABallReleasedFromItsBlockRollsWithTheTilt()
	{
		Host.Build(() =>
		{
			GameObject ball = Scenes.Go("boll", null, 107, 13.5f);
			ball.AddComponent<SpriteRenderer>();
			ball.AddComponent<Rigidbody2D>();
			ball.AddComponent<AudioSource>();
			Scenes.Go("metal", ball.transform).AddComponent<AudioSource>();
			ball.AddComponent<BollScr>();
		});
		// The ball is blocked and then released before the tilt. After 5 frames with acceleration
		// x 1, it must have moved right of its start at 107.
		Send("boll", "megablock");
		Send("boll", "megaunblock");
		Host.acceleration = new Vector3(1, 0, 0);
		Host.Frames(5);
		Assert.True(Find("boll").transform.position.x > 107);
	}

	[Fact]
	public void RemovingThePortalSaves33005()
	{
		Play(33004);
		Host.Build(() =>
		{
			var portal = Scenes.Go("portal").AddComponent<RemovePortalScr>();
			portal.go = Scenes.Go("gate");
			portal.cam = portal.cam2 = Scenes.Go("cams", null, 0, 0, false);
			GameObject ball = Scenes.Go("dopBall");
			ball.AddComponent<AudioSource>();
			ball.AddComponent<Rigidbody2D>();
			portal.ball = ball.AddComponent<BallDopScr>();
		});
		// One doThis must save 33005, hide the gate, show the cameras and set block on the ball's
		// BallDopScr.
		Send("portal", "doThis", 0);
		Assert.Equal(33005, Saved());
		Assert.False(Find("gate").activeSelf);
		Assert.True(Find("cams").activeSelf && Find("dopBall").GetComponent<BallDopScr>().block);
	}
}
