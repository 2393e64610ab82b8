/*
 * Turns svet on when a collider tagged Player enters this trigger; refresh turns it off again.
 */
using UnityEngine;

public class SvetTriggerScr : MonoBehaviour
{
    public GameObject svet;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            svet.SetActive(true);
        }
    }

    public void refresh()
    {
        svet.SetActive(false);
    }
}
