/*
 * Click target that shakes another object upward and tips it on each click, then releases it to
 * physics. Each click plays this object's sound if sound is on. This object also follows the
 * target every frame.
 */
using UnityEngine;

public class BlockRightBtn : MonoBehaviour
{
    private int flag;
    public Transform tr;
    private Transform mytr;

    private void Awake()
    {
        mytr = transform;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// The counter persists across clicks. Clicks 1 to 4 only move the target; the fifth click
    /// frees it.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        flag++;
        // On the fifth click the target's Rigidbody2D loses all constraints and can fall freely.
        // Destroy takes effect at the end of the frame, so the rest of this method still runs.
        if (flag>=5)
        {
            tr.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            Destroy(gameObject);
        }
        if (MyConst.isSound)
        {
            GetComponent<AudioSource>().Play();
        }
        if (flag==1)
        {
            // Clicks 1 to 4 each raise the target by 0.07 units and alternate its tilt between 165
            // and 195 degrees. After four clicks it sits 0.28 higher.
            tr.position = new Vector3(tr.position.x, tr.position.y + 0.07f, tr.position.z);
            tr.eulerAngles = new Vector3(0, 0, 165);
        }
        if (flag==2)
        {
            tr.position = new Vector3(tr.position.x, tr.position.y + 0.07f, tr.position.z);
            tr.eulerAngles = new Vector3(0, 0, 195);
        }
        if (flag==3)
        {
            tr.position = new Vector3(tr.position.x, tr.position.y + 0.07f, tr.position.z);
            tr.eulerAngles = new Vector3(0, 0, 165);
        }
        if (flag==4)
        {
            tr.position = new Vector3(tr.position.x, tr.position.y + 0.07f, tr.position.z);
            tr.eulerAngles = new Vector3(0, 0, 195);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Copies the target's x and y but keeps this object's own z, so the click area stays over
        // the target as it moves or falls.
        if (tr.position.x != mytr.position.x || tr.position.y != mytr.position.y)
        {
            mytr.position = new Vector3(tr.position.x, tr.position.y, mytr.position.z);
        }
    }
}
