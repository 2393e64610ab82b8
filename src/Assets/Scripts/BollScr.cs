/*
 * One of several balls steered by the device. FixedUpdate calls updateMove every physics step.
 * That method pushes the ball away from a reference point when the gyroscope spins fast around z,
 * and applies tilt force otherwise. Once onlySpeed sets flag2, FixedUpdate stops taking input and
 * only sets velocity from the last stored offset. disapear starts a fade that ends by putting the
 * ball back at its start. Block flags set from other scripts pause movement and sound.
 */
using UnityEngine;

public class BollScr : MonoBehaviour
{
    Rigidbody2D rb;
    float spd = 20;
    Transform tr;
    AudioSource metalS;
    AudioSource rollS;
    SpriteRenderer sr;
    Color clr;
    Vector3 startPos;
    public bool check;
    /// <summary>
    /// dx and dy form the reference point. updateMove and goWin measure the ball's offset from it.
    /// </summary>
    float dx = 107, dy = 13.5f;
    float epsilon = 0.1f;
    float v;

    Gyroscope gyro;
    Vector3 g_vec, a_vec;
    Vector2 vec;
    bool sf;
    /// <summary>
    /// While block is true, updateMove only mutes the rolling sound. unblock, megaunblock and the
    /// end of the fade clear it.
    /// </summary>
    bool block;
    /// <summary>
    /// A value of 1 means a fade-out is running in FixedUpdate.
    /// </summary>
    int srState;
    float alp= 1;
    /// <summary>
    /// Only onlySpeed sets this, and nothing clears it. It switches FixedUpdate from normal
    /// movement to velocity holding.
    /// </summary>
    bool flag2;

    private void Awake()
    {        
        sr = GetComponent<SpriteRenderer>();
        clr = sr.color;
        tr = transform;
        rb = GetComponent<Rigidbody2D>();
        rollS = GetComponent<AudioSource>();
        rollS.volume = 0;
        metalS = tr.GetChild(0).GetComponent<AudioSource>();
        startPos = tr.position;
        gyro = Input.gyro;
        gyro.enabled = true;
    }

    public void updateMove()
    {
        if (block)
        {
            rollS.volume = 0;
            return;
        }
        a_vec = Input.acceleration;
        g_vec = gyro.rotationRate;
        // Spin branch: the force points away from the reference point and grows with the square of
        // the z rate. Example: at (108, 14) with rate 2, delta is (1, 0.5) and the force is (2,
        // 1).
        if (Mathf.Abs(g_vec.z) > 1)
        {
            vec = a_vec * spd;
            Vector2 delta = tr.position;
            delta.x -= dx;
            delta.y -= dy;
            // Clamping each axis to [-1, 1] caps the force, so a ball far from the point is pushed
            // no harder than one 1 unit away.
            if(delta.x < -1)
            {
                delta.x = -1;
            }
            if(delta.x > 1)
            {
                delta.x = 1;
            }
            if(delta.y < -1)
            {
                delta.y = -1;
            }
            if (delta.y > 1)
            {
                delta.y = 1;
            }
            vec2.x = delta.x * g_vec.z * g_vec.z / 2;
            vec2.y = delta.y * g_vec.z * g_vec.z / 2;
            rb.AddForce(vec2);
            // The clamped offset is copied into the field so that onlySpeed and FixedUpdate can
            // use it later. It changes only while this branch runs.
            this.delta = delta;
        }
        else
        {
            vec = a_vec * spd;
            // When tilt opposes motion faster than epsilon on an axis, that axis's force is
            // quadrupled, so the ball turns around faster than it speeds up.
            if ((rb.velocity.x < -epsilon && vec.x > 0) || (rb.velocity.x > epsilon && vec.x < 0))
            {
                vec.x *= 4;
            }
            if ((rb.velocity.y < -epsilon && vec.y > 0) || (rb.velocity.y > epsilon && vec.y < 0))
            {
                vec.y *= 4;
            }
            rb.AddForce(vec);
        }
        if (MyConst.isSound)
        {
            // A speed of 8 gives a volume of 0.1.
            rollS.volume = dist(rb) / 80;
        }
    }

    public void setVolume(float vlm)
    {
        rollS.volume = vlm;
    }

    /// <summary>
    /// These fields sit between methods. delta holds the last clamped offset from the spin branch.
    /// </summary>
    Vector2 vec2 = Vector2.zero;
    Vector2 delta = Vector2.zero;

    public void FixedUpdate()
    {
        // Each step sets velocity from the stored offset with a threshold of 0.5, and later checks
        // overwrite earlier ones. Example: delta (0.8, -0.7) gives a velocity of (0, -0.5).
        if (flag2)
        {
            if (delta.x < -0.5f)
            {
                rb.velocity = new Vector2(-0.5f, 0);
            }
            if (delta.x > 0.5f)
            {
                rb.velocity = new Vector2(0.5f, 0);
            }
            if (delta.y < -0.5f)
            {
                rb.velocity = new Vector2(0, -0.5f);
            }
            if (delta.y > 0.5f)
            {
                rb.velocity = new Vector2(0, 0.5f);
            }
        }
        else
        {
            updateMove();
            // Alpha drops by 0.1 per physics step. Once it falls below zero, the ball goes back to
            // startPos, becomes opaque, unblocked and at rest, and srState returns to 0.
            if (srState == 1)
            {
                alp -= 0.1f;
                if (alp < 0)
                {
                    alp = 0;
                    srState = 0;
                    tr.position = startPos;
                    alp = 1;
                    block = false;
                    justSpeed(0, 0);
                }
                clr.a = alp;
                sr.color = clr;
            }
        }
    }

    public void OnCollisionEnter2D(Collision2D collision)
    {
        // The metal sound depends on sound being on. Its volume comes from v, the MyFunc.dist
        // value of both velocities; for example, v = 2.3 gives 0.4.
        if(collision.gameObject.tag == "myTag" && MyConst.isSound)
        {
            v = MyFunc.dist(rb.velocity.x, rb.velocity.y, collision.gameObject.GetComponent<Rigidbody2D>().velocity.x, collision.gameObject.GetComponent<Rigidbody2D>().velocity.y);
            if(v > 0.2f)
            {
                metalS.volume = (v - 0.3f) / 5;
                metalS.Play();
            }
            // sf is set only when sound is enabled, and it is cleared when contact with a tagged
            // body ends.
            sf = true;
        }
    }

    public void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "myTag")
        {
            sf = false;
        }
    }

    /// <summary>
    /// On each axis where the ball is more than 1 unit from the reference point, a fixed force of 5
    /// pushes it further away.
    /// </summary>
    public void goWin()
    {
        if(tr.position.x - dx < -1)
        {
            rb.AddForce(Vector2.left * 5);
        }
        if (tr.position.x - dx > 1)
        {
            rb.AddForce(Vector2.right * 5);
        }
        if (tr.position.y - dy < -1)
        {
            rb.AddForce(Vector2.down * 5);
        }
        if (tr.position.y - dy > 1)
        {
            rb.AddForce(Vector2.up * 5);
        }
    }

    /// <summary>
    /// Returns the speed of the given body; the parameter hides the field of the same name.
    /// </summary>
    public float dist(Rigidbody2D rb)
    {
        return Mathf.Sqrt(rb.velocity.x * rb.velocity.x + rb.velocity.y * rb.velocity.y);
    }

    /// <summary>
    /// Mutes rolling and sets block and flag2, which moves FixedUpdate to its velocity-holding
    /// branch for good.
    /// </summary>
    public void onlySpeed()
    {
        rollS.volume = 0;
        block = true;
        flag2 = true;
        if (delta.x < -1)
        {
            rb.velocity = new Vector2(-2, 0);
        }
        if (delta.x > 1)
        {
            rb.velocity = new Vector2(2, 0);
        }
        if (delta.y < -1)
        {
            rb.velocity = new Vector2(0, 2);
        }
        if (delta.y > 1)
        {
            rb.velocity = new Vector2(0, -2);
        }
    }

    public void justSpeed(float sx, float sy)
    {
        rb.velocity = new Vector2(sx, sy);
    }

    public void unblock()
    {
        block = false;
    }

    public void justblock()
    {
        block = true;
        rollS.Stop();
    }

    /// <summary>
    /// A static body is not moved by physics. megaunblock makes it dynamic again.
    /// </summary>
    public void megablock()
    {
        block = true;
        rb.bodyType = RigidbodyType2D.Static;
    }

    public void megaunblock()
    {
        block = false;
        rb.bodyType = RigidbodyType2D.Dynamic;
    }

    public void setPlace(float new_x, float new_y)
    {
        tr.position = new Vector3(new_x, new_y, tr.position.z);
    }

    /// <summary>
    /// Starts the fade that FixedUpdate runs.
    /// </summary>
    public void disapear()
    {
        srState = 1;
    }

}
