// SKELETON
using UnityEngine;

public class part39scr : partScr
{
    public void load39()
    {
    }
}
