/*
 * Ending sequence. The player's first entry saves fin3, shows the curtain and the fade sprite,
 * switches the UI to state 2 and blocks the hero's button. After 7.5 seconds, flago shows the back
 * and rate objects and starts the fade. When alpha reaches 1, the end object appears. goHome loads
 * build scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class End1Scr : MonoBehaviour
{
    public GameObject end;
    public GameObject shtora;
    public GameObject rateMe;
    public GameObject bbut;

    public SpriteRenderer srs;

    private bool flag;
    private bool flag2;
    public float speed=0.1f;
    private Color clr;
    private float alp;
    // Start is called before the first frame update
    void Start()
    {
        // Keeps the sprite's RGB but starts fully transparent.
        clr = srs.color;
        clr.a = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (flag)
        {
            // Alpha rises per frame, not per second. With speed 0.1 the fade completes in about 10
            // frames.
            alp += speed;
            clr.a = alp;
            // After alpha reaches 1, end is reactivated every frame while alpha keeps growing.
            if (clr.a >= 1)
            {
                end.SetActive(true);
                flag2 = true;
            }
            srs.color = clr;
        }
        if (flag2 && Input.GetMouseButtonDown(0))
        {
        }
    }

    public void goHome()
    {
        SceneManager.LoadScene(0);
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        // Once the fade has started, further trigger entries do nothing.
        if (flag)
        {
            return;
        }
        if (collision.tag == "Player")
        {
            PlayerPrefs.SetInt("fin3", 1);
            Invoke("flago", 7.5f);
            shtora.SetActive(true);
            srs.gameObject.SetActive(true);
            StoryUIscr.instance.setUIstate(2);
            HeroScr.instance.blockButton = true;
        }
    }

    public void flago()
    {
        bbut.SetActive(true);
        rateMe.SetActive(true);
        flag = true;
    }
}
