// SKELETON
using UnityEngine;

public class ArrowAtEndScr : MonoBehaviour
{
    public void unblock()
    {
    }
}
