/*
 * Moves the camera it sits on and reports the edges of its view. Each Update may first rotate the
 * camera through StartStory; in state -1 it then aims at the hero's current position. While a move
 * is running, it steps toward the target by speed world units per second until it arrives.
 * setPlace and shift jump at once and cancel any move.
 */
using UnityEngine;

public class CameraFollowScr : MonoBehaviour
{
    public static CameraFollowScr instance;
    public bool isAcs;

    private Transform tr;
    private Camera cam;
    private Vector3 target;
    private float speed;
    private bool isMoving;
    private int state;

    private void Awake()
    {
        instance = this;
        tr = transform;
        cam = GetComponent<Camera>();
    }

    void Update()
    {
        if (isAcs)
        {
            StartStory.instance.RotateCamera();
        }
        if (state == -1)
        {
            // The target is reset every frame, so the camera keeps chasing the hero instead of
            // stopping at one point.
            moveToPlace(HeroScr.instance.getX(), HeroScr.instance.getY(), speed);
        }
        if (isMoving)
        {
            tr.position = Vector3.MoveTowards(tr.position, target, speed * Time.deltaTime);
            // MoveTowards returns the target itself once it is within one step, so exact equality
            // ends the move.
            if (tr.position == target)
            {
                isMoving = false;
            }
        }
    }

    public void setPlace(float x, float y, float time = 0)
    {
        isMoving = false;
        tr.position = new Vector3(x, y, tr.position.z);
    }

    public void moveToPlace(float x, float y, float spd)
    {
        target = new Vector3(x, y, tr.position.z);
        speed = spd;
        isMoving = true;
    }

    public void shift(float dx, float dy, float time)
    {
        setPlace(tr.position.x + dx, tr.position.y + dy, time);
    }

    // -1: follow the hero at spd, 0: stay where set
    public void setState(int new_state, float spd)
    {
        state = new_state;
        speed = spd;
    }

    public Vector3 getPos()
    {
        return tr.position;
    }

    public void setScale(float size)
    {
        GetComponent<CameraScr>().setSize(size);
    }

    public float getHeightWC()
    {
        return cam.orthographicSize * 2;
    }

    /// <summary>
    /// orthographicSize is half the view height: at y 0 and size 7, the top is 7, the bottom is -7
    /// and getHeightWC returns 14.
    /// </summary>
    public float getTopWC()
    {
        return tr.position.y + cam.orthographicSize;
    }

    public float getBotWC()
    {
        return tr.position.y - cam.orthographicSize;
    }
}
