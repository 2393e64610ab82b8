/*
 * A trigger zone that moves the camera to screen index dir, 20 units per index, when the player
 * enters it. It also places the hero and the help arrow at that screen's edge, saves story
 * progress at some zones and switches listed objects on or off. The static pos holds the current
 * screen index and is shared by every StoryCam, so entering the zone for the screen already shown
 * does nothing.
 */
using UnityEngine;

public class StoryCam : MonoBehaviour {

	public static int pos = 0;
	public GameObject[] toEnab;
	public GameObject[] toDis;

	public int dir = 1;

	// Use this for initialization
	void Awake () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player")
		{
			// Re-entering the zone of the current screen is ignored, including the object toggling
			// below.
			if (pos == dir)
			{
				return;
			}
			if (dir == -1)
			{
				HeroScr.instance.setSpeed(-6, 0, 0.5f);
				HeroScr.instance.setX(-10.8f); //not interested in pos
				StartStory.instance.arHelp.transform.position = new Vector3(-10.7f, -3, StartStory.instance.arHelp.transform.position.z);
				StartStory.instance.arHelp.GetComponent<HelpDragScr>().mu();
			}
			if (dir == 0)
			{
				// A higher pos means the player came from the right, so the hero goes to the right
				// edge (9.2); coming from -1 puts it at -9.2.
				if (pos > dir)
				{
					StartStory.instance.arHelp.transform.position = new Vector3(9.6f, -3, StartStory.instance.arHelp.transform.position.z);
					HeroScr.instance.setX(9.2f); //not interested in pos
					StartStory.instance.arHelp.GetComponent<HelpDragScr>().mu();
				}
				else
				{
					StartStory.instance.arHelp.transform.position = new Vector3(-9.6f, -3, StartStory.instance.arHelp.transform.position.z);
					HeroScr.instance.setX(-9.2f); //not interested in pos
					StartStory.instance.arHelp.GetComponent<HelpDragScr>().mu();
				}
			}
			if (dir == 1)
			{
				StartStory.instance.arHelp.transform.position = new Vector3(10.7f, -3, StartStory.instance.arHelp.transform.position.z);
				StartStory.instance.arHelp.GetComponent<HelpDragScr>().mu();
				HeroScr.instance.setX(11.8f); //not interested in pos
				StoryScr.instance.save(13);
			}
			if (dir == 2)
			{
				// Screen 2 only repositions the hero and saves when it is at or left of x = 40.
				if (HeroScr.instance.getPlace().x <= 40)
				{
					HeroScr.instance.setPlace(31, -3);
					StartStory.instance.arR.transform.position = new Vector3(32, -3, 0);
					CameraFollowScr.instance.isAcs = false;
					StoryScr.instance.save(15);
				}
			}

			// pos is updated before the camera move so the new index is used: dir 2 gives camera x
			// = 40.
			pos = dir;

			if(toEnab.Length != 0)
			{
				for (int i = 0; i < toEnab.Length; i++)
				{
					toEnab[i].SetActive(true);
				}
			}
			CameraFollowScr.instance.setPlace(pos*20, 0, 0);

			if(toDis.Length != 0)
			{
				for (int i = 0; i < toDis.Length; i++)
				{
					toDis[i].SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// pos is static and survives scene reloads, so it is reset to screen 0 here.
	/// </summary>
	public void OnDestroy()
	{
		pos = 0;
	}

}
