/*
 * Shows the story UI's action button while the player stands in this trigger and hides it on exit;
 * doThis passes the press on to ds with argument 0.
 */
using UnityEngine;

public class DoitMainScr : MonoBehaviour {
	public DoSmthOnScr ds;

	void OnTriggerEnter2D(Collider2D collision) {
		if (collision.tag == "Player") {
			StoryUIscr.instance.showDoit(this);
		}
	}

	void OnTriggerExit2D(Collider2D collision) {
		if (collision.tag == "Player") {
			StoryUIscr.instance.hideDoit();
		}
	}

	public void doThis() {
		ds.doThis(0);
	}
}
