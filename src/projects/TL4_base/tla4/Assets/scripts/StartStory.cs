/*
 * Sizes the tutorial arrows to match the on-screen left, right, up and help buttons, and parks the
 * right arrow below the view. It also offers a tilt-based camera rotation for callers.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartStory : MonoBehaviour {
	public static StartStory instance;
	public GameObject arL;
	public GameObject arR;
	public GameObject arU;
	public GameObject arHelp;
	public GameObject arPause;
	Vector3 vec;
	Vector3 camVec;
	float camang;
	void Awake(){
		instance = this;
		camVec = Camera.main.transform.position;
		setScale (arL.transform, StoryUIscr.instance.bLeft.transform.GetChild (0));
		setScale (arR.transform, StoryUIscr.instance.bRight.transform.GetChild (0));
		setScale(arU.transform, StoryUIscr.instance.bUp.transform.GetChild(0));
		setScale(arHelp.transform, StoryUIscr.instance.bHelp.transform.GetChild(0));

		arR.transform.position = new Vector3 (arR.transform.position.x, -CameraFollowScr.instance.getHeightWC () / 2 - 1, arR.transform.position.z);
	}
	// Update is called once per frame
	void Update () {
	}

	public void RotateCamera(){
		vec = Input.acceleration;
		camang = Mathf.Atan2 (vec.x, vec.y);
		camang *= Mathf.Rad2Deg;
		camang += 180;
		// These wrap fixes keep the lerp on the short way round: with the camera at 350 and a
		// target of 10, the target becomes 370, so the camera turns 20 degrees rather than 340.
		if (camang < 90) {
			if (Camera.main.transform.eulerAngles.z > 270) {
				camang += 360;
			}
		}
		if (Camera.main.transform.eulerAngles.z < 90 && camang > 270) {
			camang -= 360;
		}
		camang = Mathf.Lerp (Camera.main.transform.eulerAngles.z, camang, 0.04f);
		Camera.main.transform.eulerAngles = new Vector3 (0, 0, camang);
	}
	public void setScale(Transform tr1, Transform tr2){
		vec = Camera.main.ScreenToWorldPoint (tr2.position);
		vec.z = 0;
		// The scale is the button's width in reference pixels divided by pixels per world unit,
		// where 1920 reference pixels span 2*CameraScr.nw units.
		float newScale = tr2.GetComponent<RectTransform> ().sizeDelta.x / (1920 / (CameraScr.nw * 2));
		tr1.localScale = new Vector3 (newScale, newScale, 1);
	}
}
