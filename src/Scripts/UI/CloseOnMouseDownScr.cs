using UnityEngine;

public class CloseOnMouseDownScr : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Any left click anywhere hides this, not just a click on it.
		if (Input.GetMouseButtonDown(0))
		{
			this.gameObject.SetActive(false);
		}
	}
}
