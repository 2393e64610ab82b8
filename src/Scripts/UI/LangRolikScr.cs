/*
 * Slides the first child between a lowered rest spot and zero to show the language. States 1 and 2
 * move it down, 3 and 4 move it up, -1 rests low and 5 rests up. checkLang snaps it to the rest
 * spot for the loaded culture, up for "ru", and click reverses the direction.
 */
using UnityEngine;
using SmartLocalization;

public class LangRolikScr : MonoBehaviour {


	private Transform tr;
	private int state;
	public float spd1 = 0.2f, spd2 = 0.1f;
	public bool isSound = true;

	// Use this for initialization
	void Awake () {
		// The object needs at least one child.
		tr = this.transform.GetChild(0);
	}
	
	void OnEnable()
	{
		checkLang();
	}
	
	// Update is called once per frame
	public void Update () {
		if (state == 1)
		{
			// MoveTowards moves a fixed spd1 per frame, so the speed depends on frame rate.
			tr.localPosition = Vector3.MoveTowards(tr.localPosition, Vector3.down*1.7f, spd1);
			if (tr.localPosition == Vector3.down*1.2f)
				state = 2;
		}
		if (state == 2)
		{
			tr.localPosition = Vector3.MoveTowards(tr.localPosition, Vector3.down*1.5f, spd2);
			if (tr.localPosition == Vector3.down*1.5f)
				state = -1;
		}
		if (state == 3)
		{
			// It overshoots to 0.2 above zero, then settles back at the slower spd2.
			tr.localPosition = Vector3.MoveTowards(tr.localPosition, Vector3.up*0.2f, spd1);
			if (tr.localPosition == Vector3.up*0.2f)
				state = 4;
		}
		if (state == 4)
		{
			tr.localPosition = Vector3.MoveTowards(tr.localPosition, Vector3.zero, spd2);
			if (tr.localPosition == Vector3.zero)
				state = 5;
		}
	}

	public void checkLang()
	{
		if (LanguageManager.Instance.CurrentlyLoadedCulture.languageCode == "ru")
		{
			tr.localPosition = Vector3.zero;
			state = 5;
		}
		else
		{
			tr.localPosition = Vector3.down*1.5f;
			state = -1;
		}
	}

	public void click()
	{
		// A rest-low or downward state (-1, 1, 2) starts raising; any other state starts lowering.
		if (state < 3)
		{
			state = 3;
		}
		else
		{
			state = 1;
		}
	}
}
