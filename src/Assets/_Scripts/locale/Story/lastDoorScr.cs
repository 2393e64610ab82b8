using UnityEngine;

public class lastDoorScr : MonoBehaviour
{
    private bool flag;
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
        // Any collider, not only the player, triggers end 0, and only once.
        if (!flag)
        {
            flag = true;
            EndLevelScr.instance.playEnd(0);
        }
    }
}
