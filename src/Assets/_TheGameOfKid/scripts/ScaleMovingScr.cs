// SKELETON
using UnityEngine;

public class ScaleMovingScr : MonoBehaviour
{
    public float speed;
    public void changeTo(Vector3 scale)
    {
    }
}
