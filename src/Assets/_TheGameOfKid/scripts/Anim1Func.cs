/*
 * Toggles scene objects on request: setOnCode shows the code and acs objects, and hide1 hides two
 * objects and shows acs.
 */
using UnityEngine;

public class Anim1Func : MonoBehaviour {

    public GameObject code;
    public GameObject acs;
    public GameObject hideStuff, hideAcs;
    void Start () {
		
	}
	
	void Update () {
		
	}

    public void setOnCode() {
        code.SetActive(true);
        acs.SetActive(true);
    }
    public void hide1() {
        hideAcs.SetActive(false);
        hideStuff.SetActive(false);
        acs.SetActive(true);
    }
}
