// SKELETON
using UnityEngine;

public class DestroyTimerScr : MonoBehaviour
{
    public void disapper(float time)
    {
    }
}
