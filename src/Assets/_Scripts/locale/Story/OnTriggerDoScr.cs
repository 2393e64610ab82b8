using UnityEngine;

public class OnTriggerDoScr : MonoBehaviour
{
    public partScr ps;
    public int id;
    private bool flag;

    private void Awake()
    {
        // Falls back to the parent's partScr when none is set in the Inspector.
        if (ps==null)
        {
            ps = transform.parent.GetComponent<partScr>();
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        // Passes id to ps only on the first player entry.
        if (flag)
        {
            return;
        }
        if (collision.tag=="Player")
        {
            flag = true;
            ps.doThis(id);
        }
    }
}
