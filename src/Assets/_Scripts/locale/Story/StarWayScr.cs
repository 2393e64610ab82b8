using UnityEngine;

public class StarWayScr : MonoBehaviour
{
    public GameObject way;
    private bool flag=true;
    // Start is called before the first frame update
    void Start()
    {
        // way shows only if star1 through star6 are all saved as non-zero.
        for (int i = 1; i < 7; i++)
        {
            if (PlayerPrefs.GetInt("star" + i, 0) == 0)
            {
                flag = false;
            }
        }
        way.SetActive(flag);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
