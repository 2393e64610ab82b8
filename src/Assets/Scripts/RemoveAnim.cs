/*
 * Lets other code switch off this object's Animator.
 */
using UnityEngine;

public class RemoveAnim : MonoBehaviour
{
    public void removeAnim()
    {
        GetComponent<Animator>().enabled = false;
    }
}
