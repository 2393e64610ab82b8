/*
 * Chooses and starts the music clip for the current level from a threshold table, applies this
 * object's pitch to the shared music player and resets the pitch when destroyed.
 */
using UnityEngine;

public class setMusicOLevelScr : MonoBehaviour 
{
	public static setMusicOLevelScr instance;
	public int[] fromLevel;
	public AudioClip[] music;
	public float pitch = 1;

	void Awake ()  
	{
		instance = this;
	}


	void Start () 
	{
		int lvl = MyConst.nowLevel;
		int myId = 0;
		if (lvl < 1000)
			lvl *= 1000;
		// Keeps the last index whose threshold is reached. Example: fromLevel {0, 12, 35} with
		// level 33001 gives 0 and 12000, both at most 33001, so clip 1 plays.
		for (int i = 0; i < fromLevel.Length; i++) 
		{
			int lo = fromLevel [i];
			if (lo < 1000)
				lo *= 1000;
			if (lo <= lvl)
				myId = i;
		}
		// An empty slot clears the player instead of keeping the previous scene's clip.
		if (music[myId] == null)
			MusicScr.instance.clean();
		else
			MusicScr.instance.setMusic (music[myId]);
		if (MyConst.isMusic)
			MusicScr.instance.continuePlay ();

		MusicScr.instance.setPitch (pitch);
	}

	public void setMusic(int id)
	{
		// Switches tracks directly by index, with no threshold check.
		MusicScr.instance.setMusic (music[id]);
		if (MyConst.isMusic)
			MusicScr.instance.continuePlay ();
	}

	public void OnDestroy()
	{
		MusicScr.instance.setPitch (1f);
	}
}
