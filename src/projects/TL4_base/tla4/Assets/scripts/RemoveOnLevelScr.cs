/*
 * On load, destroys or deactivates the listed objects, or this object if the list is empty, once
 * the story level is past lastLevel.
 */
using UnityEngine;

public class RemoveOnLevelScr : MonoBehaviour {
	public bool toDestroy;
	public GameObject[] gos;
	public int lastLevel = -1;
	// Use this for initialization
	void Awake () {
		// Values above 1000 are divided by 1000 so that both sides compare on the same scale:
		// 33005 becomes 33.005.
		float curLevel = StoryScr.instance.nowLevel;
		if (curLevel > 1000) {
			curLevel /= 1000;
		}
		float lastL = lastLevel;
		if (lastLevel > 1000) {
			lastL = lastLevel / 1000f;
		}
		if (toDestroy) {
			if (curLevel > lastL) {
				if (gos.Length != 0) {
					for (int a = 0; a < gos.Length; a++) {
						Destroy (gos [a]);
					}
				} else {
					Destroy (gameObject);
				}
			}
		} else {
			if (curLevel > lastL) {
				if (gos.Length != 0) {
					for (int a = 0; a < gos.Length; a++) {
						gos [a].SetActive (false);
					}
				} else {
					gameObject.SetActive (false);
				}
			}
		}
	}

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
