/*
 * A piano key that plays a sound and spawns a floating note label when clicked or touched by the
 * player. On level 33005 it also passes its note to p33. Start lowers the key to y -1.5 when
 * moreThan(33005) holds.
 */
using UnityEngine;

public class pianoScr : MonoBehaviour {
	public string note;
	public GameObject letter;
	public part33scr p33;
	AudioSource aus;
	int state;
	Vector3 vec;
	Vector3 end;
	float delta = 0.3f;
	// Use this for initialization
	void Awake () {
		aus = GetComponent<AudioSource> ();
		end = transform.localPosition;
		end.y = -1.5f;
	}
	void Start () {
		if (StoryScr.instance.moreThan (33005)) {
			goDown ();
		}
	}
	void OnMouseDown(){
		act();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (state == 1) {			
			// Moves 0.1 units per physics step, so from y 0 the key reaches -1.5 in 15 steps; the
			// equality check works because MoveTowards lands exactly on the target.
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, end, 0.1f);

			if (transform.localPosition == end) {
				state = 0;
			}
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Player") {
			act();
		}
	}
	void act(){
		if (MyConst.isSound) {
			aus.Play ();
		}
		GameObject newlet = GameObject.Instantiate (letter, transform);
		newlet.GetComponent<TextMesh> ().text = note;
		newlet.GetComponent<Renderer> ().sortingOrder = 10;
		newlet.GetComponent<TextMesh>().color = GetComponent<SpriteRenderer>().color;
		Vector3 vv = transform.position;
		vv.y += 0.5f;
		newlet.GetComponent<DestroyTimerScr>().disapper (0.2f);
		newlet.GetComponent<MoveTrScr> ().setPos (vv.x, vv.y);
		newlet.GetComponent<MoveTrScr> ().speed = 0.02f;
		newlet.GetComponent<MoveTrScr> ().moveTo (-1, 5, true);

		if (StoryScr.instance.nowLevel == 33005) {
			p33.piano (note);
		}
	}


	public void goDown(){
		state = 1;
	}
}
