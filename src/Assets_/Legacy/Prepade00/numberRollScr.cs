/*
 * A drum-style digit roller. Dragging vertically turns the child drum about x by 30 degrees per
 * world unit, and each time the angle crosses a quarter-turn boundary number steps by one,
 * wrapping between 0 and 9, while the angle is pulled back 90 degrees. refresh writes the digit
 * and its two neighbours onto the three faces. ready tells whether the angle lies within 25
 * degrees of one of four rest angles.
 */
using UnityEngine;

public class numberRollScr : MonoBehaviour {
    Vector3 vec = Vector3.zero;
    Transform tr;
    TextMesh tm1, tm2, tm3;
    public float speed = 1;
    int state;//0ничего, 1вверху, 2внизу
    Vector3 sp, mp;
    float oldAng, dy;
    float windelay = 25;
    float trueAng;
    public int number;
    public bool ready;
    float aa;
    bool mouseDown;

    void Awake()
    {
        tr = transform.GetChild(0).transform;
        tm1 = tr.GetChild(0).GetComponent<TextMesh>();
        tm2 = tr.GetChild(1).GetComponent<TextMesh>();
        tm3 = tr.GetChild(2).GetComponent<TextMesh>();
        tm1.text = "0";
        tm2.text = "1";
        tm3.text = "9";
    }

    /// <summary>
    /// Remainder of ang by 360; in C# it keeps the sign of ang.
    /// </summary>
    float istin(float ang)
    {
        return ang % 360;
    }

    bool contains(float x1, float x2)
    {
        // Inclusive window of windelay (25) around x2, so contains(aa, 305) is true for 280..330.
        if (x1 >= x2 - windelay && x1 <= x2 + windelay) return true;
        return false;
    }

    // Update is called once per frame
    void Update()
    {
        if (mouseDown)
        {
            mp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            dy = (mp.y - sp.y);
            dy = dy * 30;
            vec.x = oldAng + dy;
            aa = oldAng + dy;
            ready = contains(aa, 305) || contains(aa, 400) || contains(aa, -60) || contains(aa, 40);
            // Dragging past -90, or into 180..270, steps number up and adds 90 to both oldAng and
            // vec, so the drag carries on from the new face without a jump.
            if (aa <= -90 || (aa > 180 && aa < 270))
            {
                oldAng += 90;
                vec.x += 90;
                number++;
                if (number > 9) number = 0;
                refresh();
            }
            // The mirror case: past 450, or into 90..180, steps number down and subtracts 90.
            if (aa > 450 || (aa > 90 && aa < 180))
            {
                oldAng -= 90;
                vec.x -= 90;
                number--;
                if (number < 0) number = 9;
                refresh();
            }
            // Blanks whichever neighbour face is turned away: tm3 when the drum's x angle mod 360
            // is at least 90, otherwise tm2.
            if (istin(tr.eulerAngles.x) >= 90)
            {
                refresh();
                tm3.text = " ";
            }
            else
            {
                refresh();
                tm2.text = " ";
            }

            tr.eulerAngles = vec;
        }
    }

    void OnMouseDown()
    {
        mouseDown = true;
        sp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // The drag is measured from this press point and this starting angle, so each new press
        // continues from where the drum was left.
        oldAng = tr.eulerAngles.x;
    }

    void OnMouseUp()
    {
        mouseDown = false;
    }

    void rollTop()
    {
        state = 1;
        tm3.text = " ";
    }

    void rollBot()
    {
        state = 2;
        tm2.text = " ";
    }

    /// <summary>
    /// Neighbours wrap around, for example 0 shows 1 above and 9 below, and 9 shows 0 and 8.
    /// </summary>
    public void refresh()
    {
        tm1.text = number + "";
        if (number == 0)
        {
            tm2.text = "1";
            tm3.text = "9";
        }
        else if (number == 9)
        {
            tm2.text = "0";
            tm3.text = "8";
        }
        else
        {
            tm2.text = (number + 1) + "";
            tm3.text = (number - 1) + "";
        }
    }
}
