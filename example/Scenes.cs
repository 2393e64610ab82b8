/*
 * Register maps each scene index and name to a builder that Host.RegisterScene calls to create
 * that scene's objects. Every builder uses Go to make named objects under a parent at a local x
 * and y, then attaches scripts and fills their public fields with the objects it has just made.
 * The four chapter scenes share Chapter, which builds the camera, hero, story UI, sound bar, level
 * music and story object and then runs a per-chapter action. Those actions look objects up by
 * name, so they depend on Chapter having made them first. Menu and Room are built on their own,
 * and the start scene only hands StartScr a music box.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// The game's scenes as the engine stand-in builds them: each holds only the objects that its scripts look up or
/// dereference when it starts, and the empty partN children that StoryScr.LoadLevel activates. Levels' own content
/// (puzzles, walls, art) is scene content, which is not written.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Hero turns this layer number into a mask: 1 &lt;&lt; 8 gives whatIsGround the value 256,
	/// with only this layer's bit set.
	/// </summary>
	public const int GroundLayer = 8;

	public static void Register()
	{
		Host.RegisterScene(0, "start", Start);
		Host.RegisterScene(1, "menu", Menu);
		// The first array names the inactive partN children that Chapter puts under story. The
		// second array goes to setMusicOLevelScr.fromLevel, with one clip made per entry;
		// chapter0, for example, gets part70 and four clips, for levels 0, 7, 9 and 12.
		Host.RegisterScene(2, "chapter0", () => Chapter(new[] { 70 }, new[] { 0, 7, 9, 12 }, Chapter0));
		Host.RegisterScene(3, "chapter1", () => Chapter(new[] { 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34 }, new[] { 12, 24, 33 }, Chapter1));
		Host.RegisterScene(4, "chapter2", () => Chapter(new[] { 35, 36, 39, 40, 41, 43, 44, 45 }, new[] { 35, 40 }, Chapter2));
		// There is no extra action here; Chapter's extra?.Invoke skips null, so chapter3 holds
		// only the shared objects.
		Host.RegisterScene(5, "chapter3", () => Chapter(new[] { 46, 47, 48, 70 }, new[] { 46, 70 }, null));
		Host.RegisterScene(6, "room", Room);
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y count from the parent, or from the world
	/// origin when parent is null; z is always 0. The object is deactivated last, after the
	/// components given to the constructor already exist.
	/// </summary>
	public static GameObject Go(string name, Transform parent = null, float x = 0, float y = 0, bool active = true, params Type[] components)
	{
		var go = new GameObject(name, components);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(active);
		return go;
	}

	static AudioSource Sound(string name, Transform parent)
	{
		return Go(name, parent).AddComponent<AudioSource>();
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	static TextMesh Label(string name, Transform parent, float x, float y)
	{
		return Go(name, parent, x, y).AddComponent<TextMesh>();
	}

	static BoxCollider2D Trigger(GameObject go)
	{
		var c = go.AddComponent<BoxCollider2D>();
		c.isTrigger = true;
		return c;
	}

	/// <summary>
	/// The music box is built on the object Host.Prefab returns. StartScr instantiates it only
	/// while no MusicScr exists, and each chapter hands it to StoryScr.musicBox.
	/// </summary>
	static GameObject MusicBox()
	{
		GameObject box = Host.Prefab("musicBox");
		box.AddComponent<AudioSource>();
		var music = box.AddComponent<MusicScr>();
		music.menuMusic = Clip("menu music");
		music.gameMusic = Clip("game music");
		return box;
	}

	/// <summary>
	/// Go leaves the camera at z 0, so its position is set again to z -10, which keeps objects at z
	/// 0 ahead of it. An orthographic size of 7 shows 14 world units of height. The Camera is added
	/// before CameraFollowScr and CameraScr because the Awake methods of both scripts read it.
	/// </summary>
	static void Camera(float x, float y)
	{
		GameObject cam = Go("camera", null, x, y);
		cam.transform.position = new Vector3(x, y, -10);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().orthographicSize = 7;
		cam.AddComponent<CameraFollowScr>();
		cam.AddComponent<CameraScr>();
	}

	/// <summary>
	/// Builds the player: img with head and body, a 0.5 by 0.3 GroundCheck box 0.5 units below the
	/// centre, two sounds under sound, and a key 1 unit above that starts hidden.
	/// </summary>
	static GameObject Hero(float x, float y)
	{
		GameObject hero = Go("hero", null, x, y);
		// DoitMainScr and SvetTriggerScr react only to colliders that carry this tag.
		hero.tag = "Player";
		GameObject img = Go("img", hero.transform);
		Go("head", img.transform);
		Go("body", img.transform);
		Go("GroundCheck", hero.transform, 0, -0.5f).AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.3f);
		GameObject sound = Go("sound", hero.transform);
		Sound("die_sound", sound.transform);
		Sound("jump_sound", sound.transform);
		Go("key", hero.transform, 0, 1, false);
		hero.AddComponent<Rigidbody2D>();
		hero.AddComponent<BoxCollider2D>();
		hero.AddComponent<Animator>();
		hero.AddComponent<HeroScr>().whatIsGround = 1 << GroundLayer;
		return hero;
	}

	static void SoundBar()
	{
		GameObject bar = Go("soundBar");
		// Makes 23 sources, sound0 to sound22, in order. SoundBarScr.play indexes this array, so
		// sound ids must lie between 0 and 22.
		bar.AddComponent<SoundBarScr>().sounds = Enumerable.Range(0, 23).Select(i => Sound("sound" + i, bar.transform)).ToArray();
	}

	static void LevelMusic(int[] fromLevel)
	{
		var music = Go("levelMusic").AddComponent<setMusicOLevelScr>();
		music.fromLevel = fromLevel;
		// One clip is made per fromLevel entry, so the two arrays always have the same length.
		music.music = fromLevel.Select(l => Clip("music from level " + l)).ToArray();
	}

	static void Start()
	{
		Go("start").AddComponent<StartScr>().musicBox = MusicBox();
		Go("ads").AddComponent<MyAdsScr>();
	}

	/// <summary>
	/// Doors stand at y -1.6, the height at which Menu places the hero. The button child starts
	/// hidden 2 units above the door, and any block passed in is moved under the door so that it
	/// follows it.
	/// </summary>
	static GameObject Door(string name, Transform parent, float x, int id, GameObject block = null)
	{
		GameObject door = Go(name, parent, x, -1.6f);
		Trigger(door);
		var doors = door.AddComponent<MenuDoorsScr>();
		doors.id = id;
		doors.block = block;
		doors.button = Go("button", door.transform, 0, 2, false);
		GameObject doit = Go("doit", doors.button.transform);
		doit.AddComponent<BoxCollider2D>();
		doit.AddComponent<DoitMenuScr>();
		if (block != null) block.transform.parent = door.transform;
		return door;
	}

	static RolikiScr Roller(string name, Transform parent, float x, bool isSound)
	{
		GameObject roller = Go(name, parent, x, 2);
		Go("roll", roller.transform);
		var roll = roller.AddComponent<RolikiScr>();
		roll.isSound = isSound;
		return roll;
	}

	/// <summary>
	/// Only the main panel starts active; options, stages, donate, black, eraseSure, rateSure and
	/// soundOfLang start hidden. Doors on main use ids 0 to 3, stage doors use 4 to 7, every back
	/// door uses 8, and the bonus doors use 10 and 11.
	/// </summary>
	static void Menu()
	{
		Camera(0, 0);
		GameObject go = Go("menu");
		var menu = go.AddComponent<MenuScr>();
		Transform tr = go.transform;
		menu.hero = Hero(-6, -1.6f).transform;
		menu.menu = Go("main", tr);
		menu.options = Go("options", tr, 0, 0, false);
		menu.stages = Go("stages", tr, 0, 0, false);
		menu.donate = Go("donate", tr, 0, 0, false);
		menu.black = Go("black", tr, 0, 0, false);
		menu.eraseShure = Go("eraseSure", tr, 0, 0, false);
		menu.rateSure = Go("rateSure", tr, 0, 0, false);
		menu.soundOfLang = Go("soundOfLang", tr, 0, 0, false);
		menu.soundOfLang.AddComponent<AudioSource>();
		menu.aus = new[] { Sound("open", tr), Sound("refuse", tr), Sound("click", tr) };

		Door("continue", menu.menu.transform, -1, 0);
		Door("options", menu.menu.transform, 2, 1);
		Door("stages", menu.menu.transform, 5, 2);
		Door("donate", menu.menu.transform, 8, 3);
		// The exit trigger gets mode 1 and a link to the black panel; the fin trigger below keeps
		// MenuTriggersScr's default mode.
		var exit = Trigger(Go("exit", menu.menu.transform, -10, -1.6f)).gameObject.AddComponent<MenuTriggersScr>();
		exit.mode = 1;
		exit.black = menu.black;
		Trigger(Go("fin", menu.menu.transform, 11, -1.6f)).gameObject.AddComponent<MenuTriggersScr>();
		var shape = Trigger(Go("shape", menu.menu.transform, 13, -3)).gameObject.AddComponent<MenuShapeScr>();
		shape.corpse = Go("corpse", shape.transform, 0, 0, false);
		shape.black = menu.black;

		Transform options = menu.options.transform;
		Door("back", options, -4, 8);
		Trigger(Go("backTrigger", options, -8, -1.6f)).gameObject.AddComponent<MenuBackScr>();
		menu.sound = Roller("sound", options, 0, true);
		menu.music = Roller("music", options, 2, false);
		GameObject lang = Go("lang", options, 4, 2);
		Go("roll", lang.transform);
		menu.lang = lang.AddComponent<LangRolikScr>();
		GameObject rope = Go("rope", options, 4, 0);
		Trigger(rope);
		rope.AddComponent<Rigidbody2D>();
		rope.AddComponent<MenuRopeScr>();
		GameObject info = Go("info", options, 6, 2);
		info.AddComponent<SpriteRenderer>();
		info.AddComponent<BoxCollider2D>();
		// The info text starts hidden and gets a CloseOnMouseDownScr of its own.
		info.AddComponent<InfoScr>().info = Go("infoText", options, 6, 0, false);
		info.GetComponent<InfoScr>().info.AddComponent<CloseOnMouseDownScr>();

		Transform stages = menu.stages.transform;
		Door("stage0", stages, 0, 4);
		// Each locked stage door gets a lock object whose RemoveByLastLevelScr holds the level
		// number, here 13.
		Door("stage13", stages, 2, 5, Lock(13));
		Door("stage33005", stages, 4, 6, Lock(33005));
		Door("stage40", stages, 6, 7, Lock(40));
		Door("back", stages, -4, 8);

		Transform donate = menu.donate.transform;
		Door("back", donate, -4, 8);
		// Coins 1, 2 and 3 stand at x 2, 4 and 6, from id * 2.
		menu.coin1 = Coin(donate, 1);
		menu.coin2 = Coin(donate, 2);
		menu.coin3 = Coin(donate, 3);
		menu.dop_doors = Go("bonusDoors", donate, 0, 0, false);
		Door("bonus1", menu.dop_doors.transform, 8, 10);
		// The block is made at the root and then moved under bonus2 by Door.
		GameObject block = Go("block", null, 0, 0);
		block.AddComponent<DisableBlockScr>();
		Door("bonus2", menu.dop_doors.transform, 10, 11, block);
		menu.thanks = Go("thanks", donate, 6, 2, false);
		menu.thanks.AddComponent<Rigidbody2D>();
		menu.thanks.AddComponent<BoxCollider2D>();
		var thankYou = menu.thanks.AddComponent<ThankYouScr>();
		thankYou.aus = menu.thanks.AddComponent<AudioSource>();
		thankYou.stuff = Host.Prefab("stuff");
		thankYou.stuff.AddComponent<Rigidbody2D>();

		// Each method group becomes an Action bound to this MenuScr, which the button runs as its
		// purchase-complete callback.
		menu.b1 = Purchase(tr, "donate1", menu.donate1);
		menu.b2 = Purchase(tr, "donate2", menu.donate2);
		menu.b3 = Purchase(tr, "donate3", menu.donate3);

		// The stars start hidden at the same positions where us1 and us2 start shown.
		menu.star1 = Go("star1", tr, -2, 4, false);
		menu.star2 = Go("star2", tr, 2, 4, false);
		menu.us1 = Go("us1", tr, -2, 4);
		menu.us2 = Go("us2", tr, 2, 4);
		menu.tm_star = Label("stars", tr, -4, 4);
		menu.tm_fin = Label("endings", tr, 4, 4);
		menu.tt2 = Label("stars2", tr, -4, 3);
		menu.tt1 = Label("endings2", tr, 4, 3);
	}

	static GameObject Lock(int level)
	{
		GameObject block = Go("lock", null, 0, 0);
		block.AddComponent<RemoveByLastLevelScr>().id = level;
		return block;
	}

	static GameObject Coin(Transform parent, int id)
	{
		GameObject coin = Go("coin" + id, parent, id * 2, -1.6f);
		Trigger(coin);
		coin.AddComponent<CoinScr>().id = id;
		return coin;
	}

	static IAPButton Purchase(Transform parent, string product, Action complete)
	{
		// The object takes the product id as its name, and the same id goes into the button's
		// productId.
		var button = Go(product, parent).AddComponent<IAPButton>();
		button.productId = product;
		button.onPurchaseComplete = complete;
		return button;
	}

	/// <summary>
	/// Both the button and its img child carry a RectTransform; only the image gets a size, 150 by
	/// 150.
	/// </summary>
	static GameObject UiButton(string name, Transform parent, float x, float y, bool active = true)
	{
		GameObject button = Go(name, parent, x, y, active, typeof(RectTransform));
		Go("img", button.transform, 0, 0, true, typeof(RectTransform)).GetComponent<RectTransform>().sizeDelta = new Vector2(150, 150);
		return button;
	}

	/// <summary>
	/// Positions are UI coordinates, where 960, 540 is the middle of the 1920 by 1080 screen size.
	/// pause_block, help_block, prehelp_block, doit, restart and preLeft start hidden. StoryUIscr
	/// is added last, after every child exists.
	/// </summary>
	static void StoryUI()
	{
		GameObject go = Go("ui", null, 0, 0, true, typeof(RectTransform));
		Transform ui = go.transform;
		GameObject pause = Go("pause_block", ui, 960, 540, false, typeof(RectTransform));
		GameObject block = Go("block", pause.transform, 0, 200, true, typeof(RectTransform));
		SoundSwitch(block.transform, "sound", true);
		SoundSwitch(block.transform, "music", false);
		Go("doit", ui, 1700, 300, false, typeof(RectTransform));
		GameObject help = Go("help_block", ui, 960, 540, false, typeof(RectTransform));
		Go("txt", help.transform, 0, 0, true, typeof(RectTransform)).AddComponent<Text>();
		Go("skip", help.transform, 0, -200, true, typeof(RectTransform));
		Go("prehelp_block", ui, 960, 540, false, typeof(RectTransform));
		UiButton("left", ui, 150, 150);
		UiButton("right", ui, 400, 150);
		UiButton("up", ui, 1770, 150);
		UiButton("pause", ui, 1770, 930);
		UiButton("help", ui, 1550, 930);
		UiButton("restart", ui, 1330, 930, false);
		UiButton("preLeft", ui, 150, 150, false);
		Sound("buttonUI", ui);
		go.AddComponent<StoryUIscr>();
	}

	static void SoundSwitch(Transform parent, string name, bool isSound)
	{
		// The sound switch sits 100 left of centre and the music switch 100 right of it; each gets
		// on and off sprites named after it.
		GameObject go = Go(name, parent, isSound ? -100 : 100, 0, true, typeof(RectTransform));
		go.AddComponent<Image>();
		var button = go.AddComponent<SoundButtonScr>();
		button.isSound = isSound;
		button.On = new Sprite { name = name + " on" };
		button.Off = new Sprite { name = name + " off" };
		button.sClick = go.AddComponent<AudioSource>();
	}

	/// <summary>
	/// This is the shared part of every chapter scene. The story object and its inactive part
	/// children are made before extra runs, so the chapter actions can find story and its parts by
	/// name.
	/// </summary>
	static void Chapter(int[] parts, int[] fromLevel, Action extra)
	{
		Camera(0, 0);
		Hero(0, 0);
		StoryUI();
		SoundBar();
		LevelMusic(fromLevel);
		Go("andBri").AddComponent<AndBri>();
		GameObject go = Go("story");
		var story = go.AddComponent<StoryScr>();
		story.musicBox = MusicBox();
		story.corpse = Go("corpse", null, 0, 0, false);
		foreach (int id in parts) Go("part" + id, go.transform, 0, 0, false);
		extra?.Invoke();
	}

	static void Chapter0()
	{
		var st4 = Go("st4").AddComponent<St4Scr>();
		st4.acsel = Go("acsel", null, -20, 10, false).AddComponent<AcselScr>();
		// st8 to st11 share one array that holds only acsel, so any of those stages shows acsel.
		// Because show hides before it shows, the chosen stage's setting is the one that stays.
		st4.st8 = st4.st9 = st4.st10 = st4.st11 = new[] { st4.acsel.gameObject };
		// The TextMesh is added before LocTextScr, which looks it up with GetComponent.
		st4.lts = Label("text", null, -20, 5).gameObject.AddComponent<LocTextScr>();
		st4.pause2 = Go("pause2", null, -20, 0, false);
	}

	static void Chapter1()
	{
		// Finds the story object that Chapter made. Chapter1's part list already gave it part24 to
		// part34, so part12, part13 and part15 are added here as more inactive children and become
		// StoryScr.parts.
		Transform story = Host.Find("story").transform;
		story.GetComponent<StoryScr>().parts = new[] { 12, 13, 15 }.Select(id => Go("part" + id, story, 0, 0, false)).ToArray();
		Transform part13 = story.Find("part13");
		// The say text, the two hidden walls, the hint with its hidden text and the camera trigger
		// all sit under part13, so they can be active only while that part is.
		var deadEnd = part13.gameObject.AddComponent<Triger14bscr>();
		deadEnd.lt = Label("say", part13, 24, 3).gameObject.AddComponent<LocTextScr>();
		deadEnd.go1 = Go("wall1", part13, 28.91f, -3, false, typeof(PositionMovingScr));
		deadEnd.go2 = Go("wall2", part13, 28.87f, 3, false, typeof(PositionMovingScr));
		Go("hint", part13, 18, -3).AddComponent<EnabAcs>().text = Go("hintText", part13, 18, 0, false);
		Go("screen2", part13, 40, -3).AddComponent<StoryCam>().dir = 2;
		var start = Go("startStory").AddComponent<StartStory>();
		start.arL = Go("arL");
		start.arR = Go("arR");
		start.arR.AddComponent<Rigidbody2D>();
		start.arU = Go("arU");
		// Components passed to Go come through the GameObject constructor, so the Rigidbody2D and
		// HelpDragScr exist before the rope is linked.
		start.arHelp = Go("arHelp", null, 0, 0, true, typeof(Rigidbody2D), typeof(HelpDragScr));
		start.arHelp.GetComponent<HelpDragScr>().lrs = Go("helpRope", null, 10.7f, 0).AddComponent<LikeRopeScr>();
		start.arPause = Go("arPause");
	}

	static void Chapter2()
	{
		// These paths name children that Chapter already made from chapter2's part list, which
		// includes 36 and 39.
		Host.Find("story/part36").AddComponent<part36scr>();
		Host.Find("story/part39").AddComponent<part39scr>();
	}

	static void Room()
	{
		Camera(0, 0);
		// Finds the camera by the name Camera just gave it, so it can carry the glow filter and be
		// handed to EndCkisheScr.
		GameObject cam = Host.Find("camera");
		cam.AddComponent<CameraFilterPack_Glow_Glow>();
		Hero(-10, -4.5f);
		SoundBar();
		var music = Go("levelMusic").AddComponent<setMusicOLevelScr>();
		// Two level entries, both 0, each with its own room clip.
		music.fromLevel = new[] { 0, 0 };
		music.music = new[] { Clip("room music"), Clip("room music 2") };
		Label("text", null, 0, -4).gameObject.AddComponent<TextShowScr>();
		GameObject end = Go("end", null, 14, -4.5f);
		end.AddComponent<Animation>();
		var ending = end.AddComponent<EndCkisheScr>();
		ending.camf = cam;
		ending.sr1 = Go("fade1", end.transform).AddComponent<SpriteRenderer>();
		ending.sr2 = Go("fade2", end.transform).AddComponent<SpriteRenderer>();
		ending.pe = Go("particles", end.transform, 0, 0, false);
	}
}
