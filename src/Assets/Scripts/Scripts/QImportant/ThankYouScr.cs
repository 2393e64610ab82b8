/*
 * Each click plays aus when sound is on and gives the Rigidbody2D a random velocity, with each
 * component in [-power, power]. It also spawns a copy of stuff at this position at most once per
 * cd seconds. timer falls every frame, and a click resets it to cd only once it has gone negative.
 */
using UnityEngine;

public class ThankYouScr : MonoBehaviour
{
    public GameObject stuff;
    public AudioSource aus;
    private Rigidbody2D rb;
    public float cd = 4;
    public float power;
    private float timer;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
    }

    public void OnMouseDown()
    {
        if (MyConst.isSound)
        {
            aus.Play();
        }

        rb.velocity = new Vector2((Random.value * 2 - 1) * power, (Random.value * 2 - 1) * power);

        if (timer < 0)
        {
            timer = cd;
        }
        else
        {
            return;
        }
        Instantiate(stuff, transform.position, Quaternion.identity);
    }
}
