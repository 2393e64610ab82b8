// SKELETON
using UnityEngine;

public class MoveTrScr : MonoBehaviour
{
    public float speed;
    public void setPos(float x, float y)
    {
    }

    public void moveTo(float x, float y, bool local)
    {
    }
}
