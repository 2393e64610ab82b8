/*
 * Door puzzle. While a tagged object is in the trigger, the lock is set to x equal to that
 * object's position plus its box width. When the lock's local x passes 0.8, it turns dynamic and
 * spins, and one second later the animated door replaces this one. Past story stage 40001 the door
 * starts hidden.
 */
using UnityEngine;

public class Door40scr : MonoBehaviour
{
    public GameObject doorlock;
    public GameObject doorAnim;
    bool flag;
    Transform ltr;
    Vector3 vec;

    // Start is called before the first frame update
    void Start()
    {
        ltr = doorlock.transform;
        vec = ltr.position;
        if (StoryScr.instance.moreThan(40001))
        {
            gameObject.SetActive(false);
            // flag also marks the door as done, so Update and the trigger stop acting.
            flag = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (flag)
        {
            return;
        }
        if (ltr.localPosition.x > 0.8f)
        {
            flag = true;
            doorlock.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            doorlock.GetComponent<Rigidbody2D>().angularVelocity = -85;
            Invoke("openDoor", 1f);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (flag)
        {
            return;
        }
        if (collision.tag == "myTag")
        {
            vec.x = collision.gameObject.GetComponent<BoxCollider2D>().size.x + collision.transform.position.x;
            ltr.position = vec;
        }
    }

    public void openDoor()
    {
        doorAnim.SetActive(true);
        gameObject.SetActive(false);
    }

    public void actDoor()
    {
        doorlock.SetActive(false);
    }
}
