/*
 * A two-piece burst. On Awake, children 0 and 1 get velocities by id: id 0 gives each an integer x
 * from -3 to 2 and upward speed 8, and id 1 sends them left, one up and one down. Both always get
 * opposite spins, and the object deactivates after 4 s.
 */
using UnityEngine;

public class boomAnimScr : MonoBehaviour {

    Rigidbody2D rb1, rb2;
    
    public int id;
    private void Awake() {
        rb1 = transform.GetChild(0).GetComponent<Rigidbody2D>();
        rb2 = transform.GetChild(1).GetComponent<Rigidbody2D>();
        if (id == 0) {
            rb1.velocity = new Vector2(Random.Range(-3, +3), 8f);
            rb2.velocity = new Vector2(Random.Range(-3, +3), 8f);
        } if(id == 1) {
            rb1.velocity = new Vector2(-4f, 1f);
            rb2.velocity = new Vector2(-4f, -1f);
        }
        rb1.angularVelocity = -180f;
        rb2.angularVelocity = 100f;
        Invoke("disactiv", 4f);
    }

    private void Update() {
        
    }
    public void disactiv() {
        gameObject.SetActive(false);
    }
}
