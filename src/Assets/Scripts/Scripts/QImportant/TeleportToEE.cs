/*
 * When a collider tagged "Player" enters this trigger, id 0 moves the hero through
 * HeroScr.setPlace to (-40.81, -0.85) and jumps the main camera to (-50, 0, -10). Any other id
 * reloads the current scene by its build index.
 */
using UnityEngine;

public class TeleportToEE : MonoBehaviour
{
    public int id;

    void Start()
    {
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            if(id == 0)
            {
                HeroScr.instance.setPlace(-40.81f, -0.85f);
                Camera.main.transform.position = new Vector3(-50, 0, -10);
            }
            else
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
            }
        }
    }
}
