/*
 * Scene singleton for endings. playEnd activates ends[0] for id 0 and ignores every other id.
 */
using UnityEngine;

public class EndLevelScr : MonoBehaviour
{
    public static EndLevelScr instance;

    public GameObject[] ends;

    void Awake()
    {
        // The most recent Awake overwrites instance, so only one EndLevelScr per scene is
        // reachable.
        instance = this;
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void playEnd(int id)
    {
        if (id==0)
        {
            ends[0].SetActive(true);
        }
    }
}
