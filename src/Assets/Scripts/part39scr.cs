/*
 * Registers itself as partScr.instance on Awake. load39 hides toDis and then shows toEnab, so an
 * object in both lists ends active.
 */
using UnityEngine;

public class part39scr : partScr
{
    public GameObject[] toDis;
    public GameObject[] toEnab;

    private void Awake()
    {
        partScr.instance = this;
    }

    public void load39()
    {
        for (int i = 0; i < toDis.Length; i++)
        {
            toDis[i].SetActive(false);
        }
        for (int i = 0; i < toEnab.Length; i++)
        {
            toEnab[i].SetActive(true);
        }
    }
}
