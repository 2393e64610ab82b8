/*
 * Makes three shadow objects follow their targets every frame. Each shadow copies its target's
 * active state. Each child copies the position, offset by delay, and the rotation of the target
 * child with the same index.
 */
using UnityEngine;

public class RopeShadowScr : MonoBehaviour
{
    public Vector2 delay;
    public Transform shad; //точка шадова
    public Transform targ; //точка таргета
    public Transform shad2; //точка шадова
    public Transform targ2; //точка таргета
    public Transform shad3; //точка шадова
    public Transform targ3; //точка таргета
    Vector3 vec;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Using activeInHierarchy means a target hidden through its parent also hides the shadow.
        // SetActive runs only when the two differ.
        if(shad.gameObject.activeInHierarchy != targ.gameObject.activeInHierarchy)
        {
            shad.gameObject.SetActive(targ.gameObject.activeInHierarchy);
        }
        // Children are paired by index, so a shadow needs at least as many children as its target,
        // in the same order.
        for (int i=0;i<targ.childCount;i++)
        {
            povtori(shad.GetChild(i), targ.GetChild(i));
        }
        if (shad2.gameObject.activeInHierarchy != targ2.gameObject.activeInHierarchy)
        {
            shad2.gameObject.SetActive(targ2.gameObject.activeInHierarchy);
        }
        for (int i = 0; i < targ2.childCount; i++)
        {
            povtori(shad2.GetChild(i), targ2.GetChild(i));
        }
        if (shad3.gameObject.activeInHierarchy != targ3.gameObject.activeInHierarchy)
        {
            shad3.gameObject.SetActive(targ3.gameObject.activeInHierarchy);
        }
        for (int i=0;i<targ3.childCount;i++)
        {
            povtori(shad3.GetChild(i), targ3.GetChild(i));
        }
    }

    void povtori(Transform tr, Transform target)
    {
        vec = target.position;
        // Only x and y are offset; z stays the same as the target's.
        vec.x += delay.x;
        vec.y += delay.y;
        tr.position = vec;
        tr.rotation = target.rotation;
    }
}
