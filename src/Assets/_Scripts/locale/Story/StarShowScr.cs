using UnityEngine;

public class StarShowScr : MonoBehaviour
{
    public int id;
    public GameObject go1;
    public GameObject go2;

    private void Awake()
    {
        // id is read in Awake, so it must be set in the Inspector. The star counts only if saved
        // as exactly 1.
        if (PlayerPrefs.GetInt("star"+id, 0) == 1)
        {
            go1.SetActive(false);
            go2.SetActive(true);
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
}
