/*
 * Drives the menu scene the way a player would: Launch restores saved preferences, the hero is
 * sent into door triggers, and Open enters a door and clicks its button. Menu actions are reached
 * through messages such as doThis with an action index, clkOptions or openDoor. Results are read
 * from active flags, PlayerPrefs, the active build index, MyConst, playing audio sources and the
 * host log.
 */
using System.Linq;
using SmartLocalization;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The start, the menu, its doors, switches, language, shop, erase and rate.</summary>
public class MenuTests : GameTest
{
	static AudioSource Music()
	{
		return MusicScr.instance.GetComponent<AudioSource>();
	}

	/// <summary>
	/// The hero must be inside the trigger before the button click counts, so the trigger message
	/// comes first.
	/// </summary>
	static void Open(string door)
	{
		Send(door, "OnTriggerEnter2D", HeroCollider());
		Send(door + "/button/doit", "OnMouseUpAsButton");
	}

	[Fact]
	public void StartRestoresTheSavedStateAndOpensTheMenuWithItsMusic()
	{
		PlayerPrefs.SetString("lang", "ru");
		PlayerPrefs.SetInt("sound", 0);
		PlayerPrefs.SetInt("save", 13);
		// The saved language, sound off and save 13 are all restored at launch, which ends in the
		// menu (index 1) with its music playing.
		Launch();
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal("ru", LanguageManager.Instance.CurrentlyLoadedCulture.languageCode);
		Assert.False(MyConst.isSound);
		Assert.True(MyConst.isMusic);
		Assert.Equal(13, MyConst.nowLevel);
		Assert.True(Music().isPlaying);
		Assert.Equal("menu music", Music().clip.name);
	}

	[Fact]
	public void TheHeroWalksToADoorAndOpensIt()
	{
		Launch();
		Transform hero = Find("hero").transform;
		float x = hero.position.x;
		// Holding D for 20 frames moves the hero more than 2 units right; one frame after release
		// it has stopped and does not drift over 10 more frames.
		Host.Press(KeyCode.D);
		Host.Frames(20);
		Host.Release(KeyCode.D);
		Host.Frames(1);
		float stopped = hero.position.x;
		Host.Frames(10);
		Assert.True(stopped > x + 2);
		Assert.Equal(stopped, hero.position.x, 3);
		Open("menu/main/options");
		Assert.True(Find("menu/options").activeSelf);
		Assert.False(Find("menu/main").activeSelf);
		Assert.True(Find("menu/open").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void ALockedStageDoorPlaysTheRefusalAndStaysShut()
	{
		// maxLevel 20 unlocks stage 13 but not stage 40, whose door plays the refusal and leaves
		// nowLevel at 0.
		PlayerPrefs.SetInt("maxLevel", 20);
		Launch();
		Send("menu", "clkStages");
		Assert.False(Find("menu/stages/stage13/lock").activeSelf);
		Assert.True(Find("menu/stages/stage40/lock").activeSelf);
		Open("menu/stages/stage40");
		Assert.True(Find("menu/refuse").GetComponent<AudioSource>().isPlaying);
		Assert.False(Find("menu/black").activeSelf);
		Assert.Equal(0, MyConst.nowLevel);
		Open("menu/stages/stage13");
		Assert.True(Find("menu/black").activeSelf);
		Assert.Equal(13, MyConst.nowLevel);
	}

	[Fact]
	public void TheBackDoorAndTriggerReturnToTheMainMenu()
	{
		Launch();
		Open("menu/main/options");
		Send("menu/options/backTrigger", "OnTriggerEnter2D", HeroCollider());
		Assert.True(Find("menu/main").activeSelf);
		Open("menu/main/donate");
		Open("menu/donate/back");
		Assert.True(Find("menu/main").activeSelf);
		Assert.False(Find("menu/donate").activeSelf);
	}

	[Fact]
	public void TheExitTriggerQuitsAndTheFinTriggerOpensTheLastLevel()
	{
		Launch();
		// Both triggers act after a delay, so 25 frames pass before each check.
		Send("menu/main/fin", "OnTriggerEnter2D", HeroCollider());
		Host.Frames(25);
		Assert.Equal(48, MyConst.nowLevel);
		Assert.True(Find("menu/black").activeSelf);
		Send("menu/main/exit", "OnTriggerEnter2D", HeroCollider());
		Host.Frames(25);
		Assert.True(Host.quit);
	}

	[Fact]
	public void InfoOpensAndAClickClosesIt()
	{
		Launch();
		Send("menu", "clkOptions");
		Send("menu/options/info", "OnMouseUpAsButton");
		Assert.True(Find("menu/options/infoText").activeSelf);
		Host.Mouse(100, 100, true);
		Host.Frame();
		Assert.False(Find("menu/options/infoText").activeSelf);
	}

	[Fact]
	public void TheHeroFallsIntoTheShape()
	{
		Launch();
		Send("menu/main/shape", "OnTriggerEnter2D", HeroCollider());
		Assert.True(Find("menu/main/shape/corpse").activeSelf);
		Assert.True(Find("menu/black").activeSelf);
		Assert.True(HeroScr.instance.blockButton);
		Assert.True(Find("hero/sound/die_sound").GetComponent<AudioSource>().isPlaying);
	}

	/// <summary>
	/// Saved levels map to chapter scenes: 5 to 2, 12 and 34001 to 3, 35 to 4, 46 to 5.
	/// </summary>
	[Theory]
	[InlineData(5, 2)]
	[InlineData(12, 3)]
	[InlineData(34001, 3)]
	[InlineData(35, 4)]
	[InlineData(46, 5)]
	public void ContinueOpensTheChapterOfTheSavedLevel(int level, int scene)
	{
		Play(level);
		Assert.Equal(scene, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(level, StoryScr.instance.nowLevel);
	}

	/// <summary>
	/// openDoor selects which door doThis 0 opens; doors 10 and 11 both start level 70 but in
	/// scenes 2 and 5. None of the expected levels equals the save of 30.
	/// </summary>
	[Theory]
	[InlineData(4, 0, 2)]
	[InlineData(6, 33005, 3)]
	[InlineData(7, 40, 4)]
	[InlineData(10, 70, 2)]
	[InlineData(11, 70, 5)]
	public void EachDoorStartsItsLevel(int door, int level, int scene)
	{
		PlayerPrefs.SetInt("save", 30);
		Launch();
		Send("menu", "openDoor", door);
		Send("menu", "doThis", 0);
		Host.Frames(2);
		Assert.Equal(scene, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(level, StoryScr.instance.nowLevel);
	}

	[Fact]
	public void TheSwitchesTurnSoundAndMusicOffAndOn()
	{
		Launch();
		// doThis 2 toggles music and doThis 1 toggles sound, each writing 0 to its key when turned
		// off.
		Send("menu", "doThis", 2);
		Assert.False(Music().isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("music", 1));
		Send("menu", "doThis", 1);
		Assert.False(MyConst.isSound);
		Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
		// playSound 2 stays silent while sound is off and plays once it is back on.
		Send("menu", "playSound", 2);
		Assert.False(Find("menu/click").GetComponent<AudioSource>().isPlaying);
		Send("menu", "doThis", 2);
		Assert.True(Music().isPlaying);
		Send("menu", "doThis", 1);
		Send("menu", "playSound", 2);
		Assert.True(Find("menu/click").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void TheRollersShowTheSwitchesState()
	{
		PlayerPrefs.SetInt("sound", 0);
		Launch();
		Send("menu", "clkOptions");
		// With sound saved off, its roll sits at local (0, -1, 0) and the music roll at zero; 100
		// frames after sound is switched on, that roll is back at zero.
		Assert.Equal(Vector3.down, Find("menu/options/sound/roll").transform.localPosition);
		Assert.Equal(Vector3.zero, Find("menu/options/music/roll").transform.localPosition);
		Send("menu", "doThis", 1);
		Host.Frames(100);
		Assert.Equal(Vector3.zero, Find("menu/options/sound/roll").transform.localPosition);
	}

	[Fact]
	public void PullingTheRopeSwitchesTheLanguageOfEveryText()
	{
		Launch();
		Host.Build(() => Scenes.Go("label").AddComponent<TextMesh>().gameObject.AddComponent<LocTextScr>().key = "help_sorry");
		TextMesh label = Find("label").GetComponent<TextMesh>();
		string english = label.text;
		Send("menu", "clkOptions");
		// The rope is pulled by a hero moving down inside it; it saves ru and relabels the
		// LocTextScr label.
		Find("hero").GetComponent<Rigidbody2D>().velocity = Vector2.down;
		Send("menu/options/rope", "OnTriggerStay2D", HeroCollider());
		Assert.Equal("ru", PlayerPrefs.GetString("lang"));
		Assert.Equal(LanguageManager.Instance.GetTextValue("help_sorry"), label.text);
		Assert.NotEqual(english, label.text);
		Assert.True(Find("menu/soundOfLang").activeSelf);
		// clkLang switches back, restoring the English text and saving en.
		Send("menu", "clkLang");
		Assert.Equal(english, label.text);
		Assert.Equal("en", PlayerPrefs.GetString("lang"));
	}

	[Fact]
	public void ACoinAsksTheStoreWhichAnswersUnpaid()
	{
		Launch();
		Send("menu", "clkDonate");
		// storePays is false from the base setup, so the purchase fails, is logged, and saves
		// nothing.
		Send("menu/donate/coin2", "OnTriggerEnter2D", HeroCollider());
		Assert.True(Find("menu/donate/coin1").activeSelf);
		Assert.True(Find("menu/donate/coin2").activeSelf);
		Assert.False(Find("menu/donate/bonusDoors").activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("donate", 0));
		Assert.Contains("purchase failed: donate2", Host.log);
	}

	[Fact]
	public void APaidPurchaseOpensTheBonusDoorsAndIsRestoredAtTheNextStart()
	{
		Launch();
		// A paid purchase saves donate 3 and hides coin3; a relaunch with donate 2 shows the bonus
		// doors, hides coin2 and keeps coin3.
		IAPButton.storePays = true;
		Send("menu", "tryDonate", 3);
		Assert.Equal(3, PlayerPrefs.GetInt("donate", 0));
		Assert.True(Find("menu/donate/thanks").activeSelf);
		Assert.False(Find("menu/donate/coin3").activeSelf);
		PlayerPrefs.SetInt("donate", 2);
		Launch();
		Assert.True(Find("menu/donate/bonusDoors").activeSelf);
		Assert.False(Find("menu/donate/coin2").activeSelf);
		Assert.True(Find("menu/donate/coin3").activeSelf);
	}

	[Fact]
	public void EraseResetsProgressAndStartsAgain()
	{
		PlayerPrefs.SetInt("save", 30);
		PlayerPrefs.SetInt("maxLevel", 30);
		PlayerPrefs.SetInt("star4", 1);
		PlayerPrefs.SetInt("fin2", 1);
		PlayerPrefs.SetInt("donate", 1);
		Launch();
		// Erase asks first; confirming reloads the menu within 3 frames, with progress, stars and
		// endings set to 0, donate kept, and one MusicScr left.
		Send("menu", "doThis", 4);
		Assert.True(Find("menu/eraseSure").activeSelf);
		Send("menu", "clkNoErase");
		Assert.False(Find("menu/eraseSure").activeSelf);
		Send("menu", "clkErase");
		Host.Frames(3);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal(0, MyConst.nowLevel);
		Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { "save", "maxLevel", "star4", "fin2" }.Select(k => PlayerPrefs.GetInt(k, -1)));
		Assert.Equal(1, PlayerPrefs.GetInt("donate", 0));
		Assert.Single(Object.FindObjectsOfType(typeof(MusicScr)));
	}

	[Fact]
	public void RateOpensTheStorePage()
	{
		Launch();
		// doThis 3 asks to rate, and both answers close the question.
		Send("menu", "doThis", 3);
		Assert.True(Find("menu/rateSure").activeSelf);
		Send("menu", "noRate");
		Assert.False(Find("menu/rateSure").activeSelf);
		Send("menu", "doThis", 3);
		Send("menu", "yesRate");
		Assert.False(Find("menu/rateSure").activeSelf);
		Assert.Contains("open http://play.google.com/store/apps/details?id=ru.mivonor.tla4", Host.log);
	}

	[Fact]
	public void TheMenuCountsStarsAndEndingsAndShowsTheSpecialStarsWhenBothAreFull()
	{
		// Six stars and two endings show 6/6 and 2/3 with star1 hidden; once fin2 is added,
		// endings2 reads 3/3, star1 shows and us2 hides.
		for (int i = 1; i < 7; i++) PlayerPrefs.SetInt("star" + i, 1);
		PlayerPrefs.SetInt("fin1", 1);
		PlayerPrefs.SetInt("fin3", 1);
		Launch();
		Assert.Equal("6/6", Find("menu/stars").GetComponent<TextMesh>().text);
		Assert.Equal("2/3", Find("menu/endings").GetComponent<TextMesh>().text);
		Assert.False(Find("menu/star1").activeSelf);
		PlayerPrefs.SetInt("fin2", 1);
		Launch();
		Assert.Equal("3/3", Find("menu/endings2").GetComponent<TextMesh>().text);
		Assert.True(Find("menu/star1").activeSelf);
		Assert.False(Find("menu/us2").activeSelf);
	}
}
