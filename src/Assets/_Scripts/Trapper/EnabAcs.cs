using UnityEngine;

public class EnabAcs : MonoBehaviour
{
    public GameObject text;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Fires only on level 13, and again on every player entry.
        if (collision.tag=="Player" && MyConst.nowLevel==13)
        {
            text.SetActive(true);
            StartStory.instance.arHelp.GetComponent<HelpDragScr>().mode2();
        }
    }
}
