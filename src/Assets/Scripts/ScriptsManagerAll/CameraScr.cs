/*
 * Keeps the camera's orthographic size and the static half width nw in step; at size 7 on a 1920
 * by 1080 screen, nw is 7 × 1.78 ≈ 12.44.
 */
using UnityEngine;

public class CameraScr : MonoBehaviour
{
    // half the view's width in world units
    public static float nw;
    private Camera cam;

    private void Awake()
    {
        cam = GetComponent<Camera>();
        setSize(cam.orthographicSize);
    }

    public void setSize(float size)
    {
        cam.orthographicSize = size;
        nw = size * cam.aspect;
    }
}
