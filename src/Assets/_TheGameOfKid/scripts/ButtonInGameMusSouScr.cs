/*
 * A toggle button for either sound or music, chosen by isSound. l caches the state the sprite
 * shows, 1 for on and 0 for off. OnEnable syncs the sprite to the MyConst flag. A click flips the
 * flag, stores it in PlayerPrefs under "sound" or "music", swaps the sprite, and for music stops
 * or restarts the track.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonInGameMusSouScr : MonoBehaviour {

    public Sprite On, Off;
    public bool isSound;

    SpriteRenderer img;
    public AudioSource sClick;
    /// <summary>
    /// Starts at 1, so if the setting is on at first enable, the sprite assigned in the scene is
    /// kept unchanged.
    /// </summary>
    int l = 1;
    void Awake() {
        img = GetComponent<SpriteRenderer>();
    }

    void OnEnable() {
        if (isSound) {
            if (MyConst.isSound && l != 1) {
                img.sprite = On;
                l = 1;
            }
            if (!MyConst.isSound && l != 0) {
                img.sprite = Off;
                l = 0;
            }
        } else {
            if (MyConst.isMusic && l != 1) {
                img.sprite = On;
                l = 1;
            }
            if (!MyConst.isMusic && l != 0) {
                img.sprite = Off;
                l = 0;
            }
        }
    }
    void OnMouseUpAsButton() {
        // The click sound is played only on the turn-off path, while the setting is still on.
        if (l == 1) {
            sClick.Play();
            l = 0;
            if (isSound) {
                MyConst.isSound = false;
                PlayerPrefs.SetInt("sound", 0);
            } else {
                MyConst.isMusic = false;
                PlayerPrefs.SetInt("music", 0);
                MusicScr.instance.stop();
            }
            img.sprite = Off;

        } else {
            l = 1;
            img.sprite = On;
            if (isSound) {
                MyConst.isSound = true;
                PlayerPrefs.SetInt("sound", 1);
            } else {
                MyConst.isMusic = true;
                PlayerPrefs.SetInt("music", 1);
                // Build index 1 picks the menu track; any other scene gets the game track.
                if (SceneManager.GetActiveScene().buildIndex == 1) MusicScr.instance.playMenu();
                else MusicScr.instance.playGame();
            }
        }
    }
}
