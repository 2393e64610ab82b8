/*
 * Blinks a background and two text groups against each other. Every timerToChange seconds, the
 * background sprites and the text sprites swap between black and a light grey. changeText hides
 * the first text group and shows the second. Renderers are collected once in Awake, so children
 * added later are never recolored.
 */
using UnityEngine;

public class ChangeSRColor03Scr : MonoBehaviour
{
    /// <summary>
    /// Light grey that alternates with black.
    /// </summary>
    private Color wht = new Color(0.925f, 0.925f, 0.925f);
    public GameObject bg;
    public GameObject txt1;
    public GameObject txt2;

    private SpriteRenderer[] sr1;
    private SpriteRenderer[] sr2;
    private SpriteRenderer[] sr3;

    public float timerToChange = 0.8f;

    private float timer;
    private bool flag;

    private void Awake()
    {
        // The first swap happens after one full interval, 0.8 s by default.
        timer = timerToChange;
        sr1 = bg.GetComponentsInChildren<SpriteRenderer>();
        sr2 = txt1.GetComponentsInChildren<SpriteRenderer>();
        sr3 = txt2.GetComponentsInChildren<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        if (timer < 0)
        {
            timer = timerToChange;
            // On the first tick (flag false) the background goes black and the texts go light. The
            // next tick inverts this, and so on.
            if (!flag)
            {
                foreach( SpriteRenderer sr in sr1)
                {
                    sr.color = Color.black;
                }
                foreach (SpriteRenderer sr in sr2)
                {
                    sr.color = wht;
                }
                foreach (SpriteRenderer sr in sr3)
                {
                    sr.color = wht;
                }
            } else
            {
                foreach (SpriteRenderer sr in sr1)
                {
                    sr.color = wht;
                }
                foreach (SpriteRenderer sr in sr2)
                {
                    sr.color = Color.black;
                }
                foreach (SpriteRenderer sr in sr3)
                {
                    sr.color = Color.black;
                }
            }
            flag = !flag;
        }
    }

    /// <summary>
    /// txt2 is recolored on every tick even while it is inactive, so it shows up already in phase
    /// with the blink.
    /// </summary>
    public void changeText()
    {
        txt1.SetActive(false);
        txt2.SetActive(true);
    }
}
