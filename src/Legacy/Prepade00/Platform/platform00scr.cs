/*
 * Keeps this object with the hero. In state 0, Update pins it delay_y below the hero every frame.
 * In state 1, FixedUpdate shows the hook child and moves toward the hero 0.25 units per step; once
 * it reaches the hero's exact position, it hides the hook and returns to state 0.
 */
using UnityEngine;

public class platform00scr : MonoBehaviour {

    float delay_y;
    Transform tr;
    public int state;
    GameObject hook;

    void Awake () {
        tr = transform;
        hook = tr.GetChild(1).gameObject;
	}
	
	void Start () {
		
	}

	void FixedUpdate () {
        if(state == 1) {
            if(!hook.activeSelf) {
                hook.SetActive(true);
            }
            tr.position = Vector3.MoveTowards(tr.position, HeroScr.instance.getPlace(), 0.25f);
            if(tr.position == HeroScr.instance.getPlace()) {
                hook.SetActive(false);
                state = 0;
            }
        }
	}

    void Update() {
        if (state == 0) {
            tr.position = HeroScr.instance.getPlace() + Vector3.down * delay_y;
        }
    }
}
