/*
 * On start, for each of six stars saved as 1, hides the matching t object and shows the matching n
 * object.
 */
using UnityEngine;

public class NoiseAndStarScr : MonoBehaviour
{
    /// <summary>
    /// t1 to t6 pair with n1 to n6 and with keys star1 to star6, matched by number.
    /// </summary>
    public GameObject t1;
    public GameObject t2;
    public GameObject t3;
    public GameObject t4;
    public GameObject t5;
    public GameObject t6;

    public GameObject n1;
    public GameObject n2;
    public GameObject n3;
    public GameObject n4;
    public GameObject n5;
    public GameObject n6;
    // Start is called before the first frame update
    void Start()
    {
        // Only a saved value of exactly 1 switches the pair. Missing keys default to 0 and leave t
        // shown.
        if (PlayerPrefs.GetInt("star1", 0) == 1)
        {
            t1.SetActive(false);
            n1.SetActive(true);
        }
        if (PlayerPrefs.GetInt("star2", 0) == 1)
        {
            t2.SetActive(false);
            n2.SetActive(true);
        }
        if (PlayerPrefs.GetInt("star3", 0) == 1)
        {
            t3.SetActive(false);
            n3.SetActive(true);
        }
        if (PlayerPrefs.GetInt("star4", 0) == 1)
        {
            t4.SetActive(false);
            n4.SetActive(true);
        }
        if (PlayerPrefs.GetInt("star5", 0) == 1)
        {
            t5.SetActive(false);
            n5.SetActive(true);
        }
        if (PlayerPrefs.GetInt("star6", 0) == 1)
        {
            t6.SetActive(false);
            n6.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
