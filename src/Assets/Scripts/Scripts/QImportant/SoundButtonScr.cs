/*
 * A UI Image button that shows and toggles either the sound flag (isSound) or the music flag. It
 * writes the flag to MyConst and stores 1 or 0 under the PlayerPrefs key "sound" or "music". The
 * field l caches the shown state, so OnEnable swaps the sprite only when the flag disagrees.
 * Turning music off stops MusicScr, and turning it on restarts music according to the active
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButtonScr : MonoBehaviour
{
    public Sprite On;
    public Sprite Off;
    private Image img;
    public bool isSound;
    /// <summary>
    /// Starts at 1, assuming the On sprite is already shown; OnEnable swaps to Off only if the flag
    /// is false.
    /// </summary>
    private int l = 1;
    public AudioSource sClick;


    private void Awake()
    {
        img = GetComponent<Image>();
    }

    private void OnEnable()
    {
        if(isSound)
        {
            if (MyConst.isSound && l != 1)
            {
                img.sprite = On;
                l = 1;
            }
            if (!MyConst.isSound && l != 0)
            {
                img.sprite = Off;
                l = 0;
            }
        }
        else
        {
            if (MyConst.isMusic && l != 1)
            {
                img.sprite = On;
                l = 1;
            }
            if (!MyConst.isMusic && l != 0)
            {
                img.sprite = Off;
                l = 0;
            }
        }
        
    }

    public void click()
    {
        if(l == 1)
        {
            // sClick plays only on the switching-off path.
            sClick.Play();
            l = 0;
            if (isSound)
            {
                MyConst.isSound = false;
                PlayerPrefs.SetInt("sound", 0);
            }
            else
            {
                MyConst.isMusic = false;
                PlayerPrefs.SetInt("music", 0);
                MusicScr.instance.stop();
            }
            img.sprite = Off;
        }
        else
        {
            l = 1;
            img.sprite = On;
            if (isSound)
            {
                MyConst.isSound = true;
                PlayerPrefs.SetInt("sound", 1);
            }
            else
            {
                MyConst.isMusic = true;
                PlayerPrefs.SetInt("music", 1);
                // Build index 1 calls playMenu, 50 calls continuePlay, and any other index calls
                // playGame.
                if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 1)
                {
                    MusicScr.instance.playMenu();
                }
                else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == 50)
                {
                    MusicScr.instance.continuePlay();
                }
                else
                {
                    MusicScr.instance.playGame();
                }
            }
        }
    }
}
