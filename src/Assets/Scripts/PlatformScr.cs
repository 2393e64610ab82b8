using UnityEngine;

public class PlatformScr : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void missMe()
    {
        SoundBarScr.instance.play(5);
        // As a trigger the platform can be passed through. OnTriggerExit2D turns it solid again
        // once the Player leaves.
        GetComponent<Collider2D>().isTrigger = true;
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            GetComponent<Collider2D>().isTrigger = false;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Any collision, not only one with the player, drops the platform while getAngel() returns
        // 0.
        if(HeroScr.instance.getAngel() == 0)
        {
            missMe();
        }
    }
}
