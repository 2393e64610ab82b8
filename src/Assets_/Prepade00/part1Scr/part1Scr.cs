/*
 * Drives the first part's story from the saved level. Update watches the hero's x and saves the
 * next level when a threshold is crossed: rightward past 10, 30 and 50, then back left past 30, 10
 * and -10. Start replays the scene changes for a level that is already saved. doThis applies a
 * numbered change, where 0 rewrites the sign texts and shows the wall, and 1 to 4 swap the cs and
 * tp object pairs.
 */
using UnityEngine;

public class part1Scr : partScr{
	public LocTextScr lt1, lt2, lt3;
	public GameObject cs1, cs2, tp1, tp2, wall, storyWall;
	public GameObject txt1, txt2;

    void Awake() {
        // Registers as the shared partScr instance in Awake, before any Start runs.
        partScr.instance = this;
	}

	void Start () {
        if (StoryScr.instance.nowLevel > 2) {
            doThis(0);
        }
		// Level 3 ends with both pairs swapped and level 4 only with cs1/tp1, so reloading matches
		// what was live at that level.
		if (StoryScr.instance.nowLevel == 3) {
			doThis (4);
			doThis (2);
		}
        if(StoryScr.instance.nowLevel == 4) {
            doThis(2);
        }
        if(StoryScr.instance.nowLevel >= 6) {
            lt1.getTM().text = ":(";
        }
	}

	void Update () {
		if (StoryScr.instance.nowLevel == 0) {
			if (HeroScr.instance.getPlace ().x > 10) {
				StoryScr.instance.save (1);
			}
		}
		if (StoryScr.instance.nowLevel == 1) {
			if (HeroScr.instance.getPlace ().x > 30) {
				StoryScr.instance.save (2);
			}
		}
		if (StoryScr.instance.nowLevel == 2) {
			if (HeroScr.instance.getPlace ().x > 50) {
				StoryScr.instance.save (3);
				// Crossing x 50 at level 2 applies the same changes Start gives level 3.
				doThis (0);
				doThis (4);
				doThis (2);
			}
		}
		if (StoryScr.instance.nowLevel == 3) {
			if (HeroScr.instance.getPlace ().x < 30) {
				StoryScr.instance.save (4);
			}
		}
		if (StoryScr.instance.nowLevel == 4) {
			if (HeroScr.instance.getPlace ().x < 10) {
				StoryScr.instance.save (5);
			}
		}
		if (StoryScr.instance.nowLevel == 5) {
			if (HeroScr.instance.getPlace ().x < -10) {
				StoryScr.instance.save (6);
				lt1.getTM ().text = ":(";
        }
		}
	}

	public override void doThis(int did = 0) {
		if (did == 0) {
			if(StoryScr.instance.nowLevel != 7001)
				wall.SetActive (true);
			// Only the first character is replaced, so lt3 and lt2 must have non-empty text,
			// because chars[0] on an empty array throws.
			char[] chars = lt3.getTM ().text.ToCharArray ();
			chars [0] = '5';
			lt3.getTM ().text = new string(chars);
			chars = lt2.getTM ().text.ToCharArray ();
			chars [0] = '6';
			lt2.getTM ().text = new string(chars);
			lt1.setText ("text0_17");
			txt1.SetActive (false);
            if(StoryScr.instance.nowLevel < 7) txt2.SetActive (true);
		}
		// Changes 4 and 1 undo each other for cs2/tp2, and 2 and 3 do the same for cs1/tp1.
		if (did == 4) {
			cs2.SetActive (false);
			tp2.SetActive (true);
		}
		if (did == 1) {
			cs2.SetActive (true);
			tp2.SetActive (false);
		}
		if (did == 2) {
			cs1.SetActive (false);
			tp1.SetActive (true);
		}
		if (did == 3) {
			cs1.SetActive (true);
			tp1.SetActive (false);
		}
	}

}
