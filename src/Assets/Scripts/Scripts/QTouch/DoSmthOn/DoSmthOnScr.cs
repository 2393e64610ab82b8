/*
 * Base type for actions that other scripts, such as LikeButtonScr, fire through doThis and
 * undoThis with an id.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public abstract class DoSmthOnScr : MonoBehaviour
{
    public abstract void doThis(int id);
    public abstract void undoThis(int id);
}
