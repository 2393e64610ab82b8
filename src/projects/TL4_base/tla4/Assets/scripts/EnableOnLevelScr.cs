using UnityEngine;

public class EnableOnLevelScr : MonoBehaviour {
	public GameObject[] gos;
	public int lastLevel = -1;
	// Use this for initialization
	void Awake () {
		if (StoryScr.instance.moreThan (lastLevel)) {
			// An empty gos means every direct child is activated instead.
			if (gos.Length == 0) {
				for (int a = 0; a < transform.childCount; a++) {
					transform.GetChild (a).gameObject.SetActive (true);
				}
			} else {
				for (int a = 0; a < gos.Length; a++) {
					gos [a].SetActive (true);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
