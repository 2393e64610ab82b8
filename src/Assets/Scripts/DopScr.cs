/*
 * Keeps the last DopScr to wake in a static field and lets callers switch its linked LocTextScr to
 * one of three text keys.
 */
using UnityEngine;

public class DopScr : MonoBehaviour
{
    public static DopScr instance;
    public LocTextScr lts;

    private void Awake()
    {
        instance = this;
    }

    public void set64()
    {
        lts.setText("text1_64");
    }

    public void set66()
    {
        lts.setText("text1_66");
    }

    public void set67()
    {
        lts.setText("text1_67");
    }
}
