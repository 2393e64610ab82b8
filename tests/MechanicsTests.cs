/*
 * Tests the small scripts levels reuse, each in isolation: a test builds its script on objects
 * made with Scenes.Go, often inside a level scene opened by Play, then feeds it mouse input,
 * trigger or collision messages and frames, and checks positions, angles, colours, active flags
 * and Host.log. Off makes an object that starts inactive so a test can see a script switch it on.
 * Grab presses the mouse at the screen centre before OnMouseDown, and Drag then moves the pointer
 * by a world offset converted to pixels. Sounds are checked by counting "sound <name>" lines in
 * the log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The side room and the easter eggs, and the small mechanics that levels reuse.</summary>
public class MechanicsTests : GameTest
{
	static bool Active(string path)
	{
		return Find(path).activeSelf;
	}

	/// <summary>
	/// Makes an inactive object at the origin, for targets a script is expected to enable.
	/// </summary>
	static GameObject Off(string name)
	{
		return Scenes.Go(name, null, 0, 0, false);
	}

	static float HeroX()
	{
		return HeroScr.instance.getX();
	}

	[Fact]
	public void ThePortalAsksThenTheRoomRunsTheHeroAndReturnsToLevel32()
	{
		// Level 32 supplies the scene the side room returns to at the end.
		Play(32);
		Host.Build(() => Scenes.Go("portal").AddComponent<portalToSceneScr>().ausure = Off("sure"));
		// A collision from the hero makes the portal show its question and freeze time (timeScale
		// 0).
		Send("portal", "OnCollisionEnter2D", new Collision2D(HeroCollider()));
		Assert.True(Active("sure"));
		Assert.Equal(0, Time.timeScale);
		// Answering no hides the question and restores timeScale 1; the second approach is
		// answered yes.
		Send("portal", "clkNo");
		Assert.False(Active("sure"));
		Assert.Equal(1, Time.timeScale);
		Send("portal", "OnCollisionEnter2D", new Collision2D(HeroCollider()));
		Send("portal", "clkOn");
		Host.Frames(2);
		// The side room is build index 6, time runs again, and the portal sound has been logged
		// once per approach, two in all.
		Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, Host.log.Count(l => l == "sound sound10"));
		// Holding the mouse for 50 frames runs the hero; after release it must stop, shown by x
		// staying the same 20 frames later, with the text 15 units ahead of it.
		Host.Mouse(960, 540, true);
		Host.Frames(50);
		Host.Mouse(960, 540, false);
		Host.Frame();
		float x = HeroX();
		Host.Frames(20);
		Assert.Equal(x, HeroX(), 3);
		Assert.True(x > -6);
		Assert.Equal(x + 15, Find("text").transform.position.x, 3);
		Assert.False(Active("end/particles"));
		// Holding again for 130 frames reaches the end area: particles switch on and the fade
		// alpha follows 1 - (14 - x) / 10, so x = 9 gives 0.5 and x = 14 gives 1.
		Host.Mouse(960, 540, true);
		Host.Frames(130);
		Assert.True(Active("end/particles"));
		Assert.Equal(1 - (14 - HeroX()) / 10, Find("end/fade1").GetComponent<SpriteRenderer>().color.a, 3);
		// After 70 more frames the camera size is 10; after 50 beyond that the glow filter is off
		// and the end animation plays.
		Host.Frames(70);
		Assert.Equal(10, Find("camera").GetComponent<Camera>().orthographicSize);
		Host.Frames(50);
		Assert.False(Find("camera").GetComponent<CameraFilterPack_Glow_Glow>().enabled);
		Assert.True(Find("end").GetComponent<Animation>().playing);
		// loadLevel returns to scene 3 at level 32 with the hero at (86, 108, 0), the same start
		// place the teleport test expects.
		Send("end", "loadLevel");
		Host.Frames(2);
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(32, StoryScr.instance.nowLevel);
		Assert.Equal(new Vector3(86, 108, 0), HeroScr.instance.getPlace());
	}

	/// <summary>
	/// Converts a world offset to a screen point, with 1080 pixels covering 14 units: dx = 4 gives
	/// 960 + 4 * 1080 / 14, about 1268.6 pixels.
	/// </summary>
	static void Drag(string path, float dx, float dy = 0)
	{
		Host.Mouse(960 + dx * 1080 / 14f, 540 + dy * 1080 / 14f, null);
		Send(path, "OnMouseDrag");
	}

	/// <summary>
	/// Pressing at the centre before OnMouseDown makes later drag offsets count from this point.
	/// </summary>
	static void Grab(string path)
	{
		Host.Mouse(960, 540, true);
		Send(path, "OnMouseDown");
	}

	[Fact]
	public void ShakingTheShelfToAndFroLoosensItUntilItFalls()
	{
		Play(32);
		Host.Build(() =>
		{
			// The shelf starts at x = -8 and may move only between -8 and -5.
			var shelf = Scenes.Go("shelf", null, -8, 1).AddComponent<ShelfEEScr>();
			shelf.minMaxX = new Vector2(-8, -5);
			shelf.skrip = Scenes.Go("skrip").AddComponent<AudioSource>();
			shelf.upal = Scenes.Go("upal").AddComponent<AudioSource>();
			shelf.shelf2 = Off("fallen");
		});
		Grab("shelf");
		// One shake drags to offset 0 and then to (4, 2); the 4-unit drag is clamped to x = -5 and
		// y stays at 1.
		void Shake(int times)
		{
			for (int i = 0; i < times; i++)
			{
				Drag("shelf", 0);
				Drag("shelf", 4, 2);
			}
		}
		// Six shakes leave the shelf silent; the seventh logs the creak sound skrip.
		Shake(6);
		Assert.Equal(new Vector3(-5, 1, 0), Find("shelf").transform.position);
		Assert.DoesNotContain("sound skrip", Host.log);
		Shake(1);
		Assert.Contains("sound skrip", Host.log);
		// Five more shakes keep it up; the thirteenth makes it fall, hiding the shelf, showing its
		// fallen copy and playing upal.
		Shake(5);
		Assert.True(Active("shelf"));
		Shake(1);
		Assert.False(Active("shelf"));
		Assert.True(Active("fallen"));
		Assert.Contains("sound upal", Host.log);
	}

	[Fact]
	public void ThankYouJumpsAtEachClickAndDropsStuffOncePerCooldown()
	{
		Host.Build(() =>
		{
			// No level is loaded here; the object sits at (3, 2), and the prefab gets a
			// Rigidbody2D so its clones can be counted.
			var thanks = Scenes.Go("thanks", null, 3, 2).AddComponent<ThankYouScr>();
			thanks.gameObject.AddComponent<Rigidbody2D>();
			thanks.aus = thanks.gameObject.AddComponent<AudioSource>();
			thanks.power = 5;
			thanks.stuff = Host.Prefab("stuff");
			thanks.stuff.AddComponent<Rigidbody2D>();
		});
		Host.Frame();
		// Counts spawned clones by their Rigidbody2D and the "(Clone)" name Instantiate gives
		// them.
		int Stuff() => Object.FindObjectsOfType(typeof(Rigidbody2D)).Count(r => r.name == "stuff(Clone)");
		// The first click gives the body a velocity and drops a clone at the object's own
		// position, (3, 2, 0).
		Send("thanks", "OnMouseDown");
		Assert.NotEqual(Vector2.zero, Find("thanks").GetComponent<Rigidbody2D>().velocity);
		Assert.Equal(new Vector3(3, 2, 0), Find("stuff(Clone)").transform.position);
		// A click 100 frames later still plays the sound but drops nothing, so there is still one
		// clone.
		Host.Frames(100);
		Send("thanks", "OnMouseDown");
		Assert.Equal(1, Stuff());
		Assert.Equal(2, Host.log.Count(l => l == "sound thanks"));
		// After 101 further frames a click drops a second clone; with MyConst.isSound false the
		// sound count stays at two.
		Host.Frames(101);
		MyConst.isSound = false;
		Send("thanks", "OnMouseDown");
		Assert.Equal(2, Stuff());
		Assert.Equal(2, Host.log.Count(l => l == "sound thanks"));
	}

	[Fact]
	public void CopyTextShowsTheUiTextAndRefreshesItEveryFiveSeconds()
	{
		Host.Build(() =>
		{
			// CopyTextScr reads a UI Text into the TextMesh on its own object.
			var ui = Scenes.Go("ui").AddComponent<Text>();
			ui.text = "first";
			var copy = Scenes.Go("copy").AddComponent<TextMesh>().gameObject.AddComponent<CopyTextScr>();
			copy.text = ui;
		});
		// The copy is already there at build time, before any frame runs.
		Assert.Equal("first", Find("copy").GetComponent<TextMesh>().text);
		Find("ui").GetComponent<Text>().text = "second";
		// The text is still old after 249 frames and new after 251, so the refresh falls at frame
		// 250.
		Host.Frames(249);
		Assert.Equal("first", Find("copy").GetComponent<TextMesh>().text);
		Host.Frames(2);
		Assert.Equal("second", Find("copy").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void TheEasterEggTeleportTakesTheHeroAwayOrRestartsTheScene()
	{
		Play(32);
		Host.Build(() =>
		{
			Scenes.Go("to").AddComponent<TeleportToEE>();
			Scenes.Go("back").AddComponent<TeleportToEE>().id = 1;
		});
		// A collider that is not the hero's (one added to the camera) changes nothing, so the hero
		// stays at level 32's start (86, 108, 0).
		Send("to", "OnTriggerEnter2D", Find("camera").AddComponent<BoxCollider2D>());
		Assert.Equal(new Vector3(86, 108, 0), HeroScr.instance.getPlace());
		// The hero goes to (-40.81, -0.85, 0) and the camera to (-50, 0, -10).
		Send("to", "OnTriggerEnter2D", HeroCollider());
		Assert.Equal(new Vector3(-40.81f, -0.85f, 0), HeroScr.instance.getPlace());
		Assert.Equal(new Vector3(-50, 0, -10), Find("camera").transform.position);
		// id 1 restarts the scene; two frames later the hero is back at its start.
		Send("back", "OnTriggerEnter2D", HeroCollider());
		Host.Frames(2);
		Assert.Equal(new Vector3(86, 108, 0), HeroScr.instance.getPlace());
	}

	[Fact]
	public void TriggersSwitchObjectsOnlyForTheHero()
	{
		// Each switch is first hit by a plain box collider, which must change nothing, and then by
		// the hero.
		Play(5);
		Host.Build(() =>
		{
			var trigger = Scenes.Go("trigger").AddComponent<OnTriggerScr>();
			trigger.toEnable = new[] { Off("on1") };
			trigger.toDisable = new[] { Scenes.Go("off1") };
			// The follower is expected to copy off1's active state, so it goes off with it.
			Scenes.Go("follower").AddComponent<MyActiveScr>().targer = trigger.toDisable[0];
			var coll = Scenes.Go("coll").AddComponent<OnHeroCollScr>();
			coll.toEnable = new[] { Off("on2") };
			coll.toDisable = new[] { Scenes.Go("off2") };
			// The part's doThis must be logged exactly once even though the hero enters this
			// trigger twice.
			Scenes.Go("do", Scenes.Go("part").AddComponent<partScr>().transform).AddComponent<OnTriggerDoScr>().id = 1;
			Scenes.Go("door").AddComponent<DopDoorScr>().button = Off("button");
			Scenes.Go("ball").AddComponent<BoxCollider2D>();
		});
		Collider2D ball = Find("ball").GetComponent<Collider2D>();
		foreach (string path in new[] { "trigger", "part/do", "door" }) Send(path, "OnTriggerEnter2D", ball);
		Send("coll", "OnCollisionEnter2D", new Collision2D(ball));
		Host.Frame();
		Assert.False(Active("on1") || Active("on2") || Active("button"));
		Assert.True(Active("off1") && Active("off2") && Active("follower"));
		Assert.DoesNotContain("partScr doThis()", Host.log);
		Send("trigger", "OnTriggerEnter2D", HeroCollider());
		Send("coll", "OnCollisionEnter2D", new Collision2D(HeroCollider()));
		Send("part/do", "OnTriggerEnter2D", HeroCollider());
		Send("part/do", "OnTriggerEnter2D", HeroCollider());
		Send("door", "OnTriggerEnter2D", HeroCollider());
		Host.Frame();
		Assert.True(Active("on1") && Active("on2") && Active("button"));
		Assert.False(Active("off1") || Active("off2") || Active("follower"));
		Assert.Single(Host.log.FindAll(l => l == "partScr doThis()"));
		// Leaving the door hides its button again.
		Send("door", "OnTriggerExit2D", HeroCollider());
		Assert.False(Active("button"));
	}

	[Fact]
	public void ClicksSwitchObjectsOnceOrAfterACooldownAndLikeButtonsPress()
	{
		Host.Build(() =>
		{
			// show, with cd = 1, switches a on and may do so again after a cooldown; hide, with
			// mode 1, switches b off.
			var show = Scenes.Go("show").AddComponent<SetOnMouseDownScr>();
			show.stuff = Off("a");
			show.cd = 1;
			var hide = Scenes.Go("hide").AddComponent<SetOnMouseDownScr>();
			hide.mode = 1;
			hide.stuff = Scenes.Go("b");
			var like = Scenes.Go("like").AddComponent<LikeButtonScr>();
			like.gameObject.AddComponent<SpriteRenderer>();
			like.changeColor = like.changeScale = true;
			var clouds = Scenes.Go("clouds").AddComponent<CloudsScr>();
			clouds.enabled = false;
			like.ds = like.gameObject.AddComponent<DSEnableScriptScr>();
			((DSEnableScriptScr)like.ds).script = clouds;
			var ring = Scenes.Go("ring").AddComponent<LikeButtonScr>();
			ring.gameObject.AddComponent<AudioSource>();
			ring.ds = ring.gameObject.AddComponent<DSPlaySoundScr>();
		});
		Send("show", "OnMouseDown");
		Send("hide", "OnMouseDown");
		Assert.True(Active("a") && !Active("b"));
		// After resetting both, an immediate click on show changes nothing because the cooldown is
		// still running.
		Find("a").SetActive(false);
		Find("b").SetActive(true);
		Send("show", "OnMouseDown");
		Assert.False(Active("a"));
		// Once 51 frames have passed, show turns a on again, while hide, with no cooldown set,
		// acts only once, so b stays on.
		Host.Frames(51);
		Send("show", "OnMouseDown");
		Send("hide", "OnMouseDown");
		Assert.True(Active("a") && Active("b"));
		// Pressing tints the sprite gray and scales it to 1.1; release restores white and 1, and
		// the click runs the DS script, which enables clouds.
		Send("like", "OnMouseDown");
		Assert.Equal(Color.gray, Find("like").GetComponent<SpriteRenderer>().color);
		Assert.Equal(new Vector3(1.1f, 1.1f, 1.1f), Find("like").transform.localScale);
		Send("like", "OnMouseUp");
		Send("like", "OnMouseUpAsButton");
		Assert.Equal(Color.white, Find("like").GetComponent<SpriteRenderer>().color);
		Assert.Equal(Vector3.one, Find("like").transform.localScale);
		Assert.True(Find("clouds").GetComponent<CloudsScr>().enabled);
		// The ring's sound is logged once; with sound off the second click is silent.
		Send("ring", "OnMouseUpAsButton");
		MyConst.isSound = false;
		Send("ring", "OnMouseUpAsButton");
		Assert.Single(Host.log.FindAll(l => l == "sound ring"));
	}

	[Fact]
	public void MoversBreatheScrollAroundAndFollowTheMouseWithinBounds()
	{
		Play(5);
		Host.Build(() =>
		{
			Scenes.Go("breath").transform.localScale = new Vector3(1, 0.5f, 1);
			Find("breath").AddComponent<ScaleMoveScr>();
			// east moves at speed 2 from 9.5 and west at -2 from -9.5, both bounded by grani (-10,
			// 10).
			var east = Scenes.Go("east", null, 9.5f).AddComponent<CloudsScr>();
			east.speed = 2;
			east.grani = new Vector2(-10, 10);
			var west = Scenes.Go("west", null, -9.5f).AddComponent<CloudsScr>();
			west.speed = -2;
			west.grani = east.grani;
			Scenes.Go("drag", null, 0, 1).AddComponent<MyMoveTrByMouseScr>().minMaxX = new Vector2(-2, 2);
		});
		// After 13 frames each has passed the half unit to its bound and wrapped to the opposite
		// one: east to -10, west to 10.
		Host.Frames(13);
		Assert.Equal(-10, Find("east").transform.position.x);
		Assert.Equal(10, Find("west").transform.position.x);
		float min = 1, max = 0;
		// Over 250 frames the breathing y scale swings between 0.3 and 0.8, although it starts at
		// 0.5.
		for (int i = 0; i < 250; i++)
		{
			Host.Frame();
			float y = Find("breath").transform.localScale.y;
			min = System.Math.Min(min, y);
			max = System.Math.Max(max, y);
		}
		Assert.Equal(0.3f, min);
		Assert.Equal(0.8f, max);
		// A 5-unit drag right is clamped to x = 2, a drag to -1 is kept, and y stays at 1 despite
		// dy = 3.
		Grab("drag");
		Drag("drag", 5, 3);
		Assert.Equal(new Vector3(2, 1, 0), Find("drag").transform.position);
		Drag("drag", -1, 3);
		Assert.Equal(new Vector3(-1, 1, 0), Find("drag").transform.position);
	}

	[Fact]
	public void AMoverSetsOffAtFullSpeedAndSlowsIntoItsTarget()
	{
		Host.Build(() => Scenes.Go("mover", null, 10).AddComponent<MovingScr>());
		var mover = Find("mover").GetComponent<MovingScr>();
		// From x = 10 toward 12, the first two frames move 0.5 and then 0.375, a quarter of the
		// remaining gap each time (2, then 1.5).
		mover.moveTo(12, 0, 0.5f);
		mover.turnTo(90, 10);
		Host.Frame();
		Assert.Equal(10.5f, Find("mover").transform.position.x, 3);
		Host.Frame();
		Assert.Equal(10.875f, Find("mover").transform.position.x, 3);
		// Within 42 frames the mover reaches (12, 0, 0) and has turned to 90 degrees.
		Host.Frames(40);
		Assert.Equal(new Vector3(12, 0, 0), Find("mover").transform.position);
		Assert.Equal(new Vector3(0, 0, 90), Find("mover").transform.eulerAngles);
		// A target of -90 shows as 270, since eulerAngles are reported in the 0 to 360 range.
		mover.turnTo(-90, 10);
		Host.Frames(20);
		Assert.Equal(new Vector3(0, 0, 270), Find("mover").transform.eulerAngles);
	}

	[Fact]
	public void LevelRemoversActOnlyPastTheirLastLevel()
	{
		// Level 24001 is past the lastLevel of every script built below except wreck, whose
		// lastLevel is exactly 24001.
		Play(24001);
		Host.Build(() =>
		{
			var old = Scenes.Go("old").AddComponent<RemoveOnLevelScr>();
			old.toDestroy = true;
			old.lastLevel = 24;
			var wreck = Scenes.Go("wreck").AddComponent<RemoveOnLevelScr>();
			wreck.toDestroy = true;
			wreck.gos = new[] { Scenes.Go("piece") };
			wreck.lastLevel = 24001;
			Scenes.Go("self").AddComponent<RemoveOnLevelScr>().lastLevel = 12;
			var hider = Scenes.Go("hider").AddComponent<RemoveOnLevelScr>();
			hider.gos = new[] { Scenes.Go("hidden") };
			hider.lastLevel = 23;
			var shower = Scenes.Go("shower").AddComponent<EnableOnLevelScr>();
			Scenes.Go("child", shower.transform, 0, 0, false);
			shower.lastLevel = 24;
			var later = Scenes.Go("later").AddComponent<EnableOnLevelScr>();
			later.gos = new[] { Off("shown") };
			later.lastLevel = 25;
		});
		// old (24, toDestroy) is removed, self (12, no gos) hides itself, hider (23) hides only
		// its listed object and shower (24) enables its child; wreck (24001) and later (25) change
		// nothing.
		Host.Frame();
		Assert.Null(Find("old"));
		Assert.True(Active("piece") && Active("hider") && Active("shower/child"));
		Assert.False(Active("self") || Active("hidden") || Active("shown"));
	}

	[Fact]
	public void SoundTriggersPlayForTheRightBodyFallingFastEnough()
	{
		Play(5);
		Host.Build(() =>
		{
			var fall = Scenes.Go("fall").AddComponent<PlaySoundOnTriggerScr>();
			fall.id = 3;
			fall.minSpeed = 5;
			fall.andTag = "Ball";
			var bump = Scenes.Go("bump").AddComponent<PlaySoundOnTriggerScr>();
			bump.id = 4;
			bump.onCollision = true;
			var son = Scenes.Go("son").AddComponent<SonTrigScr>();
			son.id = 5;
			son.cod = Scenes.Go("ball");
			son.cod.tag = "Ball";
			son.cod.AddComponent<BoxCollider2D>();
			var pitch = Scenes.Go("pitch").AddComponent<PitchScr>();
			pitch.needPitch = 0.5f;
			pitch.speed = 0.1f;
		});
		Collider2D ball = Find("ball").GetComponent<Collider2D>();
		int Played(int id) => Host.log.Count(l => l == "sound sound" + id);
		// A fall speed of 2 is below minSpeed 5 and plays nothing; at 6 the hero plays it, and so
		// does the ball because its tag matches andTag.
		HeroScr.instance.getRb().velocity = new Vector2(0, -2);
		Send("fall", "OnTriggerEnter2D", HeroCollider());
		Assert.Equal(0, Played(3));
		HeroScr.instance.getRb().velocity = new Vector2(0, -6);
		Send("fall", "OnTriggerEnter2D", HeroCollider());
		Send("fall", "OnTriggerEnter2D", ball);
		Assert.Equal(2, Played(3));
		// With onCollision set, only the collision message plays sound 4.
		Send("bump", "OnTriggerEnter2D", HeroCollider());
		Send("bump", "OnCollisionEnter2D", new Collision2D(HeroCollider()));
		Assert.Equal(1, Played(4));
		// SonTrigScr plays only for its cod object, the ball, not for the hero.
		Send("son", "OnTriggerEnter2D", HeroCollider());
		Send("son", "OnTriggerEnter2D", ball);
		Assert.Equal(1, Played(5));
		AudioSource music = MusicScr.instance.GetComponent<AudioSource>();
		// The ball leaves the music pitch at 1; the hero starts it falling by 0.1 a frame, 0.9
		// after one frame and 0.5 after five more.
		Send("pitch", "OnTriggerEnter2D", ball);
		Host.Frame();
		Assert.Equal(1, music.pitch);
		Send("pitch", "OnTriggerEnter2D", HeroCollider());
		Host.Frame();
		Assert.Equal(0.9f, music.pitch, 3);
		Host.Frames(5);
		Assert.Equal(0.5f, music.pitch);
	}

	[Fact]
	public void TheSwingDoorFollowsTheHeroAndTheCurtainsSoundFollowsTheirMovement()
	{
		Play(5);
		Host.Build(() =>
		{
			var door = Scenes.Go("door", null, 8.5f).AddComponent<DoorHlopScr>();
			Scenes.Go("leaf", door.transform);
			door.aus = door.gameObject.AddComponent<AudioSource>();
			Scenes.Go("curtain", null, 0, 5).AddComponent<Rigidbody2D>().velocity = new Vector2(5, 0);
			foreach (string name in new[] { "rustle", "lastRustle" })
			{
				var sound = Scenes.Go(name).AddComponent<CurtainsSoundScr>();
				sound.gameObject.AddComponent<AudioSource>().volume = 0;
				sound.tr = Find("curtain").transform;
				sound.lastFlag = name == "lastRustle";
			}
		});
		Transform leaf = Find("door/leaf").transform;
		// Entry alone leaves the leaf at 0; with the hero at (8.4, 0.3), 0.1 left of the door, the
		// leaf turns to 20 degrees.
		Send("door", "OnTriggerEnter2D", HeroCollider());
		Host.Frame();
		Assert.Equal(0, leaf.eulerAngles.y);
		HeroScr.instance.setPlace(8.4f, 0.3f);
		Host.Frame();
		Assert.Equal(20, leaf.eulerAngles.y, 2);
		// A second entry adds no second door sound.
		Send("door", "OnTriggerEnter2D", HeroCollider());
		Assert.Single(Host.log.FindAll(l => l == "sound door"));
		// After exit the leaf swings past rest to 344, that is -16, within 6 frames, and settles
		// at 0 after 5 more.
		Send("door", "OnTriggerExit2D", HeroCollider());
		Host.Frames(6);
		Assert.Equal(344, leaf.eulerAngles.y, 2);
		Host.Frames(5);
		Assert.Equal(0, leaf.eulerAngles.y);
		// The moving curtain brings the rustle volume to 0.08; with the camera moved to x = 70 the
		// lastFlag source drops to 0 while the other keeps 0.08.
		Assert.Equal(0.08f, Find("rustle").GetComponent<AudioSource>().volume, 3);
		CameraFollowScr.instance.setPlace(70, 0);
		Host.Frame();
		Assert.Equal(0, Find("lastRustle").GetComponent<AudioSource>().volume);
		Assert.Equal(0.08f, Find("rustle").GetComponent<AudioSource>().volume, 3);
		// Turning sound off mutes the source on the next frame.
		MyConst.isSound = false;
		Host.Frame();
		Assert.True(Find("rustle").GetComponent<AudioSource>().mute);
	}

	[Fact]
	public void TextsShowOnlyInTheirBandAndAHintFadesOverItsTimeAfterTheDelay()
	{
		Host.Build(() =>
		{
			Scenes.Go("credit", null, 0, 2).AddComponent<TextMesh>().gameObject.AddComponent<MyDisaperRangeScr>();
			var tip = Scenes.Go("tip").AddComponent<DisaperTextScr>();
			tip.txt = tip.gameObject.AddComponent<Text>();
			tip.disapearTime = 2;
		});
		// Moved from its start y = 2 to y = 3, the credit fades to clear within 40 frames, and
		// back at y = 2 it is fully opaque after one frame.
		Find("credit").transform.position = new Vector3(0, 3, 0);
		Host.Frames(40);
		Assert.Equal(Color.clear, Find("credit").GetComponent<TextMesh>().color);
		Find("credit").transform.position = new Vector3(0, 2, 0);
		Host.Frame();
		Assert.Equal(1, Find("credit").GetComponent<TextMesh>().color.a);
		Assert.Equal(1, Find("tip").GetComponent<Text>().color.a);
		// After 50 frames in all the tip's alpha is 0.6, and 65 frames later the tip is inactive.
		Host.Frames(49);
		Assert.Equal(0.6f, Find("tip").GetComponent<Text>().color.a, 3);
		Host.Frames(65);
		Assert.False(Active("tip"));
	}

	[Fact]
	public void DoorsOpenOnTheirPressAndHideByProgress()
	{
		// A saved power of 1 hides the power door, and the chlvl of 30 hides "gone" at level 32.
		PlayerPrefs.SetInt("power", 1);
		Play(32);
		Host.Build(() =>
		{
			foreach (string name in new[] { "door0", "door1", "gone" })
			{
				var door = Scenes.Go(name).AddComponent<Door1Scr>();
				door.gameObject.AddComponent<Animator>();
				door.gameObject.AddComponent<AudioSource>();
				Scenes.Go("img", door.transform).AddComponent<SpriteRenderer>();
				door.doorId = name == "door1" ? 1 : 0;
				door.chlvl = name == "gone" ? 30 : 0;
			}
			Scenes.Go("power").AddComponent<powerDoorScr>();
			Scenes.Go("wall", null, 70).AddComponent<DlcWallScr>();
		});
		Host.Frame();
		Assert.False(Active("gone"));
		Assert.False(Active("power"));
		Assert.False(MyConst.disableBlock);
		Door1Scr door0 = Find("door0").GetComponent<Door1Scr>(), door1 = Find("door1").GetComponent<Door1Scr>();
		// door0 opens on its first call, and the repeated call adds no second sound.
		door0.doThis(0);
		door0.doThis(0);
		Assert.Equal("open", Find("door0").GetComponent<Animator>().state);
		Assert.Single(Host.log.FindAll(l => l == "sound door0"));
		// door1, with doorId 1, stays shut after two calls and opens on the third.
		door1.doThis(0);
		door1.doThis(0);
		Assert.Null(Find("door1").GetComponent<Animator>().state);
		door1.doThis(0);
		Assert.Equal("open", Find("door1").GetComponent<Animator>().state);
		// A camera at (75, 108), past the wall at x = 70, sets disableBlock; with isDLC true a new
		// wall destroys itself.
		CameraFollowScr.instance.setPlace(75, 108);
		Host.Frame();
		Assert.True(MyConst.disableBlock);
		MyConst.isDLC = true;
		Host.Build(() => Scenes.Go("dlc").AddComponent<DlcWallScr>());
		Host.Frame();
		Assert.Null(Find("dlc"));
	}

	[Fact]
	public void TheLooseButtonWobblesUpAtEachClickAndFallsOffAtTheFifth()
	{
		Host.Build(() =>
		{
			Scenes.Go("arrow", null, 1, 1).AddComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
			Scenes.Go("btn", null, 1, 1).AddComponent<BlockRightBtn>().tr = Find("arrow").transform;
			Find("btn").AddComponent<AudioSource>();
		});
		Transform arrow = Find("arrow").transform;
		// The frozen arrow turns to 165 degrees on the first click and 195 on the second, and the
		// button rises 0.14.
		Send("btn", "OnMouseUpAsButton");
		Assert.Equal(new Vector3(0, 0, 165), arrow.eulerAngles);
		Send("btn", "OnMouseUpAsButton");
		Host.Frame();
		Assert.Equal(new Vector3(0, 0, 195), arrow.eulerAngles);
		Assert.Equal(new Vector3(1, 1.14f, 0), Find("btn").transform.position);
		// The fifth click removes the button and frees the arrow; each of the five clicks logged
		// its sound.
		for (int i = 0; i < 3; i++) Send("btn", "OnMouseUpAsButton");
		Host.Frame();
		Assert.Null(Find("btn"));
		Assert.Equal(RigidbodyConstraints2D.None, arrow.GetComponent<Rigidbody2D>().constraints);
		Assert.Equal(5, Host.log.Count(l => l == "sound btn"));
	}

	[Fact]
	public void TimersToggleInTurnAndExplosionsScatterThenVanish()
	{
		Host.Build(() =>
		{
			// g1 starts on and g2 off, with times 0.5 and 1.
			var timer = Scenes.Go("timer").AddComponent<SetGameObjectByTimerScr>();
			timer.gos.AddRange(new[] { Scenes.Go("g1"), Off("g2") });
			timer.times.AddRange(new[] { 0.5f, 1 });
			var boom = Scenes.Go("boom").AddComponent<BoomScr>();
			boom.spdX = new Vector2(1, 2);
			boom.spdY = new Vector2(3, 4);
			boom.destroyTime = 2;
			var anim = Scenes.Go("anim");
			foreach (Transform parent in new[] { boom.transform, anim.transform, anim.transform })
				Scenes.Go("part", parent).AddComponent<Rigidbody2D>();
			anim.AddComponent<boomAnimScr>().id = 1;
		});
		Vector2 v = Find("boom/part").GetComponent<Rigidbody2D>().velocity;
		Assert.True(v.x >= 1 && v.x <= 2 && v.y >= 3 && v.y <= 4);
		Transform anim = Find("anim").transform;
		Assert.Equal(new Vector2(-4, 1), anim.GetChild(0).GetComponent<Rigidbody2D>().velocity);
		Assert.Equal(new Vector2(-4, -1), anim.GetChild(1).GetComponent<Rigidbody2D>().velocity);
		// At 30 frames both timed objects are off; at 55, g2 is on.
		Host.Frames(30);
		Assert.False(Active("g1") || Active("g2"));
		Host.Frames(25);
		Assert.True(Active("g2"));
		// boom is inactive 105 frames in, and anim only goes off after 100 more.
		Host.Frames(50);
		Assert.False(Active("boom"));
		Assert.True(Active("anim"));
		Host.Frames(100);
		Assert.False(Active("anim"));
	}
}
