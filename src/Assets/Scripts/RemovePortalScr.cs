using UnityEngine;

public class RemovePortalScr : DoSmthOnScr
{
    public GameObject go;
    public GameObject cam;
    public GameObject cam2;
    public BallDopScr ball;

    /// <summary>
    /// Hides go, shows both cameras, silences the ball and saves story 33005. undoThis does
    /// nothing.
    /// </summary>
    public override void doThis(int id)
    {
        SoundBarScr.instance.play(15);
        go.SetActive(false);
        cam.SetActive(true);
        cam2.SetActive(true);
        ball.block = true;
        ball.disableSound();
        StoryScr.instance.save(33005);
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
