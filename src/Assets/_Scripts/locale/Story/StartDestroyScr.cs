/*
 * DoSmthOnScr whose doThis, for any id and only once, starts a collapse. It pulls the rope back,
 * changes the hero, starts the moving platform and a swing sound, and drops every listed body to
 * physics. It also switches music and unblocks the end arrow. undoThis does nothing.
 */
using UnityEngine;

public class StartDestroyScr : DoSmthOnScr
{
    private bool flag;
    public LikeRopeScr lrs;
    public PositionMovingScr pms;
    public Rigidbody2D[] rbs;
    public override void doThis(int id)
    {
        if (flag)
        {
            return;
        }
        flag = true;
        lrs.setSpeed(0.5f);
        lrs.returnRope();
        HeroScr.instance.setType(4);
        HeroScr.instance.goRight();
        HeroScr.instance.stopRight();
        pms.setActive(true);
        SoundBarScr.instance.playSwing(16, 2, 0.5f, 0.8f);
        HeroScr.instance.setSpdVec(new Vector2(0, -0.1f));
        // Every body in rbs becomes Dynamic and falls under gravity.
        for (int i=0;i<rbs.Length;i++)
        {
            rbs[i].bodyType = RigidbodyType2D.Dynamic;
        }
        setMusicOLevelScr.instance.setMusic(0);
        // Needs an ArrowAtEndScr in the scene.
        FindObjectOfType<ArrowAtEndScr>().unblock();
    }

    public override void undoThis(int id)
    {
        
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
