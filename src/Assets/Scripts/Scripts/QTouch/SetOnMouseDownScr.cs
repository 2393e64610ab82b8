/*
 * On click, mode 0 activates stuff, 1 deactivates it, and 2 deactivates then reactivates it, so
 * its OnEnable runs again. flag blocks repeat clicks: unflag clears it after cd seconds, and with
 * cd 0 only the first click ever acts.
 */
using UnityEngine;

public class SetOnMouseDownScr : MonoBehaviour
{
    public int mode;
    public GameObject stuff;
    private bool flag;
    public float cd;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnMouseDown()
    {
        if(flag)
        {
            return;
        }
        flag = true;
        if (cd != 0)
        {
            Invoke("unflag", cd);
        }
        if (mode == 0)
        {
            stuff.SetActive(true);
        }
        if (mode == 1)
        {
            stuff.SetActive(false);
        }
        if (mode == 2)
        {
            stuff.SetActive(false);
            stuff.SetActive(true);
        }
    }

    public void unflag()
    {
        flag = false;
    }
}
