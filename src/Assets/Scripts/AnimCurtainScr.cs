/*
 * A curtain that the player knocks down once. Entering its trigger releases it to spin and drift
 * down, stores "curtain" = 1 in PlayerPrefs so that Start deactivates it on later loads, and
 * destroys it after six seconds.
 */
using UnityEngine;

public class AnimCurtainScr : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if(PlayerPrefs.GetInt("curtain", 0) == 1)
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            // Turning off both box colliders and the joint, and clearing the constraints, lets the
            // body move away under the spin and velocity set below.
            GetComponents<BoxCollider2D>()[1].enabled = false;
            GetComponents<BoxCollider2D>()[0].enabled = false;
            GetComponent<TargetJoint2D>().enabled = false;
            GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            GetComponent<Rigidbody2D>().angularVelocity = -10;
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, -1);
            HeroScr.instance.setYSpeed(0);
            Invoke("destr", 6f);
            PlayerPrefs.SetInt("curtain", 1);
            GetComponent<AudioSource>().Play();
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // The sound plays only when the player is above the curtain and falling faster than 1
            // unit per second.
            if (HeroScr.instance.getPlace().y > transform.position.y)
            {
                if (HeroScr.instance.getRb().velocity.y < -1)
                {
                    SoundBarScr.instance.play(19);
                }
            }
        }
    }

    public void destr()
    {
        Destroy(gameObject);
    }
}
