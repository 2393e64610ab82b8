/*
 * An icon with a staged sequence. In stage 33003, holding it for two seconds vibrates the device,
 * plays a sound and starts a wobble, while an early release cancels. If the player touches the
 * wobbling icon, it becomes a solid dynamic body, and a later trigger with an object named "shape"
 * replaces it with debris and a ball. In stages 33001 and 33002, a click saves 33002 and calls
 * ds.doThis.
 */
using UnityEngine;

public class sblIconScr : MonoBehaviour
{
    public DoSmthOnScr ds;
    public bool changeColor;
    public bool changeScale;
    Transform tr;
    SpriteRenderer sr;
    int state;
    float timer = 2f;
    Vector3 oldScale, vec;
    public GameObject drebezgi, boll;
    float rs = 1, dr = 5;
    Vector3 rotateVec = Vector3.zero;

    private void Awake()
    {
        tr = transform;
        sr = GetComponent<SpriteRenderer>();
        oldScale = tr.localScale;
    }

    public void Update()
    {
        if(state == 1)
        {
            if(timer > 0)
            {
                timer -= Time.deltaTime;
            }
            else
            {
                Handheld.Vibrate();
                state = 2;
                SoundBarScr.instance.play(18);
                DopScr.instance.set66();
            }
        }
        if (state == 2)
        {
            // With rs 1 and dr 5, the z angle steps 1 degree per frame up to 5, then back down to
            // -5, and repeats.
            rotateVec.z += rs;
            if (rotateVec.z > dr)
            {
                rotateVec.z = dr;
                rs *= -1;
            }
            if (rotateVec.z < -dr)
            {
                rotateVec.z = -dr;
                rs *= -1;
            }
            tr.localEulerAngles = rotateVec;
        }
    }

    public void OnMouseDown()
    {
        if(StoryScr.instance.nowLevel == 33003 && state == 0)
        {
            state = 1;
            timer = 2;
        }
        if (changeColor)
        {
            sr.color = Color.gray;
        }
        // OnMouseUp restores the scale captured in Awake, so repeated presses do not compound.
        if (changeScale)
        {            
            tr.localScale *= 1.05f;
        }
    }

    public void OnMouseUp()
    {
        if (state == 1)
        {
            // Releasing before the two seconds pass returns to state 0, and the hold has to start
            // over.
            state = 0;
        }
        if (changeColor)
        {
            sr.color = Color.white;
        }
        if (changeScale)
        {            
            tr.localScale = oldScale;
        }
    }

    public void OnMouseUpAsButton()
    {
        if (StoryScr.instance.nowLevel == 33001 || StoryScr.instance.nowLevel == 33002)
        {
            StoryScr.instance.save(33002);
            ds.doThis(0);
            SoundBarScr.instance.play(10);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(state == 2 && collision.gameObject.tag == "Player")
        {
            makeHard();
        }
        if (state == 3 && collision.name == "shape")
        {
            razval();
        }
    }

    public void makeHard()
    {
        StoryScr.instance.save(33004);
        DopScr.instance.set67();
        // Solid and dynamic, it now collides like a physical body. State 3 turns on the break
        // check, and zeroing the angle ends the wobble.
        GetComponent<BoxCollider2D>().isTrigger = false;
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        state = 3;
        tr.localEulerAngles = Vector3.zero;
    }

    public void razval()
    {
        state = 4;
        // Debris and ball appear where the icon was, and then the icon is hidden.
        drebezgi.transform.position = transform.position;
        drebezgi.SetActive(true);
        boll.transform.position = transform.position;
        boll.SetActive(true);
        gameObject.SetActive(false);
    }

}
