// SKELETON
using UnityEngine;

public class DopScr : MonoBehaviour
{
    public static DopScr instance;
    public void set64()
    {
    }

    public void set66()
    {
    }

    public void set67()
    {
    }
}
