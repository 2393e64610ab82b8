/*
 * Pulses this object's y scale in FixedUpdate: it grows by 0.004 per step up to 0.8, then shrinks
 * by the same amount down to 0.3, and repeats. x and z keep their values from Awake, and one full
 * sweep takes 0.5 / 0.004 = 125 steps.
 */
using UnityEngine;

public class ScaleMoveScr : MonoBehaviour {

    Vector3 vec;
    Vector3 scl;
    Transform tr;
    bool flag;
    float spd;
    float timer;
    float minY = 0.3f, maxY = 0.8f;

    public Transform targer;

    void Awake() {
        tr = transform;
        vec = transform.localScale;
        scl = vec;
        spd = 0.004f;
    }

	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
        if(!flag) {
            vec.y += spd;
            if(vec.y > maxY) {
                flag = true;
                vec.y = maxY;
            }
            tr.localScale = vec;
        } else {
            vec.y -= spd;
            if (vec.y < minY ) {
                flag = false;
                vec.y = minY;
            }
            tr.localScale = vec;
        }
	}
}
