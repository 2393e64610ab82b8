/*
 * When a collider tagged "Player" enters this 2D trigger, activates every object in toEnable and
 * then deactivates every object in toDisable. An object listed in both ends up inactive.
 */
using UnityEngine;

public class OnTriggerScr : MonoBehaviour
{
    public GameObject[] toDisable;
    public GameObject[] toEnable;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // These length checks only skip the loops; an empty array would skip them anyway.
            if (toEnable.Length > 0)
            {
                for (int i = 0; i < toEnable.Length; i++)
                {
                    toEnable[i].SetActive(true);
                }
            }
            if (toDisable.Length > 0)
            {
                for (int i = 0; i < toDisable.Length; i++)
                {
                    toDisable[i].SetActive(false);
                }
            }
        }
    }
}
