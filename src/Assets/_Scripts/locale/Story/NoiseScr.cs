using UnityEngine;

public class NoiseScr : MonoBehaviour
{
    private Renderer rend;
    private float x;
    public float spd=0.1f;
    private float x1=1000;
    private float x2=10000;
    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // spd is added per frame. x runs from 0 to 10000 once, then loops 1000 to 10000.
        x += spd;
        if (x > x2)
        {
            x = x1;
        }
        
        // _Factor2 always receives half of _Factor3.
        rend.material.SetFloat("_Factor2", x/2);
        rend.material.SetFloat("_Factor3", x);
    }
}
