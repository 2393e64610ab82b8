using UnityEngine;

public class RemoveByLastLevelScr : MonoBehaviour {

	public bool moreThan(int ask_lvl)
	{
		float saver = id;
		float saver2 = ask_lvl;
		if(id < 1000)
			saver *= 1000;
		
		if(ask_lvl < 1000)
			saver2 *= 1000;
		return saver <= saver2;
	}

	public int id;

	// Use this for initialization
	void Awake () {
		if(moreThan(PlayerPrefs.GetInt("maxLevel", 0)))
		{
			gameObject.SetActive(false);
		}
	}
}
