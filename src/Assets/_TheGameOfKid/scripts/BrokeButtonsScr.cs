/*
 * A breakable button. The first collision with a Player-tagged object moves the boom object to
 * this button's position and scale, shows it, passes this object's name to St4Scr.brokenOne, stops
 * the hero for types 0 and 1, and hides the button.
 */
using UnityEngine;

public class BrokeButtonsScr : MonoBehaviour {

	public GameObject boom;
	bool flag;
    private void Start() {
        
    }

    private void Update() {
        
    }
    void OnCollisionEnter2D(Collision2D collision) {
        if (collision.gameObject.tag == "Player")
        {
			if (!flag) {
				boom.transform.position = transform.position;
				boom.transform.localScale = transform.localScale;
				boom.SetActive(true);

				FindObjectOfType<St4Scr>().brokenOne(gameObject.name);

				if (GetComponent<ButtonInGameScr>().type == 0) HeroScr.instance.stopLeft();
				if (GetComponent<ButtonInGameScr>().type == 1) HeroScr.instance.stopLeft();

				gameObject.SetActive(false);
			}
			flag = true;		
        }
    }
    /// <summary>
    /// Static, so it is shared by every instance: St4Scr.warning is called only on the first Player
    /// trigger entry among all of them.
    /// </summary>
    static bool f2 = false;
    private void OnTriggerEnter2D(Collider2D collision) {
        if (collision.tag == "Player") {
            if (!f2) FindObjectOfType<St4Scr>().warning();
            f2 = true;
        }
    }
}
