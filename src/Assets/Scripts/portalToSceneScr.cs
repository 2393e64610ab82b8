/*
 * Asks before leaving through a portal. A collision sets timeScale to 0 and shows the ausure
 * prompt. clkOn loads scene 6; clkNo only restores time and hides the prompt.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class portalToSceneScr : MonoBehaviour
{
    public GameObject ausure;
    float timer = -1;
    int scn = 6;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(timer < 0 && !ausure.activeSelf)
        {
            Time.timeScale = 0;
            ausure.SetActive(true);
        }
    }

    public void clkOn()
    {
        SoundBarScr.instance.play(10);
        SceneManager.LoadScene(scn);
        Time.timeScale = 1;
        ausure.SetActive(false);
        // Collisions are ignored while timer counts down from 3.
        timer = 3f;
    }

    public void clkNo()
    {
        SoundBarScr.instance.play(10);
        Time.timeScale = 1;
        ausure.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(timer >= 0)
        {
            timer -= Time.deltaTime;
        }
    }
}
