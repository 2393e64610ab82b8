// SKELETON
using UnityEngine;

public class RotationMovingScr : MonoBehaviour
{
    public void stagger(float time, float angle, float count)
    {
    }
}
