// SKELETON
using UnityEngine;

public class Camera70changeWidthSc : MonoBehaviour
{
    public void setState(int new_state)
    {
    }
}
