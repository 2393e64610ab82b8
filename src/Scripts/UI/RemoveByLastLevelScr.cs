/*
 * Hides this object at Awake when moreThan finds id, scaled like levels, at or below the saved
 * maxLevel.
 */
using UnityEngine;

public class RemoveByLastLevelScr : MonoBehaviour {

	public bool moreThan(int ask_lvl)
	{
		float lvl1 = id;
		float lvl2 = ask_lvl;
		if(id < 1000)
			lvl1 *= 1000;
		
		if(ask_lvl < 1000)
			lvl2 *= 1000;
		// id 12 with maxLevel 15 gives 12000 ≤ 15000, so the object is hidden.
		return lvl1 <= lvl2;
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
