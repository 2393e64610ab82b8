/*
 * Moves the camera as the hero climbs. Once the hero is within 10 units below y 32, the camera
 * tracks it in steps. Past y 40 the camera is sent to a fixed spot, and the next frame advances
 * the chapter.
 */
using UnityEngine;

public class State6Scr : MonoBehaviour {
	int state;
	float new_x;
	float new_y;
	float disty = 10f;
	float camup = 40f;
	float yy = 32f;
	// Use this for initialization
	void Awake () {
		
	}

	// Update is called once per frame
	void LateUpdate () {
		if (state == 0 && yy - HeroScr.instance.getY() < disty) {
			state = 1;
		}
		if (state == 1) {
			if (40 - HeroScr.instance.getY() < 0) {
				state = 2;
				CameraFollowScr.instance.moveToPlace (-20, 35, 8);
			} else {
				new_x = -20;
				// At hero y 22 this gives 40-14=26, and at y 32 it gives 40, capped to 34; the
				// camera only moves when it is more than 1.2 away.
				new_y = camup - 14 * (yy - HeroScr.instance.getY ()) / disty;
				if (new_y > 34) {
					new_y = 34;
				}
				if (new_y - CameraFollowScr.instance.transform.position.y > 1.2f) {
					new_y -= 1.2f;
					CameraFollowScr.instance.setPlace (new_x, new_y, 0);
				}
				if (new_y - CameraFollowScr.instance.transform.position.y < -1.2f) {
					new_y += 1.2f;
					CameraFollowScr.instance.setPlace (new_x, new_y, 0);
				}
			}
		}
		if (state == 2) {
			state = 3;
			StoryScr.instance.nextChapter ();
		}
	}
}
