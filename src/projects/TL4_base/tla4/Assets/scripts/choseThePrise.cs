using UnityEngine;

public class choseThePrise : MonoBehaviour {
	bool flag;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void OnMouseDown(){
		// Only the first click changes the text.
		if (flag) {
			return;
		}
		flag = true;
		GetComponent<LocTextScr> ().setText ("text3_10");
		GetComponent<LocTextScr> ().setText ("text3_11", 3);
		GetComponent<LocTextScr> ().setText ("text3_08", 6);
	}
}
