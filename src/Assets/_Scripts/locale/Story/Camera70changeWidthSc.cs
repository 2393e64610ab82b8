using UnityEngine;

public class Camera70changeWidthSc : MonoBehaviour
{
    // the camera's half height to reach, and how much it changes a FixedUpdate step
    public float size = 20;
    public float speed = 0.05f;
    private int state;

    void FixedUpdate()
    {
        if (state == 1)
        {
            CameraFollowScr.instance.setScale(Mathf.MoveTowards(CameraFollowScr.instance.getHeightWC() / 2, size, speed));
        }
    }

    // 1: widen the view
    public void setState(int new_state)
    {
        state = new_state;
    }
}
