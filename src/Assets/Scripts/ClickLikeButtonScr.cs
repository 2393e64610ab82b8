using UnityEngine;

/// <summary>
/// Makes a sprite act as a button. Pressing grays the target or enlarges it by 10%, and releasing
/// restores it. A click runs partScr.instance.doThis(type) and plays an optional sound.
/// </summary>
public class ClickLikeButtonScr : MonoBehaviour
{
    public int type;
    Vector3 oldScale = Vector3.one;
    public GameObject button;
    public bool changeColor, changeScale;
    public bool onMouseUp;
    public int soundId = -1;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnMouseDown()
    {
        if (changeColor)
        {
            button.GetComponent<SpriteRenderer>().color = Color.gray;
        }
        if (changeScale)
        {
            // The scale from before the press is saved so that release restores it exactly.
            oldScale = button.transform.localScale;
            button.transform.localScale *= 1.1f;
        }
    }

    public void OnMouseUp()
    {
        if (changeColor)
        {
            button.GetComponent<SpriteRenderer>().color = Color.white;
        }
        if (changeScale)
        {
            button.transform.localScale = oldScale;
        }
        if (onMouseUp)
        {
            partScr.instance.doThis(type);
            if (soundId >= 0)
            {
                SoundBarScr.instance.play(soundId);
            }
        }
    }

    public void OnMouseUpAsButton()
    {
        // With onMouseUp set, OnMouseUp has already run the action on any release, so returning
        // here keeps it from running twice.
        if (onMouseUp)
        {
            return;
        }
        partScr.instance.doThis(type);
        if (soundId >= 0)
        {
            SoundBarScr.instance.play(soundId);
        }
    }
}
