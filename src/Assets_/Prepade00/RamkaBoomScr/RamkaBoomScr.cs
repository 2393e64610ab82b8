/*
 * Breaks a frame apart each time this object is enabled. It first copies position and scale from
 * the left, right, up and bot anchors onto the l, r, u and b groups. Then it moves every child of
 * those groups under this object with a random velocity and spin. Finally the pause, resume,
 * music, sound and menu buttons become dynamic bodies on layer 12, so the pieces fall as loose
 * physics objects.
 */
using UnityEngine;

public class RamkaBoomScr : MonoBehaviour {

    public Transform left, right, up, bot, pause, resume, music, sound, menu;
    public Transform l, r, u, b;
    Transform tr;

    void Awake() {
        tr = transform;
    }

    private void OnEnable()
    {
        l.position = left.position;
        l.localScale = left.localScale;
        r.position = right.position;
        r.localScale = right.localScale;
        u.position = up.position;
        u.localScale = up.localScale;
        b.position = bot.position;
        b.localScale = bot.localScale;
        // Each pass reparents child 0, so childCount drops by one until the group is empty; every
        // child needs a Rigidbody2D. The integer Random.Range excludes its maximum, so x here is
        // -4..3.
        while (l.childCount != 0)
        {
            l.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-4, 4), Random.Range(-2, 4));
            l.GetChild(0).GetComponent<Rigidbody2D>().angularVelocity = Random.Range(-4, 4);
            l.GetChild(0).parent = tr;
        }
        while (r.childCount != 0)
        {
            r.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-4, 4), Random.Range(-2, 4));
            r.GetChild(0).GetComponent<Rigidbody2D>().angularVelocity = Random.Range(-4, 4);
            r.GetChild(0).parent = tr;
        }
        while (u.childCount != 0)
        {
            // The top pieces barely move: the integer ranges give x and spin of -1 or 0, and y of
            // -1..1.
            u.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-1, 1), Random.Range(-1, 2));
            u.GetChild(0).GetComponent<Rigidbody2D>().angularVelocity = Random.Range(-1, 1);
            u.GetChild(0).parent = tr;
        }
        while (b.childCount != 0)
        {
            // Bottom pieces are thrown upward with y 2..5 and spin up to -6..5.
            b.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-3, 3), Random.Range(2, 6));
            b.GetChild(0).GetComponent<Rigidbody2D>().angularVelocity = Random.Range(-6, 6);
            b.GetChild(0).parent = tr;
        }
        doLife(pause, 0, 1, -3 , 3);
        doLife(resume, 0, 1, -3, 3);
        doLife(music, 0, 1, -3, 3);
        doLife(sound, 0, 1, -3, 3);
        doLife(menu, 0, 1, -3, 3);
        pause.GetComponent<ButtonInGameScr>().type = -1;
    }

    /// <summary>
    /// Reparents tras under this object, makes its body dynamic and puts it on layer 12 to join the
    /// falling pieces.
    /// </summary>
    public void doLife(Transform tras, float d1 = 0, float d2 = 1, float x1 = -3, float x2 = 3)
    {
        tras.parent = tr;
        tras.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        tras.gameObject.layer = 12;
    }

    void Update () {
		
	}
}
