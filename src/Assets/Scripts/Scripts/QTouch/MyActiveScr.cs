using UnityEngine;

/// <summary>
/// Deactivates itself once targer is inactive. Update then stops, so it stays off even if targer
/// returns.
/// </summary>
public class MyActiveScr : MonoBehaviour
{
    public GameObject targer;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!targer.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }
}
