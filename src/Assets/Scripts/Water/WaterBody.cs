/*
 * A water trigger that keeps a list of bodies inside it. Each physics step it lifts them by depth
 * below the surface, caps their upward speed at 4 and slows their horizontal speed by xRes.
 */
using System.Collections.Generic;
using UnityEngine;

public class WaterBody : MonoBehaviour {

	public float hf = 5.0f;
	private float maxy;
	public float pwr;
	public float bounceDamp;
	List<Rigidbody2D> inwater;
	Vector2 vec;

	public float xRes = 0.05f;


	// Use this for initialization
	void Awake () {
		// The surface is the object's pivot height plus 0.1.
		maxy = this.transform.position.y;
		maxy += 0.1f;
		inwater = new List<Rigidbody2D>();
	}
	
	void FixedUpdate () {

		foreach(Rigidbody2D rb in inwater)
		{
			pwr = maxy - rb.transform.position.y;
			// With hf 5, a body 2.5 below the surface gets 1.5; one more than hf above it gets no
			// lift.
			float forceFactor = 1f + pwr/hf;

			if (forceFactor > 0f)
			{
				float uplift = -Physics.gravity.y * (forceFactor - rb.velocity.y * bounceDamp);
				rb.AddForce(new Vector2(0, uplift));
			}
			if (rb.velocity.y > 4)
				rb.velocity = new Vector2(rb.velocity.x, 4);
			if(Mathf.Abs(rb.velocity.x) > 0)
			{
				// With xRes 0.05, vx 0.08 becomes 0.03, which is within 0.1, so it snaps to 0
				// instead of flipping sign around zero.
				float xSpeed = rb.velocity.x - xRes;
				if (rb.velocity.x < 0)
				{
					xSpeed = rb.velocity.x + xRes;
				}
				if (Mathf.Abs(xSpeed) <= xRes * 2)
					xSpeed = 0;
				rb.velocity = new Vector2(xSpeed, rb.velocity.y);
			}
		}

	}

	void OnTriggerEnter2D (Collider2D collision)
	{
		if(collision.GetComponent<Rigidbody2D>() != null)
		{
			// A List keeps duplicates, so a body entering through two colliders is listed twice
			// and lifted twice until both exit.
			inwater.Add(collision.GetComponent<Rigidbody2D>());
		}
	}

	void OnTriggerExit2D (Collider2D collision)
	{
		if(collision.GetComponent<Rigidbody2D>() != null)
		{
			inwater.Remove(collision.GetComponent<Rigidbody2D>());
		}
	}
}
