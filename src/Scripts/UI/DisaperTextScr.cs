/*
 * After delay seconds, fades the Text and Image alpha in a straight line from their starting alpha
 * to zero over disapearTime. It then deactivates the object and resets the timer, so the cycle
 * restarts when it is enabled again. A disapearTime of 0 hides it right after the delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisaperTextScr : MonoBehaviour {

	private bool flag;
	private float time;
	public float delay = 1;
	public float disapearTime = 1;
	public Text txt;
	public Image img;
	private Color tc;
	private Color ic;
	private float ta = 1, ia = 1;
	private float tshelf, ishelf;

	// Use this for initialization
	void Start () {
		if(txt != null)
		{
			tc = txt.color;
			ta = tc.a;
			tshelf = ta;
		}
		if(img != null)
		{
			ic = img.color;
			ia = ic.a;
			ishelf = ia;
		}
	}
	
	// Update is called once per frame
	void Update () {
		print(time);
		time += Time.deltaTime;
		// A delay of 0 or less skips the wait.
		if (delay > 0 && time < delay)
		{
			return;
		}
		if (disapearTime == 0)
		{
			refresh();
		}
		else
		{
			if (time > disapearTime + delay)
			{
				refresh();
			}

			if(txt != null)
			{
				// With delay 1, disapearTime 1 and time 1.5, alpha is half of its starting value.
				tc.a = ta * (1 - (time - delay)/disapearTime);
				txt.color = tc;
			}

			if(img != null)
			{
				ic.a = ia * (1 - (time - delay)/disapearTime);
				img.color = ic;
			}
		}
	}

	private void refresh()
	{
		time = 0;
		this.gameObject.SetActive(false);
	}

	void OnDisable()
	{
		
	}

	void OnEnable()
	{
		
	}
}
