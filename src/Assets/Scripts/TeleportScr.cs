/*
 * When something enters the trigger, moves the player through HeroScr to new_place, and with
 * notOnlyHero also moves any body that has a Rigidbody2D. onlyX is checked before onlyY, so when
 * both are set only x changes. Setting notWorkAfterLevel to a nonzero value turns the teleporter
 * off whenever StoryScr.moreThan returns true for it.
 */
using UnityEngine;

public class TeleportScr : MonoBehaviour {

	public Vector2 new_place;
	public bool onlyX;
	public bool onlyY;
	public int notWorkAfterLevel;
	public bool notOnlyHero;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (notWorkAfterLevel != 0 && StoryScr.instance.moreThan(notWorkAfterLevel))
			return;

		if (other.tag == "Player")
		{
			if (onlyX)
				HeroScr.instance.setX(new_place.x);
			else if (onlyY)
				HeroScr.instance.setY(new_place.y);
			else
				HeroScr.instance.setPlace(new_place.x, new_place.y);
		}

		// A player that carries a Rigidbody2D also matches this branch, so its transform is set
		// directly as well as through HeroScr; z is always kept.
		if (notOnlyHero && other.GetComponent<Rigidbody2D>() != null)
		{
			if (onlyX)
				other.transform.position = new Vector3(new_place.x, other.transform.position.y , other.transform.position.z);
			else if (onlyY)
				other.transform.position = new Vector3(other.transform.position.x, new_place.y , other.transform.position.z);
			else
				other.transform.position = new Vector3(new_place.x, new_place.y, other.transform.position.z);
		}
	}
}
