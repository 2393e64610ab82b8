/*
 * Lets the player drag a physics body by touch. While it is held, gravity is off and the velocity
 * points toward the first touch. Once mode2 is called, bringing the body near the help button
 * returns the rope, triggers the part script, shows the button and hides this object.
 */
using UnityEngine;

public class HelpDragScr : MonoBehaviour {
	
	Rigidbody2D rb;
	float maxSpeed = 8f;
	float angle;

	Vector3 mp = new Vector3(0,0,0);
	Vector2 speed = new Vector2(0,0);
	Transform tr;
	bool flag;
	public LikeRopeScr lrs;
	bool m2; 

	void Awake () {
		tr = transform;
		rb = GetComponent<Rigidbody2D>  ();
	}
	void Start () {		
	}
	
	void Update () {
		if (m2) {
			if (isNear (tr, StoryUIscr.instance.bHelp.transform.GetChild (0))) {
				lrs.returnRope ();
				partScr.instance.doThis (0);
				StoryUIscr.instance.bHelp.SetActive (true);
				gameObject.SetActive (false);
			}
		}

		if (flag && Input.touches.Length > 0) {
			Touch tt = Input.GetTouch (0);
			mp = Camera.main.ScreenToWorldPoint(tt.position);
			float dist = MyFunc.dist (mp, tr.position);

			// Speed grows with distance up to 3 units: at 1.5 units it is 13*1.5/3 = 6.5, and
			// beyond 3 units it stays 13.
			if (dist > 3) {
				maxSpeed = 13;
			} else {
				maxSpeed = 13 * dist / 3;
			}

			angle=Mathf.Atan2(tr.position.y - mp.y, tr.position.x - mp.x);
			if (Mathf.Abs (tr.position.x - mp.x) > 0.3f) {
				speed.x = -Mathf.Cos (angle) * maxSpeed;
			} else {
				speed.x = 0;
			}
			if (Mathf.Abs (tr.position.y - mp.y) > 0.3f) {
				speed.y = -Mathf.Sin (angle) * maxSpeed;
			} else {
				speed.y = 0;
			}
			rb.velocity = speed;
		}
	}

	public bool isNear(Transform tr1, Transform tr2){
		// tr2 is a UI element, so its screen position is mapped to world space before the distance
		// is measured.
		Vector3 vec = Camera.main.ScreenToWorldPoint (tr2.position);
		vec.z = 0;
		if (MyFunc.dist (vec, tr1.position) < 1f) {
			return true;
		}
		return false;
	}
	void OnMouseDown(){
		flag = true;
		rb.gravityScale = 0;
	}
	void OnMouseUp(){
		flag = false;
		rb.gravityScale = 1;
	}
	public void mu(){
		OnMouseUp ();
	}
	public void mode2(){
		m2 = true;
	}
}
