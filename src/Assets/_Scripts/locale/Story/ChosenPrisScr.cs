using UnityEngine;

public class ChosenPrisScr : MonoBehaviour
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
