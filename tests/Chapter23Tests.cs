/*
 * Plays the puzzles of chapters 2 and 3 and the piano of level 33005 through the test host. A
 * level is loaded with Play or through the menu, and the puzzle's objects are built under the
 * story part they belong to. The test then drives UI messages, touches, tilt, microphone level and
 * frames. It checks active flags, texts, sounds, the save, velocities and positions. Expected
 * dialogue comes from LanguageManager through Say, so it follows the loaded localization rather
 * than fixed strings.
 */
using SmartLocalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The puzzles of chapters 2 and 3, and the piano of level 33005.</summary>
public class Chapter23Tests : GameTest
{
	/// <summary>
	/// Reads activeSelf, so an object under an inactive parent still counts as active here.
	/// </summary>
	static bool Active(string path)
	{
		return Find(path).activeSelf;
	}

	static string Text(string path)
	{
		return Find(path).GetComponent<TextMesh>().text;
	}

	static string Say(string key)
	{
		return LanguageManager.Instance.GetTextValue(key);
	}

	/// <summary>
	/// Returns the AudioSource of soundBar/sound&lt;id&gt;.
	/// </summary>
	static AudioSource Sound(int id)
	{
		return Find("soundBar/sound" + id).GetComponent<AudioSource>();
	}

	/// <summary>
	/// The SpriteRenderer gives a label a Renderer, whose sortingOrder
	/// OneFingerLosesLevel47AndRestartsIt reads.
	/// </summary>
	static LocTextScr Label(string name)
	{
		GameObject go = Scenes.Go(name);
		go.AddComponent<TextMesh>();
		go.AddComponent<SpriteRenderer>();
		return go.AddComponent<LocTextScr>();
	}

	[Fact]
	public void TheArrowsPlayLevel35BothWaysAndItsEndOpens36()
	{
		Play(35);
		Host.Build(() =>
		{
			GameObject go = Scenes.Go("p35", Find("story/part35").transform);
			// The p35 clip is 6.5 seconds long, which the audio time asserts below scale by.
			go.AddComponent<Animation>()["p35"].length = 6.5f;
			var part = go.AddComponent<part35scr>();
			part.buttonInterception = true;
			part.aus = go.AddComponent<AudioSource>();
			part.cam1 = Scenes.Go("cam1");
			part.cam2 = Scenes.Go("cam2", null, 0, 0, false);
			part.nextAnim = Scenes.Go("anim36", null, 0, 0, false);
			part.nextAnim.AddComponent<anim35to36scr>().mainCam = part.cam1;
		});
		AnimationState clip = Find("story/part35/p35").GetComponent<Animation>()["p35"];
		AudioSource aus = Find("story/part35/p35").GetComponent<AudioSource>();
		Assert.False(Active("cam1"));
		Host.Frame();
		// Pressing right on the first frame plays no sound. After 155 frames it plays at pitch 0.8
		// from 0.065 s, and releasing it sets the clip speed to 0 and stops the audio.
		Send("ui", "dR");
		Assert.False(aus.isPlaying);
		Host.Frames(155);
		Send("ui", "dR");
		Assert.True(aus.isPlaying);
		Assert.Equal(0.8f, aus.pitch);
		Assert.Equal(0.065f, aus.time, 3);
		Send("ui", "uR");
		Assert.Equal(0, clip.speed);
		Assert.False(aus.isPlaying);
		// With the clip at its end, right gives speed 1 without sound. Left plays it backwards:
		// speed -1, pitch -0.8, audio time 0.95 × 6.5 = 6.175 s.
		clip.normalizedTime = 1;
		Send("ui", "dR");
		Assert.Equal(1, clip.speed);
		Assert.False(aus.isPlaying);
		Send("ui", "dL");
		Assert.Equal(-1, clip.speed);
		Assert.Equal(-0.8f, aus.pitch);
		Assert.Equal(0.95f * 6.5f, aus.time, 3);
		// doThis hides p35, and enab36 then puts the hero at (0, 4.8), turns cam1 on, opens
		// part36, hides anim36 and saves 36.
		Send("story/part35/p35", "doThis");
		Assert.False(Active("story/part35/p35"));
		Send("anim36", "enab36");
		Assert.Equal(new Vector3(0, 4.8f, 0), Find("hero").transform.position);
		Assert.True(Active("cam1"));
		Assert.True(Active("story/part36"));
		Assert.False(Active("anim36"));
		Assert.Equal(36, PlayerPrefs.GetInt("save", 0));
	}

	[Theory]
	[InlineData(38, "story/part36", 13, 20)]
	[InlineData(39, "story/part39", 51, 60)]
	public void Levels38And39SetUpTheirPartAsTheyLoad(int level, string part, float x, float camX)
	{
		PlayerPrefs.SetInt("save", level);
		Launch();
		Send("menu", "doThis", 0);
		Host.Frame();
		Host.Build(() =>
		{
			Scenes.Go("wall");
			Scenes.Go("bridge", null, 0, 0, false);
		});
		// The wall and bridge are given to both part scripts after the first frame. The next frame
		// must apply them and place the hero and camera for the level in the row.
		var p36 = Find("story/part36").GetComponent<part36scr>();
		var p39 = Find("story/part39").GetComponent<part39scr>();
		p36.toDis = p39.toDis = new[] { Find("wall") };
		p36.toEnab = p39.toEnab = new[] { Find("bridge") };
		Host.Frame();
		Assert.True(Active(part));
		Assert.False(Active("wall"));
		Assert.True(Active("bridge"));
		Assert.Equal(new Vector3(x, -3, 0), Find("hero").transform.position);
		Assert.Equal(camX, Find("camera").transform.position.x);
	}

	[Fact]
	public void ABoxPushedIntoDoor40KnocksTheLockOffAndOpensIt()
	{
		Play(40);
		Host.Build(() =>
		{
			var door = Scenes.Go("door40").AddComponent<Door40scr>();
			door.doorlock = Scenes.Go("lock");
			door.doorlock.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
			door.doorlock.AddComponent<StayOnPlaceScr>().x2 = 1;
			door.doorAnim = Scenes.Go("open", null, 0, 0, false);
			Scenes.Go("box", null, 0.5f).AddComponent<BoxCollider2D>().tag = "myTag";
		});
		// The hero entering must leave the lock at x 0. The box entering moves it to x 1, matching
		// the x2 of 1 set above, and frees it with angular velocity -85; 55 frames later the door
		// is open.
		Send("door40", "OnTriggerEnter2D", HeroCollider());
		Host.Frame();
		Assert.Equal(0, Find("lock").transform.position.x);
		Send("door40", "OnTriggerEnter2D", Find("box").GetComponent<Collider2D>());
		Host.Frame();
		Assert.Equal(1, Find("lock").transform.position.x);
		Rigidbody2D rb = Find("lock").GetComponent<Rigidbody2D>();
		Assert.Equal(RigidbodyType2D.Dynamic, rb.bodyType);
		Assert.Equal(-85, rb.angularVelocity);
		Host.Frames(55);
		Assert.True(Active("open"));
		Assert.False(Active("door40"));
	}

	[Theory]
	[InlineData(40001, true)]
	[InlineData(41, false)]
	public void Door40StaysUntilItsLevelIsPassed(int level, bool stays)
	{
		Play(level);
		Host.Build(() => Scenes.Go("door40").AddComponent<Door40scr>().doorlock = Scenes.Go("lock"));
		Host.Frame();
		// The door must still be there at 40001 and gone at 41.
		Assert.Equal(stays, Active("door40"));
	}

	static void BuildPart46()
	{
		// Builds p46 under part46, with the tv to hide, and a tb object whose tbStartScr points at
		// that part.
		Host.Build(() =>
		{
			var part = Scenes.Go("p46", Find("story/part46").transform).AddComponent<part46scr>();
			part.lts = Label("say");
			part.toDis = new[] { Scenes.Go("tv") };
			Scenes.Go("tb").AddComponent<tbStartScr>().ps = part;
		});
	}

	[Fact]
	public void AShoutAfterTheQuestionOpensLevel47()
	{
		Play(46);
		BuildPart46();
		// Movement is blocked at first and must be free again after 155 frames.
		Assert.True(HeroScr.instance.blockMove);
		Host.micLevel = 0.3f;
		Host.Frames(155);
		Assert.False(HeroScr.instance.blockMove);
		Assert.True(Active("story/part46"));
		Send("tb", "func1");
		// func1 asks the question. With a mic level of 0.3, sound3 plays within 10 frames and
		// recording stops; 75 frames later the tv and part46 are gone, part47 is open and 47 is
		// saved.
		Assert.Equal(Say("text3_09"), Text("say"));
		Host.Frames(10);
		Assert.True(Sound(3).isPlaying);
		Assert.False(Microphone.recording);
		Host.Frames(75);
		Assert.False(Active("tv"));
		Assert.False(Active("story/part46"));
		Assert.True(Active("story/part47"));
		Assert.Equal(47, PlayerPrefs.GetInt("save", 0));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AQuietRoomDoesNothingAndLeavingTurnsTheMicrophoneOff(bool asked)
	{
		Play(46);
		BuildPart46();
		if (asked) Send("tb", "func1");
		// A level of 0.2, unlike the 0.3 above, must trigger nothing in 300 frames, asked or not.
		// Recording goes on until the restart button ends it.
		Host.micLevel = 0.2f;
		Host.Frames(300);
		Assert.True(Active("story/part46"));
		Assert.False(Sound(3).isPlaying);
		Assert.True(Microphone.recording);
		Send("ui", "clkRestart");
		Host.Frame();
		Assert.False(Microphone.recording);
	}

	/// <summary>
	/// Makes button b&lt;sid&gt; at (x, 0), with img and txt children, a 2 × 2 collider, a
	/// kinematic body and a Freedom47scr tied to the part.
	/// </summary>
	static GameObject Button(part47scr part, int sid, float x)
	{
		GameObject b = Scenes.Go("b" + sid, null, x, 0);
		Scenes.Go("img", b.transform).AddComponent<SpriteRenderer>();
		Scenes.Go("txt", b.transform).AddComponent<TextMesh>();
		b.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
		b.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
		var fr = b.AddComponent<Freedom47scr>();
		fr.sid = sid;
		fr.ps = part;
		return b;
	}

	static void BuildPart47()
	{
		Host.Build(() =>
		{
			var part = Scenes.Go("p47", Find("story/part47").transform).AddComponent<part47scr>();
			part.b1 = Button(part, 4, -3);
			part.b2 = Button(part, 5, 3);
			part.black = Scenes.Go("black", null, 0, 0, false);
			part.glitch = Scenes.Go("glitch", null, 0, 0, false);
			part.lts = Label("say");
			Scenes.Go("p48", Find("story/part48").transform).AddComponent<part48scr>().lts = Label("say48");
		});
	}

	/// <summary>
	/// Touch i is put at (xs[i], 540) in the given phase, then one frame runs; 730 and 1190 lie 230
	/// pixels either side of 960.
	/// </summary>
	static void Fingers(TouchPhase phase, params float[] xs)
	{
		for (int i = 0; i < xs.Length; i++) Host.Touch(i, xs[i], 540, phase);
		Host.Frame();
	}

	[Fact]
	public void BothButtonsLetGoAtOnceWinLevel47()
	{
		Play(47);
		BuildPart47();
		// Both fingers lifted in the same frame must save 48. After 300 frames the glitch shows
		// and b5 sits at (0, 1.5).
		Fingers(TouchPhase.Began, 730, 1190);
		Fingers(TouchPhase.Ended, 730, 1190);
		Assert.Equal(48, PlayerPrefs.GetInt("save", 0));
		Assert.Equal(Say("text3_15"), Text("say"));
		Host.Frames(300);
		Assert.True(Active("glitch"));
		Assert.Equal(Say("text3_16"), Text("say"));
		Assert.Equal(new Vector3(0, 1.5f, 0), Find("b5").transform.position);
		// A tap at (960, 655) must not change the text; after 440 frames part48 replaces part47,
		// and 260 more frames bring text3_19 and the left button.
		Host.Touch(0, 960, 655, TouchPhase.Began);
		Host.Frame();
		Host.Touch(0, 960, 655, TouchPhase.Ended);
		Host.Frame();
		Assert.Equal(Say("text3_16"), Text("say"));
		Host.Frames(440);
		Assert.True(Active("story/part48"));
		Assert.False(Active("story/part47"));
		Host.Frames(260);
		Assert.Equal(Say("text3_19"), Text("say48"));
		Assert.True(Active("ui/left"));
	}

	[Fact]
	public void OneFingerLosesLevel47AndRestartsIt()
	{
		Play(47);
		BuildPart47();
		// One finger lifted alone loses. After 5 frames the text is text3_14 at sorting order 100
		// and b5 flies off at (10, 7); 30 frames later black shows.
		Fingers(TouchPhase.Began, 730);
		Fingers(TouchPhase.Ended, 730);
		Host.Frames(5);
		Assert.Equal(Say("text3_14"), Text("say"));
		Assert.Equal(100, Find("say").GetComponent<Renderer>().sortingOrder);
		Assert.Equal(new Vector2(10, 7), Find("b5").GetComponent<Rigidbody2D>().velocity);
		Host.Frames(30);
		Assert.True(Active("black"));
		Host.Frames(110);
		Assert.Contains("sound sound8", Host.log);
		// Two "scene 5 chapter3" lines in the log mean the scene was loaded a second time, after
		// the load made by Play.
		Assert.Equal(2, Host.log.FindAll(l => l == "scene 5 chapter3").Count);
		Assert.True(Active("story/part47"));
	}

	[Fact]
	public void ThePrizeTalksOnceThroughItsThreeLines()
	{
		Host.Build(() => Label("prize").gameObject.AddComponent<choseThePrise>());
		// The first click shows text3_10 and a click 160 frames later shows text3_11. With no
		// further click, text3_08 must follow 150 frames after that.
		Send("prize", "OnMouseDown");
		Assert.Equal(Say("text3_10"), Text("prize"));
		Host.Frames(160);
		Send("prize", "OnMouseDown");
		Assert.Equal(Say("text3_11"), Text("prize"));
		Host.Frames(150);
		Assert.Equal(Say("text3_08"), Text("prize"));
	}

	[Fact]
	public void Level70TiltsTheHeroAndLeavesForTheMenu()
	{
		Play(70);
		Host.Build(() =>
		{
			var part = Scenes.Go("p70", Find("story/part70").transform).AddComponent<part70ascr>();
			part.toDis = new[] { Scenes.Go("wall") };
			part.toEnab = new[] { Scenes.Go("light", null, 0, 0, false) };
		});
		// A tilt of (0.25, 0.5) must give the hero a velocity of (5, 5) within one frame.
		Host.acceleration = new Vector3(0.25f, 0.5f, 0);
		Host.Frame();
		Assert.False(Active("wall"));
		Assert.True(Active("light"));
		Assert.Equal(new Vector2(5, 5), HeroScr.instance.getRb().velocity);
		Send("story/part70/p70", "goMenu");
		Host.Frame();
		// goMenu must reach build index 1 and put the hero at x -6.
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(-6, Find("hero").transform.position.x);
	}

	[Fact]
	public void TheDarkLevelPutsItsLightsOutWhenItKillsTheHero()
	{
		Launch();
		// Opening door 10 from the menu leads to the dark level, and two frames let it load before
		// its objects are built.
		Send("menu", "openDoor", 10);
		Send("menu", "doThis", 0);
		Host.Frames(2);
		Host.Build(() =>
		{
			var part = Scenes.Go("p70", Find("story/part70").transform).AddComponent<part70bscr>();
			part.toDis = new[] { Scenes.Go("wall") };
			part.power_door = Scenes.Go("power");
			var lamp = Scenes.Go("lamp").AddComponent<SvetTriggerScr>();
			lamp.svet = Scenes.Go("light", null, 0, 0, false);
			part.svets = new[] { lamp };
			Scenes.Go("spikes").AddComponent<KillPart70Scr>();
		});
		Host.Frame();
		Assert.False(Active("wall"));
		Assert.False(Active("power"));
		Send("lamp", "OnTriggerEnter2D", HeroCollider());
		Assert.True(Active("light"));
		// The spikes must put the lamp's light out, play sound11 and put the hero at (-30, 39.7),
		// with the camera at (-20, 41, -10).
		Send("spikes", "OnTriggerEnter2D", HeroCollider());
		Assert.False(Active("light"));
		Assert.True(Sound(11).isPlaying);
		Assert.Equal(new Vector3(-30, 39.7f, 0), Find("hero").transform.position);
		Assert.Equal(new Vector3(-20, 41, -10), Find("camera").transform.position);
	}

	[Fact]
	public void TheFallingFloorStopsTheHeroAndWidensTheView()
	{
		Play(70);
		Host.Build(() =>
		{
			var floor = Scenes.Go("floor").AddComponent<RBChangeScr>();
			floor.gameObject.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
			floor.ccw = Scenes.Go("view").AddComponent<Camera70changeWidthSc>();
		});
		Send("ui", "dR");
		// The hero is moving right when the floor is entered; the trigger must stop its x speed,
		// block the buttons and free the floor, turning at -190.
		Send("floor", "OnTriggerEnter2D", HeroCollider());
		Assert.Equal(0, HeroScr.instance.getRb().velocity.x);
		Assert.True(HeroScr.instance.blockButton);
		Rigidbody2D rb = Find("floor").GetComponent<Rigidbody2D>();
		Assert.Equal(RigidbodyType2D.Dynamic, rb.bodyType);
		Assert.Equal(-190, rb.angularVelocity);
		Host.Frame();
		// Zoom is 10.05 after one frame and 20 after 200 more. CameraScr.nw must then be 20 × 16 /
		// 9 ≈ 35.556.
		Assert.Equal(10.05f, Camera.main.orthographicSize, 3);
		Host.Frames(200);
		Assert.Equal(20, Camera.main.orthographicSize);
		Assert.Equal(20 * 16 / 9f, CameraScr.nw, 3);
	}

	[Fact]
	public void TheLastPullTakesTheRopeBackAndDropsTheHero()
	{
		Play(70);
		Host.Build(() =>
		{
			var pull = Scenes.Go("pull").AddComponent<StartDestroyScr>();
			pull.lrs = Scenes.Go("rope", null, 0, 5).AddComponent<LikeRopeScr>();
			pull.pms = Scenes.Go("lift").AddComponent<PositionMovingScr>();
			pull.pms.target = new Vector3(3, 0, 0);
			pull.rbs = new[] { Scenes.Go("wall").AddComponent<Rigidbody2D>() };
			pull.rbs[0].bodyType = RigidbodyType2D.Kinematic;
			GameObject arrow = Scenes.Go("arrow");
			arrow.AddComponent<BoxCollider2D>().enabled = false;
			arrow.AddComponent<ArrowAtEndScr>();
		});
		// The rope is built at y 5 and moved to y 2, so being back at (0, 5) after the pull shows
		// that it was returned.
		Find("rope").transform.position = new Vector3(0, 2, 0);
		Send("pull", "doThis", 0);
		Host.Frames(40);
		Assert.Equal(new Vector3(0, 5, 0), Find("rope").transform.position);
		Assert.Equal(new Vector3(3, 0, 0), Find("lift").transform.position);
		Assert.Equal(RigidbodyType2D.Dynamic, Find("wall").GetComponent<Rigidbody2D>().bodyType);
		Assert.True(Find("arrow").GetComponent<Collider2D>().enabled);
		// The hero must be left falling at (0, -0.1), and sound16 must play with a pitch in 0.5 to
		// 0.8.
		Assert.Equal(new Vector2(0, -0.1f), HeroScr.instance.getRb().velocity);
		Assert.True(Sound(16).isPlaying);
		Assert.InRange(Sound(16).pitch, 0.5f, 0.8f);
		Assert.Equal("music from level 46", MusicScr.instance.GetComponent<AudioSource>().clip.name);
	}

	[Fact]
	public void ThePortalTakesAnEarlyLevelToLevel70()
	{
		Play(5);
		Host.Build(() => Scenes.Go("portal").AddComponent<portalToEndScr>());
		Send("portal", "OnTriggerEnter2D", HeroCollider());
		Host.Frames(2);
		// The scene stays at build index 5, but after two frames the story must be at level 70
		// with part70 open.
		Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(70, StoryScr.instance.nowLevel);
		Assert.True(Active("story/part70"));
	}

	[Fact]
	public void ThePianoWinsWhenItsTuneIsPlayedAndNotBefore()
	{
		Play(33005);
		Host.Build(() =>
		{
			var part = Scenes.Go("p33", Find("story/part33").transform).AddComponent<part33scr>();
			part.tune = "CEG";
			GameObject letter = Host.Prefab("letter");
			letter.AddComponent<TextMesh>();
			letter.AddComponent<SpriteRenderer>();
			letter.AddComponent<MoveTrScr>();
			letter.AddComponent<DestroyTimerScr>();
			foreach (string note in new[] { "C", "E", "G" })
			{
				// note[0] - 'C' places C at x 0, E at 2 and G at 4.
				GameObject key = Scenes.Go(note, null, note[0] - 'C');
				key.AddComponent<AudioSource>();
				key.AddComponent<SpriteRenderer>().color = Color.red;
				var piano = key.AddComponent<pianoScr>();
				piano.note = note;
				piano.letter = letter;
				piano.p33 = part;
			}
		});
		// The clicks E, C, G, C, E never play C, E, G in a row, so part33 must stay open.
		foreach (string note in new[] { "E", "C", "G", "C", "E" }) Send(note, "OnMouseDown");
		Assert.True(Find("E").GetComponent<AudioSource>().isPlaying);
		Assert.True(Active("story/part33"));
		// Each click puts a letter copy, named letter(Clone), under the key. After 5 frames it has
		// risen above y 0.5 and is half faded, with green 0 like the red keys; 6 frames later it
		// is gone.
		TextMesh shown = Find("E/letter(Clone)").GetComponent<TextMesh>();
		Assert.Equal("E", shown.text);
		Host.Frames(5);
		Assert.InRange(shown.color.a, 0.3f, 0.7f);
		Assert.True(shown.transform.position.y > 0.5f);
		Assert.Equal(0, shown.color.g);
		Host.Frames(6);
		Assert.Null(Find("E/letter(Clone)"));
		// Walking into G must then close part33, open part34 and save 34.
		Send("G", "OnTriggerEnter2D", HeroCollider());
		Assert.False(Active("story/part33"));
		Assert.True(Active("story/part34"));
		Assert.Equal(34, PlayerPrefs.GetInt("save", 0));
	}
}
