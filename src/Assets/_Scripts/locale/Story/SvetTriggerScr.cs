// SKELETON
using UnityEngine;

public class SvetTriggerScr : MonoBehaviour
{
    public void refresh()
    {
    }
}
