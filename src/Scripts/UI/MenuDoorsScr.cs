/*
 * A menu door that shows its button while the player stands inside it. open() plays sound 1 if its
 * block is active, else plays sound 0 and asks MenuScr to open door id.
 */
using UnityEngine;

public class MenuDoorsScr : MonoBehaviour {

	public int id;
	public GameObject button;
	public GameObject block;

	// Use this for initialization
	void Start () {
		
	}
	

	void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.tag == "Player")
		{
			button.SetActive(true);
		}
	}

	void OnTriggerExit2D(Collider2D collision)
	{
		if (collision.tag == "Player")
		{
			button.SetActive(false);
		}
	}

	public void open()
	{
		if (block != null && block.activeSelf)
		{
			MenuScr.instance.playSound(1);
		}
		else
		{
			MenuScr.instance.playSound(0);
			MenuScr.instance.openDoor(id);
		}
	}
}
