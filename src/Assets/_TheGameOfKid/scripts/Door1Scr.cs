/*
 * A door opened by calls through DoSmthOnScr. doorId 0 opens on the first doThis call and doorId 1
 * on the third; once open, further calls do nothing. If chlvl is nonzero and MyConst.nowLevel is
 * at or past it, the door is deactivated at Awake.
 */
using UnityEngine;

public class Door1Scr : DoSmthOnScr {

    public int doorId;
    /// <summary>
    /// 0 while closed; a negative value marks the door open, so later doThis calls return early.
    /// </summary>
    int isOpen;
    SpriteRenderer sr;
    Transform srtr;
    Animator anim;
    int clicks;
    public int chlvl;
    

    void Awake() {
        srtr = transform.GetChild(0);
        sr = transform.GetChild(0).GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        if(chlvl != 0)
        if (MyConst.nowLevel >= chlvl) {
            gameObject.SetActive(false);
        }
    }

    void FixedUpdate() {

    }

    public override void doThis(int button_id) {
        if (doorId == 0) {

            if (isOpen < 0) { return; }
            isOpen = -1;
            anim.Play("open");
            if (MyConst.isSound)
                GetComponent<AudioSource>().Play();
        }
        if(doorId == 1) {
            if (isOpen < 0) { return; }
            clicks++;
            // Only the third and later calls open the door; calls 1 and 2 are just counted.
            if (clicks > 2) {
                isOpen = -10;
                anim.Play("open");
                if (MyConst.isSound)
                    GetComponent<AudioSource>().Play();
            }
        }
    }
    public override void undoThis(int button_id) {

    }
}
