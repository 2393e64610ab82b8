/*
 * A PositionMovingScr whose Awake takes its start position as target, so returnRope, which only
 * restarts the move, carries it back there unless target has changed since. startBlink flashes the
 * sprite for 1.5 seconds, toggling every 0.1 seconds, and leaves it shown at the end.
 */
using UnityEngine;

public class LikeRopeScr : PositionMovingScr
{
    private SpriteRenderer sr;
    private float blinkTime;

    private void Awake()
    {
        target = transform.position;
        sr = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        if (blinkTime > 0)
        {
            blinkTime -= Time.deltaTime;
            sr.enabled = blinkTime <= 0 || (int)(blinkTime * 10) % 2 == 0;
        }
    }

    public void returnRope()
    {
        setActive(true);
    }

    public void setSpeed(float spd)
    {
        speed = spd;
    }

    public void startBlink()
    {
        blinkTime = 1.5f;
    }
}
