/*
 * Runs one chapter's stages by switching groups of objects: each loadN shows its own array through
 * show, which first hides all six. areyougoback, brokenOne and stage9 save the stage number with
 * StoryScr before loading that stage, and stage9 also puts the story UI in state 2. clkPause2 and
 * clkResume2 freeze and restart game time while showing or hiding pause2.
 */
using UnityEngine;

public class St4Scr : MonoBehaviour {
    // each stage's objects: a stage shows its own and hides the other stages' ones
    public GameObject[] st7, st7001, st8, st9, st10, st11;
    public AcselScr acsel;
    public LocTextScr lts;
    public GameObject pause2;

    public void load7() {
        show(st7);
    }

    public void load7001() {
        show(st7001);
    }

    public void load8() {
        show(st8);
        acsel.setMode(1);
    }

    public void load9() {
        show(st9);
    }

    public void load10() {
        show(st10);
    }

    public void load11() {
        show(st11);
    }

    /// <summary>
    /// Hiding comes before showing, so an object listed under several stages ends active when one
    /// of those stages is chosen.
    /// </summary>
    void show(GameObject[] stage) {
        setActive(st7, false);
        setActive(st7001, false);
        setActive(st8, false);
        setActive(st9, false);
        setActive(st10, false);
        setActive(st11, false);
        setActive(stage, true);
    }

    void setActive(GameObject[] st, bool act) {
        for (int i = 0; i < st.Length; i++) {
            st[i].SetActive(act);
        }
    }

    public void areyougoback() {
        StoryScr.instance.save(7001);
        load7001();
    }

    public void brokenOne(string name) {
        StoryScr.instance.save(8);
        load8();
    }

    public void warning() {
        // The key is shown at once, with no sound.
        lts.setText("pretext0_7001_1");
    }

    public void stage9() {
        StoryScr.instance.save(9);
        StoryUIscr.instance.setUIstate(2);
        load9();
    }

    public void clkPause2() {
        pause2.SetActive(true);
        Time.timeScale = 0;
    }

    public void clkResume2() {
        pause2.SetActive(false);
        // Sets the time scale back to 1, not to whatever value it had before the pause.
        Time.timeScale = 1;
    }
}
