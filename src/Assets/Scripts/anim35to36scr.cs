/*
 * enab36 stops the hero at (0, 4.8), turns on the main camera at the origin, activates and saves
 * stage 36, then hides this object.
 */
using UnityEngine;

public class anim35to36scr : MonoBehaviour
{
    public GameObject mainCam;

    private void Awake()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void enab36()
    {
        HeroScr.instance.setSpeed(0, 0);
        HeroScr.instance.setPlace(0, 4.8f);
        mainCam.SetActive(true);
        CameraFollowScr.instance.setPlace(0, 0, 0);
        StoryScr.instance.activ(36);
        StoryScr.instance.save(36);
        gameObject.SetActive(false);
    }
}
