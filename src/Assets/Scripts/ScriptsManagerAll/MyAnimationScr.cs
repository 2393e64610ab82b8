/*
 * Cycles the sprites in goQueue on this object's SpriteRenderer, or on its UI Image when there is
 * no SpriteRenderer, changing frame every speed seconds. It runs only when onAwake is true,
 * because nothing here sets isActive later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyAnimationScr : MonoBehaviour
{
    public bool onAwake;
    public int mode;
    private Transform tr;
    private int index;
    private int index_turn = 1;
    private bool isActive;
    private SpriteRenderer sr;
    private Image img;
    private bool isSr = true;
    private int i;
    private float timer;
    [Range(0, 2)]
    public float speed = 0.1f;

    public List<Sprite> goQueue;

    private void Awake()
    {
        isActive = onAwake;
        timer = speed;
        sr = GetComponent<SpriteRenderer>();
        img = GetComponent<Image>();
        if(sr == null)
        {
            isSr = false;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!isActive)
        {
            return;
        }
        timer -= Time.deltaTime;
        if (timer < 0)
        {
            // Resetting to speed instead of adding means one long frame still gives a single
            // sprite change.
            timer = speed;
            // The index wraps before it is read, so with three sprites the frames go 0, 1, 2, 0.
            if (i >= goQueue.Count)
            {
                i = 0;
            }
            if(isSr)
            {
                sr.sprite = goQueue[i];
            }
            else
            {
                img.sprite = goQueue[i];
            }
            i++;
        }
    }

    [ContextMenu("Add pos")]
    void DoSomething()
    {
    }
}
