/*
 * Copies the UI text's string into this object's TextMesh on Awake and again every 5 seconds,
 * because copy reschedules itself with Invoke.
 */
using UnityEngine;
using UnityEngine.UI;

public class CopyTextScr : MonoBehaviour
{
    public Text text;
    private TextMesh tm;

    private void Awake()
    {
        tm = GetComponent<TextMesh>();
        tm.text = text.text;
        Invoke("copy", 5);
    }

    void copy()
    {
        tm.text = text.text;
        Invoke("copy", 5);
    }
}
