/*
 * On Awake, applies the saved language if there is one and makes a music box only when no MusicScr
 * exists yet, so coming back to the start scene does not add a second one. Start then loads scene
 * 1, the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using SmartLocalization;

public class StartScr : MonoBehaviour {

	public GameObject musicBox;

	void Awake () {
		if (PlayerPrefs.GetString("lang", "") != "")
		{
			LanguageManager.Instance.ChangeLanguage(PlayerPrefs.GetString("lang", ""));
		}
		if (MusicScr.instance == null)
		{
			Instantiate(musicBox);
		}
	}

	void Start () {
		SceneManager.LoadScene(1);
	}
}
