/*
 * Gives a sprite pressed-button feedback: while held it can turn gray and grow by 1.1. On release
 * the color goes back to white and the scale to the one saved in Awake. A release over the same
 * collider calls ds.doThis(0).
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LikeButtonScr : MonoBehaviour
{
    public DoSmthOnScr ds;
    public bool changeColor;
    public bool changeScale;
    private Transform tr;
    private SpriteRenderer sr;
    private Vector3 oldScale;
    private Vector3 vec;


    private void Awake()
    {
        tr = transform;
        sr = GetComponent<SpriteRenderer>();
        oldScale = tr.localScale;
    }

    public void OnMouseDown()
    {
        if(changeColor)
        {
            sr.color = Color.gray;
        }
        if(changeScale)
        {
            // This multiplies the current scale, so release restores oldScale rather than dividing
            // back.
            tr.localScale *= 1.1f;
        }
    }

    public void OnMouseUp()
    {
        if (changeColor)
        {
            sr.color = Color.white;
        }
        if(changeScale)
        {
            tr.localScale = oldScale;
        }
    }

    public void OnMouseUpAsButton()
    {
        ds.doThis(0);
    }
}
