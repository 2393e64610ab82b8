using UnityEngine;

public class RemoveAnim : MonoBehaviour
{
    public RemoveAnim()
    {

    }

    public void removeAnim()
    {
        GetComponent<Animator>().enabled = false;
    }
}
