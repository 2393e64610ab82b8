using UnityEngine;

public class powerDoorScr : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Hidden for good once "power" is saved as 1.
        if (PlayerPrefs.GetInt("power", 0)==1)
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
