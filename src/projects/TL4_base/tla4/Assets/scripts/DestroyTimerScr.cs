/*
 * disapper fades the text's alpha toward 0 at 1/time per second and destroys the object after time
 * seconds; with time 2, alpha drops by 0.5 a second. Before that call, fade is 0 and Update
 * changes nothing.
 */
using UnityEngine;

public class DestroyTimerScr : MonoBehaviour {
	private TextMesh tm;
	private float fade;

	void Awake() {
		tm = GetComponent<TextMesh>();
	}

	void Update() {
		Color clr = tm.color;
		clr.a = Mathf.MoveTowards(clr.a, 0, fade * Time.deltaTime);
		tm.color = clr;
	}

	public void disapper(float time) {
		fade = 1 / time;
		Invoke("destr", time);
	}

	public void destr() {
		Destroy(gameObject);
	}
}
