/*
 * Exercises the game's ending and star scripts by opening a saved level through the menu, building
 * each script onto fresh objects inside Host.Build, then driving it with sent trigger messages and
 * counted frames. Results are read from active flags, PlayerPrefs, the hero's place, the active
 * build index and the host log. Objects the endings are expected to switch on are created
 * inactive, so each assertion shows a change the script made.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The endings, the end time and the stars.</summary>
public class EndingTests : GameTest
{
	[Fact]
	public void TheThirdEndingCountsInTheMenu()
	{
		// Saving level 48 makes the continue door load a chapter scene with a hero; the objects
		// built next join that scene.
		Play(48);
		Host.Build(() =>
		{
			var end = Scenes.Go("end1").AddComponent<End1Scr>();
			// Each target is made inactive (last argument false), so the later checks prove the
			// ending turned it on.
			end.end = Scenes.Go("end", null, 0, 0, false);
			end.shtora = Scenes.Go("curtain", null, 0, 0, false);
			end.rateMe = Scenes.Go("rateMe", null, 0, 0, false);
			end.bbut = Scenes.Go("home", null, 0, 0, false);
			end.srs = Scenes.Go("fade", null, 0, 0, false).AddComponent<SpriteRenderer>();
		});
		// Entry by the hero's collider takes effect at once: the curtain shows, the pause button
		// hides and hero input is blocked.
		Send("end1", "OnTriggerEnter2D", HeroCollider());
		Assert.True(Find("curtain").activeSelf);
		Assert.False(Find("ui/pause").activeSelf);
		Assert.True(HeroScr.instance.blockButton);
		// The rate prompt and ending panel are only expected after 390 frames, not at trigger
		// time.
		Host.Frames(390);
		Assert.True(Find("rateMe").activeSelf);
		Assert.True(Find("end").activeSelf);
		Send("ui", "clkRateMe");
		Assert.Contains("open http://play.google.com/store/apps/details?id=ru.mivonor.tla4", Host.log);
		// goHome reaches the menu (build index 1) within three frames, and the menu then counts
		// this ending as one of three.
		Send("end1", "goHome");
		Host.Frames(3);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal("1/3", Find("menu/endings").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void TheSecondEndingTakesTheHeroAway()
	{
		Play(70);
		Host.Build(() =>
		{
			var end = Scenes.Go("end2").AddComponent<End2scr>();
			end.anim = Scenes.Go("anim", null, 0, 0, false);
			end.cam = Scenes.Go("endCam", null, 0, 0, false);
			end.zatem = Scenes.Go("dark", null, 0, 0, false);
		});
		// The hero's place before the trigger is kept to show that the animation object is moved
		// to where the hero stood.
		Vector3 at = HeroScr.instance.getPlace();
		Send("end2", "OnTriggerEnter2D", HeroCollider());
		Assert.Equal(at, Find("anim").transform.position);
		// The hero itself is sent to (200, 0, 0) and fin2 is saved as 1 in the same trigger call.
		Assert.Equal(new Vector3(200, 0, 0), HeroScr.instance.getPlace());
		Assert.Equal(1, PlayerPrefs.GetInt("fin2", 0));
		Host.Frames(330);
		Assert.True(Find("dark").activeSelf);
		Assert.True(Find("endCam").activeSelf);
	}

	[Fact]
	public void TheRopeSavesTheTimeAndTheLastDoorPlaysTheEnd()
	{
		Play(48);
		// These 100 frames let the level clock run before the rope stores it; endTime is then
		// expected between 2 and 2.1 seconds.
		Host.Frames(100);
		Host.Build(() =>
		{
			var rope = Scenes.Go("rope").AddComponent<rope03scr>();
			rope.gameObject.AddComponent<Rigidbody2D>();
			rope.sofiti = Scenes.Go("sofiti", null, 0, 0, false);
			rope.shtori = Scenes.Go("shtori");
			rope.darkness = Scenes.Go("darkness");
			rope.anim = rope.gameObject.AddComponent<Animation>();
			rope.tv = Scenes.Go("tv").AddComponent<Animation>();
			Scenes.Go("lastDoor").AddComponent<lastDoorScr>();
			Scenes.Go("ends").AddComponent<EndLevelScr>().ends = new[] { Scenes.Go("end0", null, 0, 0, false) };
		});
		// The hero is given a downward velocity before the stay message, as MenuTests also does
		// before pulling the language rope.
		HeroScr.instance.getRb().velocity = Vector2.down;
		Send("rope", "OnTriggerStay2D", HeroCollider());
		Assert.InRange(MyConst.endTime, 2f, 2.1f);
		Host.Frames(160);
		Assert.False(Find("darkness").activeSelf);
		Assert.True(Find("sofiti").activeSelf);
		// GameTimeScr is built only now, so its text reflects the stored endTime: 2 seconds shows
		// as "0:02".
		Host.Build(() => Scenes.Go("time").AddComponent<TextMesh>().gameObject.AddComponent<GameTimeScr>());
		Assert.Equal("0:02", Find("time").GetComponent<TextMesh>().text);
		// The last door switches on the single entry in the EndLevelScr ends array.
		Send("lastDoor", "OnTriggerEnter2D", HeroCollider());
		Assert.True(Find("end0").activeSelf);
	}

	[Fact]
	public void TheStarsShowWhatWasCollected()
	{
		// Stars 1 to 5 are saved as collected and star 6 is left unset, so the way and wall can be
		// checked before and after it.
		for (int i = 1; i < 6; i++) PlayerPrefs.SetInt("star" + i, 1);
		Play(48);
		Host.Build(() =>
		{
			var show = Scenes.Go("show").AddComponent<StarShowScr>();
			// id 5 ties this display to star5, which is set, so the full version should replace
			// the empty one.
			show.id = 5;
			show.go1 = Scenes.Go("empty5");
			show.go2 = Scenes.Go("full5", null, 0, 0, false);
			var noise = Scenes.Go("noise").AddComponent<NoiseAndStarScr>();
			// All five t and n fields share one object each, so one assertion covers them; t6 and
			// n6 stand apart for the still-missing sixth star.
			noise.t1 = noise.t2 = noise.t3 = noise.t4 = noise.t5 = Scenes.Go("t");
			noise.n1 = noise.n2 = noise.n3 = noise.n4 = noise.n5 = Scenes.Go("n", null, 0, 0, false);
			noise.t6 = Scenes.Go("t6");
			noise.n6 = Scenes.Go("n6", null, 0, 0, false);
			Scenes.Go("way").AddComponent<StarWayScr>().way = Scenes.Go("starWay");
			Scenes.Go("wall").AddComponent<DopStenaScr>();
		});
		Host.Frame();
		Assert.True(Find("full5").activeSelf);
		Assert.False(Find("empty5").activeSelf);
		Assert.True(Find("n").activeSelf);
		Assert.True(Find("t6").activeSelf);
		Assert.False(Find("starWay").activeSelf);
		Assert.True(Find("wall").activeSelf);
		// Setting star6 and building fresh copies shows the reverse case: the way opens and the
		// extra wall hides.
		PlayerPrefs.SetInt("star6", 1);
		Host.Build(() =>
		{
			Scenes.Go("way2").AddComponent<StarWayScr>().way = Scenes.Go("starWay2", null, 0, 0, false);
			Scenes.Go("wall2").AddComponent<DopStenaScr>();
		});
		Host.Frame();
		Assert.True(Find("starWay2").activeSelf);
		Assert.False(Find("wall2").activeSelf);
	}
}
