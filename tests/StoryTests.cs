using SmartLocalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>A story level's load, progress, the hero's control, pause and menu, help and skip.</summary>
public class StoryTests : GameTest
{
	static Vector3 HeroAt()
	{
		return Find("hero").transform.position;
	}

	static bool Active(string path)
	{
		return Find(path).activeSelf;
	}

	[Theory]
	[InlineData(3, 51, 0.3f, 60, 0)]
	[InlineData(20, 77, 11.5f, 87, 13.5f)]
	[InlineData(40001, 94, -2.3f, 100, 0)]
	[InlineData(47, 4.9f, -2.3f, 0, 0)]
	public void ALevelPlacesTheHeroAndTheCamera(int level, float x, float y, float camX, float camY)
	{
		Play(level);
		Assert.Equal(new Vector3(x, y, 0), HeroAt());
		Assert.Equal(new Vector3(camX, camY, -10), Find("camera").transform.position);
	}

	[Fact]
	public void Level47ActivatesItsPartButtonsAndMusic()
	{
		Play(47);
		Assert.True(Active("story/part47"));
		Assert.False(Active("story/part46"));
		Assert.False(Active("ui/left"));
		Assert.True(Active("ui/pause"));
		AudioSource music = MusicScr.instance.GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		// Level 47 has no music of its own and keeps level 46's music.
		Assert.Equal("music from level 46", music.clip.name);
	}

	[Theory]
	[InlineData(30, "music from level 24")]
	[InlineData(33005, "music from level 33")]
	public void TheLevelsMusicIsTheLastThatStartsAtOrBeforeIt(int level, string clip)
	{
		// Each level plays the last music that starts at or before it: 30 plays level 24's music,
		// and 33005 plays level 33's.
		Play(level);
		Assert.Equal(clip, MusicScr.instance.GetComponent<AudioSource>().clip.name);
	}

	[Fact]
	public void SidewaysLevelsTurnGravity()
	{
		Play(20);
		// Level 20 points gravity along +x, and a restart must bring back (0, -20).
		Assert.Equal(new Vector2(20, 0), Physics2D.gravity);
		Assert.Equal(1, HeroScr.instance.getAngel());
		Send("ui", "clkRestart");
		Host.Frame();
		Assert.Equal(new Vector2(0, -20), Physics2D.gravity);
	}

	[Fact]
	public void TheHeroRespawnsAndLeavesTheCorpse()
	{
		Play(5);
		StoryScr.instance.heroDie(new Vector2(1, 2));
		Assert.True(Active("corpse"));
		// The corpse stays where the hero died, at level 5's start (8, 0.3), and the hero moves to
		// the given point.
		Assert.Equal(new Vector3(8, 0.3f, 0), Find("corpse").transform.position);
		Assert.Equal(new Vector3(1, 2, 0), HeroAt());
		Assert.True(Find("hero/sound/die_sound").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void SaveStoresTheLevelAndTheHighestReached()
	{
		Play(20);
		// maxLevel ranks a sub-level between its base and the next level. After 24001 is saved,
		// saving 24 keeps maxLevel at 24001, yet saving 25 raises it even though 25 < 24001.
		StoryScr.instance.save(24001);
		Assert.Equal(24001, PlayerPrefs.GetInt("maxLevel", 0));
		StoryScr.instance.save(24);
		Assert.Equal(24, PlayerPrefs.GetInt("save", 0));
		Assert.Equal(24001, PlayerPrefs.GetInt("maxLevel", 0));
		StoryScr.instance.save(25);
		Assert.Equal(25, PlayerPrefs.GetInt("maxLevel", 0));
		Assert.Equal(25, MyConst.nowLevel);
	}

	[Fact]
	public void SavesShowAnAdEveryFewSavesAtMostOnceInAWhile()
	{
		Play(20);
		// The first waitForAd - 1 saves show nothing, and the next save shows the first ad.
		for (int i = 1; i < MyConst.waitForAd; i++) StoryScr.instance.save(20);
		Assert.DoesNotContain("ad: Unity Ads video", Host.log);
		StoryScr.instance.save(20);
		Assert.Single(Host.log.FindAll(l => l == "ad: Unity Ads video"));
		// Until addForAd seconds have passed, even a full round of saves brings no second ad.
		for (int i = 0; i < MyConst.waitForAd; i++) StoryScr.instance.save(20);
		Assert.Single(Host.log.FindAll(l => l == "ad: Unity Ads video"));
		// The host runs 50 frames a second, so addForAd * 50 frames pass the wait, and 5 more
		// frames keep it clear of the edge.
		Host.Frames((int)(MyConst.addForAd * 50) + 5);
		// The save count kept running during the wait, so one save is enough for the second ad.
		StoryScr.instance.save(20);
		Assert.Equal(2, Host.log.FindAll(l => l == "ad: Unity Ads video").Count);
	}

	[Fact]
	public void DonorsSeeNoAds()
	{
		PlayerPrefs.SetInt("donate", 1);
		Play(20);
		for (int i = 0; i < MyConst.waitForAd * 2; i++) StoryScr.instance.save(20);
		Assert.DoesNotContain(Host.log, l => l.StartsWith("ad:"));
	}

	[Fact]
	public void ThePlayTimerCarriesAcrossScenesIntoTheEndTime()
	{
		Play(34);
		Host.Frames(100);
		StoryScr.instance.save(35);
		StoryScr.instance.nextChapter();
		Host.Frames(2);
		Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
		Host.Frames(50);
		StoryScr.instance.saveTime();
		// 150 frames at 50 a second are 3 s; the upper bound leaves room for the frames spent
		// loading.
		Assert.InRange(MyConst.endTime, 3f, 3.2f);
	}

	[Fact]
	public void NextScreenOpensTheNextChapter()
	{
		Play(5);
		Host.Build(() => Scenes.Go("next").AddComponent<NextScreenScr>());
		Send("next", "OnTriggerEnter2D", HeroCollider());
		Host.Frame();
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
	}

	[Theory]
	[InlineData(59, "0:59")]
	[InlineData(605, "10:05")]
	[InlineData(3725, "1:02:05")]
	public void GameTimeShowsMinutesAndSecondsOrHours(float seconds, string shown)
	{
		// 605 s is 10 min 5 s, shown as "10:05"; 3725 s is 1 h 2 min 5 s, shown as "1:02:05".
		MyConst.endTime = seconds;
		Host.Build(() => Scenes.Go("time").AddComponent<TextMesh>().gameObject.AddComponent<GameTimeScr>());
		Assert.Equal(shown, Find("time").GetComponent<TextMesh>().text);
	}

	[Theory]
	[InlineData(0, "left right up pause help")]
	[InlineData(1, "right up pause help")]
	[InlineData(2, "")]
	[InlineData(3, "right up pause help preLeft")]
	[InlineData(4, "left right up pause help")]
	[InlineData(5, "left right up pause help restart")]
	[InlineData(6, "pause help")]
	public void EachUiStateShowsItsButtons(int state, string shown)
	{
		Play(5);
		// State 5 shows restart first, so each state must also hide the buttons it does not list.
		StoryUIscr.instance.setUIstate(5);
		StoryUIscr.instance.setUIstate(state);
		string[] names = { "left", "right", "up", "pause", "help", "restart", "preLeft" };
		Assert.Equal(shown, string.Join(" ", System.Array.FindAll(names, n => Active("ui/" + n))));
	}

	[Fact]
	public void DelayedTextsShowInTurnAtTheirTimes()
	{
		Play(48);
		Host.Build(() =>
		{
			GameObject prize = Scenes.Go("prize");
			prize.AddComponent<TextMesh>();
			prize.AddComponent<LocTextScr>();
			prize.AddComponent<choseThePrise>();
		});
		TextMesh text = Find("prize").GetComponent<TextMesh>();
		Send("prize", "OnMouseDown");
		Assert.Equal(LanguageManager.Instance.GetTextValue("text3_10"), text.text);
		// text3_11 replaces text3_10 between 145 and 155 frames (about 3 s), and text3_08 follows
		// by 305 frames.
		Host.Frames(145);
		Assert.Equal(LanguageManager.Instance.GetTextValue("text3_10"), text.text);
		Host.Frames(10);
		Assert.Equal(LanguageManager.Instance.GetTextValue("text3_11"), text.text);
		Host.Frames(150);
		Assert.Equal(LanguageManager.Instance.GetTextValue("text3_08"), text.text);
	}

	[Fact]
	public void TheOnScreenButtonsWalkTheHero()
	{
		Play(5);
		Send("ui", "dR");
		Host.Frames(10);
		// From x 8, ten frames carry the hero 1.4 units, which is 0.14 a frame; ten frames to the
		// left bring it back.
		Assert.Equal(8 + 1.4f, HeroAt().x, 3);
		Send("ui", "uR");
		Send("ui", "dL");
		Host.Frames(10);
		Send("ui", "uL");
		Host.Frames(10);
		Assert.Equal(8, HeroAt().x, 3);
	}

	[Fact]
	public void TheKeysWalkTheHero()
	{
		Play(5);
		Host.Press(KeyCode.A);
		Host.Frames(10);
		Host.Release(KeyCode.A);
		Host.Frames(10);
		Assert.Equal(8 - 1.4f, HeroAt().x, 3);
	}

	[Fact]
	public void TheHeroJumpsOnlyFromTheGround()
	{
		Play(5);
		Send("ui", "dU");
		// With no ground under the hero, the jump is ignored.
		Assert.Equal(0, HeroScr.instance.getRb().velocity.y);
		// The ground is placed just under the hero's start, on Scenes.GroundLayer.
		Host.Build(() => Scenes.Go("ground", null, 8, -0.5f).AddComponent<BoxCollider2D>().gameObject.layer = Scenes.GroundLayer);
		Send("ui", "dU");
		Assert.Equal(HeroScr.instance.jumpPower, HeroScr.instance.getRb().velocity.y);
	}

	[Fact]
	public void APartThatInterceptsTheButtonsGetsThemAndBlockedArrowsDoNothing()
	{
		Play(5);
		Host.Build(() => partScr.instance = Scenes.Go("part").AddComponent<partScr>());
		// While a part intercepts the buttons, the hero does not move.
		partScr.instance.buttonInterception = true;
		Send("ui", "dR");
		Host.Frames(5);
		Assert.Equal(8, HeroAt().x, 3);
		partScr.instance.buttonInterception = false;
		// The arrows are blocked for 0.5 s, so the press right away does nothing. The press after
		// 30 frames (0.6 s) moves the hero for 5 frames, about 0.7 units.
		Send("ui", "BlockArrows", 0.5f);
		Send("ui", "dR");
		Host.Frames(5);
		Assert.Equal(8, HeroAt().x, 3);
		Host.Frames(25);
		Send("ui", "dR");
		Host.Frames(5);
		Assert.True(HeroAt().x > 8.5f);
	}

	[Fact]
	public void InTiltModeTheHeroFollowsThePhonesTilt()
	{
		Play(5);
		// Type 3 follows the tilt; this tilt of (0.25, 0.5) must give a velocity of (5, 5).
		HeroScr.instance.setType(3);
		Host.acceleration = new Vector3(0.25f, 0.5f, 0);
		Host.Frame();
		Assert.Equal(new Vector2(5, 5), HeroScr.instance.getRb().velocity);
	}

	[Fact]
	public void TheDoitButtonShowsInItsPlaceAndDoesWhatTheLevelWires()
	{
		Play(5);
		Host.Build(() =>
		{
			GameObject door = Scenes.Go("door");
			door.AddComponent<AudioSource>();
			Scenes.Go("doitPlace").AddComponent<DoitMainScr>().ds = door.AddComponent<DSPlaySoundScr>();
		});
		Send("doitPlace", "OnTriggerEnter2D", HeroCollider());
		Assert.True(Active("ui/doit"));
		Send("ui", "clkDoit");
		Assert.True(Find("door").GetComponent<AudioSource>().isPlaying);
		Send("doitPlace", "OnTriggerExit2D", HeroCollider());
		Assert.False(Active("ui/doit"));
	}

	/// <summary>
	/// Builds a sprite button of the given type; the types used here are 1 right, 3 pause, 6 resume
	/// and 7 menu.
	/// </summary>
	static void InWorldButton(string name, int type)
	{
		Host.Build(() =>
		{
			GameObject button = Scenes.Go(name);
			button.AddComponent<SpriteRenderer>();
			button.AddComponent<ButtonInGameScr>().type = type;
		});
	}

	[Fact]
	public void ChapterZerosInWorldButtonsWalkPauseAndLeave()
	{
		Play(7);
		InWorldButton("right", 1);
		InWorldButton("pause", 3);
		InWorldButton("resume", 6);
		InWorldButton("menu", 7);
		Send("right", "OnMouseDown");
		Host.Frames(10);
		Send("right", "OnMouseUp");
		Host.Frames(10);
		// Level 7 starts the hero at x -27.
		Assert.Equal(-27 + 1.4f, HeroAt().x, 3);
		Send("pause", "OnMouseUpAsButton");
		Assert.True(Active("pause2"));
		Assert.Equal(0, Time.timeScale);
		Send("resume", "OnMouseUpAsButton");
		Assert.False(Active("pause2"));
		Assert.Equal(1, Time.timeScale);
		Send("menu", "OnMouseUpAsButton");
		Host.Frames(2);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void TheInWorldMusicSwitchStopsAndRestartsTheGameMusic()
	{
		Play(5);
		Host.Build(() =>
		{
			GameObject go = Scenes.Go("musicSwitch");
			go.AddComponent<SpriteRenderer>();
			var button = go.AddComponent<ButtonInGameMusSouScr>();
			button.On = new Sprite();
			button.Off = new Sprite();
			button.sClick = go.AddComponent<AudioSource>();
		});
		var sprite = Find("musicSwitch").GetComponent<SpriteRenderer>();
		Send("musicSwitch", "OnMouseUpAsButton");
		Assert.False(MyConst.isMusic);
		Assert.False(MusicScr.instance.GetComponent<AudioSource>().isPlaying);
		Assert.Same(Find("musicSwitch").GetComponent<ButtonInGameMusSouScr>().Off, sprite.sprite);
		Send("musicSwitch", "OnMouseUpAsButton");
		Assert.Equal(1, PlayerPrefs.GetInt("music", 0));
		Assert.Equal("game music", MusicScr.instance.GetComponent<AudioSource>().clip.name);
		Assert.True(MusicScr.instance.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRunsIt()
	{
		Play(5);
		Send("ui", "clkPause");
		Host.Frames(50);
		Assert.Equal(0, Time.timeScale);
		// Even with time stopped, the panel slides in to y -200 within 50 frames.
		Assert.Equal(-200, Find("ui/pause_block/block").GetComponent<RectTransform>().anchoredPosition.y);
		Send("ui", "clkResume");
		Host.Frames(50);
		Assert.False(Active("ui/pause_block"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(StoryUIscr.instance.isPause);
	}

	[Fact]
	public void MenuReturnsToTheMenuWithTheHeroAtTheGameDoor()
	{
		Play(5);
		Send("ui", "clkPause");
		Send("ui", "clkMenu");
		Host.Frames(2);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(new Vector3(-0.939f, -1.619f, 0), Find("hero").transform.localPosition);
		// Leaving from the pause must set the time scale back to 1.
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData(5, 1)]
	[InlineData(33001, 3)]
	public void EscapeLeavesForTheMenuExceptInTheBallLevel(int level, int scene)
	{
		// Level 33001 ignores Escape and stays in scene 3.
		Play(level);
		Host.Press(KeyCode.Escape);
		Host.Frames(2);
		Assert.Equal(scene, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void TheSoundSwitchInThePausePanelMutesTheEffects()
	{
		Play(5);
		Send("ui", "clkPause");
		Send("ui/pause_block/block/sound", "click");
		Assert.False(MyConst.isSound);
		Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
		SoundBarScr.instance.play(3);
		Assert.False(Find("soundBar/sound3").GetComponent<AudioSource>().isPlaying);
		Send("ui/pause_block/block/music", "click");
		Assert.False(MusicScr.instance.GetComponent<AudioSource>().isPlaying);
		Send("ui/pause_block/block/music", "click");
		Assert.Equal("game music", MusicScr.instance.GetComponent<AudioSource>().clip.name);
		Send("ui/pause_block/block/sound", "click");
		SoundBarScr.instance.play(3);
		Assert.True(Find("soundBar/sound3").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void TheFirstHintAsksThenAnAdShowsTheAnswer()
	{
		Play(47);
		Send("ui", "clkHelp");
		Assert.True(Active("ui/prehelp_block"));
		// The question stops time until it is answered.
		Assert.Equal(0, Time.timeScale);
		Send("ui", "clkPreOk");
		Assert.Equal(LanguageManager.Instance.GetTextValue("help_47"), Find("ui/help_block/txt").GetComponent<UnityEngine.UI.Text>().text);
		Assert.True(Active("ui/help_block/skip"));
		Assert.Contains("ad: Unity Ads rewardedVideo", Host.log);
		Send("ui", "clkOkHelp");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RefusingTheFirstHintClosesIt()
	{
		Play(47);
		Send("ui", "clkHelp");
		Send("ui", "clkPreNo");
		Assert.False(Active("ui/prehelp_block"));
		Assert.Equal(1, Time.timeScale);
		// A refusal leaves isHelp at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("isHelp", 0));
	}

	[Fact]
	public void LaterHintsShowTheAnswerAtOnceAndDonorsSeeNoAd()
	{
		// isHelp 1 skips the question, and a stored purchase skips the ad.
		PlayerPrefs.SetInt("isHelp", 1);
		PlayerPrefs.SetInt("donate", 2);
		Play(46);
		Send("ui", "clkHelp");
		Assert.False(Active("ui/prehelp_block"));
		Assert.Equal(LanguageManager.Instance.GetTextValue("help_46"), Find("ui/help_block/txt").GetComponent<UnityEngine.UI.Text>().text);
		Assert.DoesNotContain(Host.log, l => l.StartsWith("ad:"));
	}

	[Fact]
	public void AHintWithNoAdToShowSaysSorry()
	{
		// With all three networks off there is no ad to show, so the hint says sorry and offers no
		// skip.
		AdNetwork.unityAds = AdNetwork.adColony = AdNetwork.adMob = false;
		Play(46);
		Send("ui", "clkHelp");
		Send("ui", "clkPreOk");
		Assert.Equal(LanguageManager.Instance.GetTextValue("help_sorry"), Find("ui/help_block/txt").GetComponent<UnityEngine.UI.Text>().text);
		Assert.False(Active("ui/help_block/skip"));
	}

	[Theory]
	[InlineData(7, 7001, 2)]
	[InlineData(7001, 8, 2)]
	[InlineData(11, 12, 3)]
	[InlineData(24, 24001, 3)]
	[InlineData(24001, 25, 3)]
	[InlineData(33, 33001, 3)]
	[InlineData(33005, 36, 4)]
	[InlineData(34001, 35, 4)]
	[InlineData(40, 40001, 4)]
	[InlineData(40001, 41, 4)]
	[InlineData(45, 46, 5)]
	public void SkipOpensTheNextLevelInItsChapter(int level, int next, int scene)
	{
		// Skip follows the sub-levels: 7 goes to 7001, 7001 to 8, and 33005 to 36 in the next
		// scene.
		Play(level);
		Send("ui", "clkHelp");
		Send("ui", "clkSkip");
		Host.Frames(2);
		Assert.Equal(next, StoryScr.instance.nowLevel);
		Assert.Equal(scene, SceneManager.GetActiveScene().buildIndex);
		// Skip must undo the stopped time that the hint left behind.
		Assert.Equal(1, Time.timeScale);
	}
}
