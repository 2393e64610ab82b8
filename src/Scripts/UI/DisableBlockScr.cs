using UnityEngine;

public class DisableBlockScr : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Read only once, in Awake.
		if (MyConst.disableBlock)
		{
			this.gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
