/*
 * Hides its TextMesh (color clear) while the object's world y is outside the open interval (1.13,
 * 2.6), and shows it in a fixed dark color while inside. check runs on Awake, on OnEnable and
 * every frame. flag records the current visibility, so the color is written only on a change.
 */
using UnityEngine;

public class MyDisaperRangeScr : MonoBehaviour
{
    private Transform tr;
    private TextMesh tm;
    private Vector2 minMaxY = new Vector2(1.13f, 2.6f);
    /// <summary>
    /// Starting true makes the first check hide out-of-range text. In-range text keeps its original
    /// color until it first leaves the range.
    /// </summary>
    private bool flag = true;
    private Color clr = new Color(0.00f, 0.00f, 0.05490196f, 1.00f);

    private void Awake()
    {
        tr = transform;
        tm = GetComponent<TextMesh>();
        check();
    }

    private void OnEnable()
    {
        check();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void check()
    {
        if(!flag)
        {
            if (tr.position.y > minMaxY.x)
            {
                if (tr.position.y < minMaxY.y)
                {
                    flag = true;
                    GetComponent<TextMesh>().color = clr;
                }
            }
        }
        else
        {
            if (tr.position.y > minMaxY.x)
            {
                // Exactly 1.13 or 2.6 counts as outside.
                if (tr.position.y < minMaxY.y)
                    return;
            }
            flag = false;
            GetComponent<TextMesh>().color = Color.clear;
        }
    }

    // Update is called once per frame
    void Update()
    {
        check();
    }
}
