// SKELETON
using UnityEngine;

public class DoitMainScr : MonoBehaviour
{
    public void doThis()
    {
    }
}
