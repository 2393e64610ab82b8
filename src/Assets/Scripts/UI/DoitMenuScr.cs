/*
 * A menu button that grows 10% while pressed, returns to its saved scale on exit or release, and
 * on release opens the MenuDoorsScr on its grandparent.
 */
using UnityEngine;

public class DoitMenuScr : MonoBehaviour {

	private Transform tr;	
	private MenuDoorsScr mds;
	private Vector3 vec;

	// Use this for initialization
	void Awake () {
		tr = this.transform;
		vec = tr.localScale;
		// The button must sit two levels below a MenuDoorsScr, or open() has nothing to call.
		mds = tr.parent.parent.GetComponent<MenuDoorsScr>();
	}
	
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown()
	{
		tr.localScale = vec * 1.1f;
	}

	public void OnMouseExit()
	{
		tr.localScale = vec;
	}

	public void OnMouseUpAsButton()
	{
		tr.localScale = vec;
		mds.open();
	}
}
