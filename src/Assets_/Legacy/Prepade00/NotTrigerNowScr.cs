/*
 * Makes this collider solid instead of a trigger in two cases: at Awake when the saved level is
 * above lastLevel and below 1000, or once the hero climbs above y 16.
 */
using UnityEngine;

public class NotTrigerNowScr : MonoBehaviour {

    public int lastLevel = -1;
	bool flag;

    private void Awake()
    {
        if(StoryScr.instance.nowLevel > lastLevel && StoryScr.instance.nowLevel < 1000)
        {
            GetComponent<Collider2D>().isTrigger = false;
        }
    }
    // Update is called once per frame
    void Update () {
		if (flag) return;
		if (HeroScr.instance.getY () > 16) {
			flag = true;
			GetComponent<Collider2D> ().isTrigger = false;
		}
	}
}
