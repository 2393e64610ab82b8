/*
 * Runs a tilt sequence from the device accelerometer. Each frame the x reading is doubled and
 * clamped. mode and way then pick which tilt direction fills a timer, while wrong tilts cause a
 * vibration every so many frames. Mode 1 ends by placing the hero and switching to mode 2. Any
 * other mode needs about 2.3 s of right tilt and then 2.3 s of upward tilt before it returns to
 * mode 0 and calls the stage controller.
 */
using UnityEngine;

public class AcselScr : MonoBehaviour {

	Vector2 vec;
	int mode;
	int way;
	public float maxSpeed = 5f;
	int flagmode;
	float timer;
	int cadr;
	int cadr2;
	int vibcadr = 80;
	// Use this for initialization
	void OnEnable(){
		HeroScr.instance.setType (3);
	}
	void Update () {
		vec = Input.acceleration;
		// Doubling then clamping saturates at half tilt: a raw x of 0.7 becomes 1.4 and is cut to
		// 1.
		vec.x *= 2;
		if (vec.x < -1) {
			vec.x = -1;
		}
		if (vec.x > 1) {
			vec.x = 1;
		}

		if (mode == 0) {
			flagmode = 0;
			vec.x = maxSpeed * vec.x;
			vec.y = maxSpeed * vec.y;
		} 
		else if (mode == 1) {
			vec.x = maxSpeed * vec.x;
			vec.y = maxSpeed * vec.y;
			if (way == 0) {
				if (vec.x > 0 && Mathf.Abs (vec.y) < 0.5f) {
					if (vec.x > 0.2f) {
						timer += Time.deltaTime;
					}
				} else {
					if (vec.y < -0.4f) {
						;
					} else {
						cadr++;
						if (cadr > vibcadr) {
							cadr = 0;
							if (flagmode == 0) {
								flagmode = 1;
								SoundBarScr.instance.play (5);
							}
							Handheld.Vibrate (); 
						}
					}
				}
			}

			// timer is left as it is here, so the next stage starts with at least 0.5 s already
			// counted.
			if (timer >= 0.5f) {
				HeroScr.instance.setPlace (-20, 11);
				HeroScr.instance.setSpeed (0, 0);
				HeroScr.instance.getRb ().gravityScale = 0;

				mode = 2;				
				HeroScr.instance.setType (0);
			}

		} else if (way == 0) {
			if (vec.x > 0 && Mathf.Abs (vec.y) < 0.5f) {
				timer += Time.deltaTime;
			} else {
				cadr++;
				if (cadr > vibcadr) {
					if (flagmode == 1) {
						flagmode = 2;
						SoundBarScr.instance.play (5);
					}
					cadr = 0;
					Handheld.Vibrate (); 
				}
			}
			if (timer > 2.3f) {
				timer = 0;			
				way = 1;
			}
		} else {
			if (vec.y > 0 && Mathf.Abs (vec.x) < 0.5f) {
				timer += Time.deltaTime;
			} else {
				cadr++;
				if (cadr > vibcadr) {
					if (flagmode == 1) {
						flagmode = 2;
						SoundBarScr.instance.play (5);
					}
					cadr = 0;
					Handheld.Vibrate (); 
				}
			}
			if (timer > 2.3f) {
				mode = 0;
				HeroScr.instance.setType (3);
				GameObject.FindObjectOfType<St4Scr> ().stage9 ();
			}
		}
	}

	public void setSpeed(float new_speed){
		if (maxSpeed == new_speed) {
			return;
		}
		HeroScr.instance.setAcsSpeed( new_speed);
		maxSpeed = new_speed;
	}
	public void setMode(int mod){
		mode = mod;
	}
}
