/*
 * Ties an AudioSource's volume to how far tr moves along x each frame. The source is muted while
 * sound is off.
 */
using UnityEngine;

public class CurtainsSoundScr : MonoBehaviour {
    AudioSource aus;
    public bool lastFlag;
	public Transform tr;
	float dx;
	float vol = 0.8f;
	float spd = 0.01f;

    float oldx;
    private void Awake() {
        aus = GetComponent<AudioSource>();
        oldx = tr.position.x;
    }
    void Start () {
		
	}
	
	void Update () {
        if (!MyConst.isSound)
        {
            if (!aus.mute)
            {
                aus.mute = true;
            }
            return;
        }
        if (aus.mute)
        {
            aus.mute = false;
        }
        // With lastFlag set, the sound is cut once the camera passes x 60.
        if (lastFlag) { 
            if (CameraFollowScr.instance.getPos().x > 60) {
                aus.volume = 0;
                return;
            }
        }
        dx = tr.position.x - oldx;
        dx = Mathf.Abs(dx);
        // The target volume is the x change times 0.8, approached by at most 0.01 per frame. For
        // example, moving 0.5 per frame targets 0.4, reached from silence in 40 frames; standing
        // still fades it back to 0.
        aus.volume = Mathf.MoveTowards(aus.volume,dx*vol,spd);
        oldx = tr.position.x;
	}
}
