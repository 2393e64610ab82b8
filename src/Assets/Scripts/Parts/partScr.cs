/*
 * Base class for puzzle parts, with virtual hooks that subclasses override. The default doThis,
 * lose, sendDouble and sendString only print their own names, and the press and release direction
 * hooks do nothing. StoryScr reaches a part through the static instance.
 */
using UnityEngine;

public class partScr : MonoBehaviour 
{
	public int id;
	public static partScr instance;
	public bool isWin, buttonInterception;

	void Start () 
	{		
	}
	
	void Update () 
	{	
	}

	public virtual void doThis(int did = 0) 
	{
		print ("partScr doThis()");
	}

	public virtual void lose() 
	{
		print ("partScr lose()");
	}

	public virtual void sendDouble(double dbl = 0) 
	{
		print ("partScr sendDouble()");
	}

	public virtual void sendString(string str = "") 
	{
		print ("partScr sendString()");
	}


	public virtual void dL()
	{}
	public virtual void dR()
	{}
	public virtual void dU()
	{}


	public virtual void uL()
	{}
	public virtual void uR()
	{}
	public virtual void uU()
	{}
}
