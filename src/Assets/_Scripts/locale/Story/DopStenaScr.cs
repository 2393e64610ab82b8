/*
 * Extra wall that deactivates itself on wake once all six saved star flags, star1 to star6, are
 * nonzero. doThis and undoThis do nothing.
 */
using UnityEngine;

public class DopStenaScr : DoSmthOnScr
{
    private bool flag=true;

    public override void doThis(int id)
    {
        
    }

    public override void undoThis(int id)
    {
        
    }

    private void Awake()
    {
        // Any single star saved as 0 keeps the wall active.
        for (int i=1;i<7;i++)
        {
            if (PlayerPrefs.GetInt("star"+i, 0)==0)
            {
                flag = false;
            }
        }
        if (flag)
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
