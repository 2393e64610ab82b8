using UnityEngine;

public class CloudsScr : MonoBehaviour
{
    public float speed;
    /// <summary>
    /// grani.x is the left wrap bound and grani.y the right one.
    /// </summary>
    public Vector2 grani;

    private Vector3 vec;
    private Transform tr;

    private void Awake()
    {
        tr = transform;
        vec = tr.localPosition;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        vec.x += speed * Time.deltaTime;
        // Passing grani.y while moving right jumps back to grani.x. Moving left mirrors this. A
        // speed of zero never wraps.
        if (speed > 0 && vec.x > grani.y)
        {
            vec.x = grani.x;
        }
        if (speed < 0 && vec.x < grani.x)
        {
            vec.x = grani.y;
        }
        tr.localPosition = vec;
    }
}
