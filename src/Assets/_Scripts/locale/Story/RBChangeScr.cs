/*
 * On the first player contact, sets ccw to state 1 and turns this body Dynamic with a -190 degree
 * per second spin. It also stops the hero's rightward movement and blocks its button.
 */
using UnityEngine;

public class RBChangeScr : MonoBehaviour
{
    public Camera70changeWidthSc ccw;
    private bool flag;
    private Rigidbody2D rb;

    private void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // flag makes every later contact do nothing.
        if (flag)
        {
            return;
        }
        if (collision.gameObject.tag=="Player")
        {
            ccw.setState(1);
            flag = true;
            rb.bodyType = RigidbodyType2D.Dynamic;
            HeroScr.instance.stopRight();
            HeroScr.instance.blockButton = true;
            rb.angularVelocity = -190;
        }
    }
}
