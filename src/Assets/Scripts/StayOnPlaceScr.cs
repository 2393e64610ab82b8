using UnityEngine;

public class StayOnPlaceScr : MonoBehaviour
{
    Transform tr;
    Vector3 vec;
    public float x1, x2;

    private void Awake()
    {
        tr = transform;        
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        vec = tr.localPosition;
        // Only local x is limited, to the range x1..x2, which assumes x1 <= x2. y and z stay free.
        vec.x = Mathf.Clamp(vec.x, x1, x2);
        tr.localPosition = vec;
    }
}
