/*
 * Drives the closing sequence of this stage: holding the mouse button moves the hero right, and
 * releasing it stops him. Once the hero is low and past a point, an object is shown and two
 * sprites fade in as he advances. Further on, a one-time camera zoom is set and a delayed
 * animation starts.
 */
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.SceneManagement;

public class EndCkisheScr : MonoBehaviour 
{
	private float alp;
	public GameObject camf;
	public SpriteRenderer sr1, sr2;
	private bool flaga =false;
	public GameObject pe;
	private bool flag = false;
	private float speed = 5;
	private Color clr = new Color (1,1,1,0);


	void Start () 
	{
		
	}

	void Update () 
	{

		if (Input.GetMouseButtonDown (0)) 
		{
			flag = true;
			// Holding the button sets a constant rightward speed of 5; releasing it on the next
			// branch sets the speed back to 0.
			HeroScr.instance.setXSpeed (speed, true);
		}
		if (Input.GetMouseButtonUp (0)) 
		{			
			flag = false;
			HeroScr.instance.setXSpeed (0, true);
		}


		if (HeroScr.instance.getX () > 1 && HeroScr.instance.getY () < -4) 
		{
			if (!pe.activeSelf)
				pe.SetActive (true);
			if (HeroScr.instance.getX () > 4) 
			{
				// Fade factor worked through: at x = 9, alp = (14 - 9) / 10 = 0.5, so the sprites
				// get alpha 0.5; at x = 14, alp reaches 0 and the alpha reaches 1.
				alp = (14 - HeroScr.instance.getX ()) / 10;
				clr.a = 1 - alp;
				sr1.color = clr;
				sr2.color = clr;
				// alp drops below zero only once x passes 14; flaga keeps the zoom and the Invoke
				// from repeating on later frames.
				if (alp < 0 && !flaga) 
				{
					Invoke ("startAnim", 1);
					Camera.main.GetComponent<CameraScr> ().setSize (10);
					flaga = true;
				}
			}
		}
		if (flag) 
		{
		}

	}

	public void loadLevel()
	{
		MyConst.nowLevel = 32;
		SceneManager.LoadScene (3);
	}


	void startAnim()
	{
		// The glow filter on the assigned camera object is switched off before the animation on
		// this object starts.
		camf.GetComponent<CameraFilterPack_Glow_Glow> ().enabled = false;
		GetComponent<Animation> ().Play ();
	}

	public void changeMusic()
	{
		setMusicOLevelScr.instance.setMusic (1);
	}

}
