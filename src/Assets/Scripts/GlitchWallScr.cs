/*
 * After story stage 32, gw1 appears 2.5 seconds after the camera sits exactly at x = 107 and hides
 * one second after the camera leaves. flag makes sure each change is scheduled only once.
 */
using UnityEngine;

public class GlitchWallScr : MonoBehaviour
{
    Transform tr;
    public GameObject gw1;
    bool flag;

    // Start is called before the first frame update
    void Start()
    {
        tr = CameraFollowScr.instance.transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (StoryScr.instance.moreThan(32))
        {
            if (tr.position.x == 107)
            {
                if (flag)
                {
                    return;
                }
                Invoke("setgw1", 2.5f);
                flag = true;
            }
            else
            {
                if (!flag)
                {
                    return;
                }
                flag = false;
                // If the camera leaves within 2.5 seconds, cancelling here keeps gw1 from
                // appearing.
                CancelInvoke("setgw1");
                Invoke("unsetgw1", 1f);
            }
        }
    }

    public void setgw1()
    {
        gw1.SetActive(true);
    }

    public void unsetgw1()
    {
        gw1.SetActive(false);
    }
}
