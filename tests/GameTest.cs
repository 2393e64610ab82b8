using System;
using SmartLocalization;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh engine with the example's scenes, no saved progress, and the game's statics at their
/// launch values; it fails if a script threw.
/// </summary>
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// Scenes are registered once per process, while everything else is reset for each test.
	/// </summary>
	static bool registered;

	protected GameTest()
	{
		if (!registered) Scenes.Register();
		registered = true;
		Host.Reset();
		PlayerPrefs.DeleteAll();
		// These statics outlive a scene, so each test puts them back to their launch values.
		MyConst.isSound = MyConst.isMusic = true;
		MyConst.nowLevel = MyConst.donate_door = 0;
		MyConst.fromGame = MyConst.disableBlock = MyConst.flag70 = MyConst.isDLC = false;
		MyConst.adTime = MyConst.endTime = 0;
		StoryScr.myTimer = 0;
		StoryCam.pos = 0;
		partScr.instance = null;
		Physics2D.gravity = new Vector2(0, -9.81f);
		LanguageManager.Instance.ChangeLanguage("en");
		IAPButton.storePays = false;
		AdNetwork.unityAds = AdNetwork.adColony = AdNetwork.adMob = true;
		AdNetwork.unityAdsResult = UnityEngine.Advertisements.ShowResult.Finished;
	}

	/// <summary>Scene 0, as Unity starts the game, then the menu that it loads.</summary>
	protected static void Launch()
	{
		Host.LoadScene(0);
		// One frame runs scene 0, which loads the menu, and the second lets the menu start.
		Host.Frames(2);
	}

	/// <summary>The game from launch at a saved level: the menu's continue door opens its chapter scene.</summary>
	protected static void Play(int level)
	{
		PlayerPrefs.SetInt("save", level);
		Launch();
		Send("menu", "doThis", 0);
		Host.Frames(2);
	}

	protected static GameObject Find(string path)
	{
		return Host.Find(path);
	}

	protected static void Send(string path, string message, params object[] args)
	{
		// Host.Send returns how many scripts took the message, so a misspelt message fails here
		// instead of doing nothing.
		Assert.True(Host.Send(Find(path), message, args) > 0, path + " takes no " + message);
	}

	protected static Collider2D HeroCollider()
	{
		return Find("hero").GetComponent<Collider2D>();
	}

	public virtual void Dispose()
	{
		// Any error a script logged during the test fails it here.
		Assert.Empty(Host.errors);
	}
}
