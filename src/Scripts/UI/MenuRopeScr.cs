/*
 * A rope the player pulls by falling onto it: switches the language once and sends the rope down
 * at sped. flag blocks repeats until the player leaves.
 */
using UnityEngine;

public class MenuRopeScr : MonoBehaviour {

	private bool flag;
	private Rigidbody2D rb;
	public float sped = 4;

	// Use this for initialization
	void Awake () {
		rb = GetComponent<Rigidbody2D>();
	}
	
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D collision)
	{
	}

	void OnTriggerExit2D(Collider2D collision)
	{
		if (collision.tag == "Player")
		{
			flag = false;
		}
	}


	void OnTriggerStay2D(Collider2D collision)
	{
		if (flag)
		{
			return;
		}
		if (collision.tag == "Player")
		{
			// Only a downward-moving player counts, and the player must carry a Rigidbody2D.
			if (collision.GetComponent<Rigidbody2D>().velocity.y < 0)
			{
				MenuScr.instance.clkLang();
				rb.velocity = Vector2.down * sped;
				flag = true;
			}
		}
	}
}
