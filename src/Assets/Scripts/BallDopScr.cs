/*
 * Pushes a ball by device tilt, gated by hysteresis on its local x. Force turns on once x passes
 * 4.5 and stays on until x drops below 4. Rolling volume follows horizontal speed, and setting
 * block stops all of this.
 */
using UnityEngine;

public class BallDopScr : MonoBehaviour
{
    float spd = 20;
    Transform tr;
    bool flag;
    Rigidbody2D rb;
    public bool block;
    float s;
    Vector3 vec;
    AudioSource aus;
    public float vol = 0.1f;

    private void Awake()
    {
        aus = GetComponent<AudioSource>();
        rb = GetComponent<Rigidbody2D>();        
        tr = transform;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (block)
        {
            return;
        }
        if (MyConst.isSound)
        {
            // With vol 0.1, a horizontal speed of 5 gives a volume of 0.5.
            s = Mathf.Abs(rb.velocity.x) * vol;
            aus.volume = s;
        }
        if (!flag)
        {
            if(tr.localPosition.x > 4.5f)
            {
                flag = true;
            }
        }
        if (flag)
        {
            if(tr.localPosition.x < 4f)
            {
                flag = false;
            }
        }
        if (flag)
        {
            vec = Input.acceleration * spd;
            rb.AddForce(vec);
        }
    }

    public void disableSound()
    {
        aus.Stop();
    }
}
