/*
 * Plays sound id through the shared sound bar when the assigned object cod enters this trigger and
 * sound is enabled.
 */
using UnityEngine;

public class SonTrigScr : MonoBehaviour
{
    public GameObject cod;
    public int id;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject == cod && MyConst.isSound)
        {
            SoundBarScr.instance.play(id);
        }
    }
}
