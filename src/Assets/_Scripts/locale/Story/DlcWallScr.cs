using UnityEngine;

public class DlcWallScr : MonoBehaviour
{
    private float x;
    // Start is called before the first frame update
    void Start()
    {
        if (MyConst.isDLC)
        {
            // Destroy is deferred, so x is still set this frame.
            Destroy(gameObject);
        }
        x = transform.position.x;
        x = x - 2;
    }

    // Update is called once per frame
    void Update()
    {
        if (!MyConst.disableBlock)
        {
            // Latches disableBlock once the camera x is below the wall x plus 8.
            if (x > CameraFollowScr.instance.getPos().x-10)
            {
                MyConst.disableBlock = true;
            }
        }
    }
}
