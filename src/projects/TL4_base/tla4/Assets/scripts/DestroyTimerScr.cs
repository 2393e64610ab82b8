using UnityEngine;

public class DestroyTimerScr : MonoBehaviour
{
	private TextMesh tm;
	private SpriteRenderer sr;
	private float fade;

	void Awake()
	{
		tm = GetComponent<TextMesh>();
		sr = GetComponent<SpriteRenderer>();
	}

	void Update()
	{
		if (tm != null)
		{
			tm.color = faded(tm.color);
		}
		else
		{
			sr.color = faded(sr.color);
		}
	}

	private Color faded(Color clr)
	{
		clr.a = Mathf.MoveTowards(clr.a, 0, fade * Time.deltaTime);
		return clr;
	}

	public void disapper(float time)
	{
		fade = 1 / time;
		Invoke("destr", time);
	}

	public void destr()
	{
		Destroy(gameObject);
	}
}
