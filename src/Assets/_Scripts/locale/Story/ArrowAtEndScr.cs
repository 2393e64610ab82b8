using UnityEngine;

public class ArrowAtEndScr : MonoBehaviour
{
    // its collider, off in the scene, takes the touches again
    public void unblock()
    {
        GetComponent<Collider2D>().enabled = true;
    }
}
