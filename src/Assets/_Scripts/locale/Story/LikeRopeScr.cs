// SKELETON
using UnityEngine;

public class LikeRopeScr : MonoBehaviour
{
    public void returnRope()
    {
    }

    public void setSpeed(float spd)
    {
    }

    public void startBlink()
    {
    }
}
