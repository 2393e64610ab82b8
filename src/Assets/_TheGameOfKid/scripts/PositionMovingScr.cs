// SKELETON
using UnityEngine;

public class PositionMovingScr : MonoBehaviour
{
    public void goTo(Vector3 pos, float delay)
    {
    }

    public void setActive(bool act)
    {
    }
}
