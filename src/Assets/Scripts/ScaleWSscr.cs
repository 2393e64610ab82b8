/*
 * Sets a uniform scale equal to the screenStuff rect width divided by 1920/(2*CameraScr.nw). A
 * width of 960 with nw 5 gives a scale of 5.
 */
using UnityEngine;

public class ScaleWSscr : MonoBehaviour
{
    public GameObject screenStuff;

    private void Awake()
    {
        setScale(transform, screenStuff.transform);
    }

    public void setScale(Transform tr1, Transform tr2)
    {
        float newScale = tr2.GetComponent<RectTransform>().sizeDelta.x / (1920f / (CameraScr.nw * 2f));
        tr1.localScale = new Vector3(newScale, newScale, 1f);
    }
}
