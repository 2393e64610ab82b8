/*
 * Pushes this Rigidbody2D up each physics step while it is less than fh above waterLevel, damped
 * by its vertical speed times bd.
 */
using UnityEngine;

public class WaterB : MonoBehaviour {

	public float fh;
	public float bd;
	public float waterLevel;

	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
		// 1 at waterLevel and 0 at waterLevel + fh: with fh 2, one unit above waterLevel gives
		// 0.5.
		float forceFactor = 1f - ((transform.position.y - waterLevel) / fh);

		if (forceFactor > 0f)
		{
			Vector3 uplift = (-Physics.gravity * (forceFactor - GetComponent<Rigidbody2D>().velocity.y * bd));
			GetComponent<Rigidbody2D>().AddForce(new Vector2(0, uplift.y));
		}
	}
}
