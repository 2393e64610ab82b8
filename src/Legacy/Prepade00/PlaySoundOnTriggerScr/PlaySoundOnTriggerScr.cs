/*
 * Plays sound id through SoundBarScr when the player, or an object tagged andTag, touches this
 * object; onCollision picks whether trigger contacts or solid collisions count.
 */
using UnityEngine;

public class PlaySoundOnTriggerScr : MonoBehaviour {

	public int id;
    public float minSpeed;

    public bool onCollision = false;
    public string andTag = string.Empty;

	void Start () {
		
	}

	void OnTriggerEnter2D(Collider2D collision){
        if (onCollision) return;
        if(collision.tag == "Player") {
            // A non-zero minSpeed makes the player count only when falling fast enough, for
            // example minSpeed 5 needs a y velocity of -5 or lower.
            if(minSpeed != 0)
                if(HeroScr.instance.getRb().velocity.y > -minSpeed) return;
			SoundBarScr.instance.play(id);
		}
        if (andTag != string.Empty && collision.tag == andTag)
        {
            SoundBarScr.instance.play(id);
        }
    }

    void OnCollisionEnter2D(Collision2D collision) {
        if (!onCollision) return;
        if (collision.gameObject.tag == "Player") {
            SoundBarScr.instance.play(id);
        }
        if (andTag != string.Empty && collision.gameObject.tag == andTag) {
            SoundBarScr.instance.play(id);
        }
    }

    void Update () {
		
	}
}
