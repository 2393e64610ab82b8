using UnityEngine;

public class SblFinish : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Balls tagged myTag raise the level's count on entering and lower it on leaving.
    /// SomeBollLevelScr.instance must already exist.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "myTag")
        {
            SomeBollLevelScr.instance.come();
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "myTag")
        {
            SomeBollLevelScr.instance.goOut();
        }
    }
}
