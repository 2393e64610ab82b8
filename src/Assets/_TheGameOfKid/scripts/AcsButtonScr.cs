/*
 * A pressable button that checks four numberRollScr wheels. Pressing it sinks the button 0.1 units
 * and hides its shadow, and releasing it restores both. If all four wheels report ready, a click
 * plays a sound and activates go1, go2 and go3, then the error object, at 0.1 s steps, ending by
 * putting the AcsAskScr into stage 3 and hiding the code object. Otherwise it flashes its text red
 * for half a second.
 */
using UnityEngine;

public class AcsButtonScr : MonoBehaviour {

	public Transform btn;
	public GameObject shad, error, code;
	public AcsAskScr aas;
	public TextMesh tm;
	/// <summary>
	/// Set on the first successful click, so the reveal sequence runs only once and later clicks
	/// return at once.
	/// </summary>
	bool flag;
    public numberRollScr n1,n2,n3,n4;
    
	Vector3 vec;

    public GameObject go1, go2, go3;

    private void Awake() {
		// Rest position is captured once, and every press offsets from it, so repeated presses
		// never drift.
		vec = btn.position;
	}
	void Start () {
		
	}
	
	void Update () {
		
	}

	private void OnMouseDown() {
		btn.position = vec + Vector3.down * 0.1f;
		shad.SetActive(false);
	}
	private void OnMouseUp() {
		btn.position = vec;
		shad.SetActive(true);
	}
	private void OnMouseUpAsButton() {
		if (flag) {
			return;
		}
        if (n1.ready && n2.ready && n3.ready && n4.ready) {
            flag = true;
            right();
        } else {
			SoundBarScr.instance.play(4);
			makeRed();
		}
	}
	public void makeRed() {
		tm.color = Color.red;
		Invoke("makeWhite",0.5f);
	}
	public void makeWhite() {
		tm.color = Color.white;
	}
	public void right() {
        SoundBarScr.instance.play(3);
        goo1();
        Invoke("goo2", 0.1f);
        Invoke("goo3", 0.2f);
        Invoke("goo4", 0.3f);
    }
    public void goo1() {
        go1.SetActive(true);
    }
    public void goo2() {
        go2.SetActive(true);
    }
    public void goo3() {
        go3.SetActive(true);
    }
    public void goo4() {
        error.SetActive(true);
        aas.stage3();
        code.SetActive(false);
    }
}
