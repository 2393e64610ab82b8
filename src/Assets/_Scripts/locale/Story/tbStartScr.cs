using UnityEngine;

public class tbStartScr : MonoBehaviour
{
    public part46scr ps;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void func1()
    {
        // Starts part 46's wait for sound input.
        ps.waitForAvacii();
    }
}
