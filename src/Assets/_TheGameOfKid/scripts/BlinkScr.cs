/*
 * Makes the attached sprite blink at random. After a wait drawn from range, it hides the renderer;
 * after a further 0.3 to 1 s it shows the renderer again and draws new times.
 */
using UnityEngine;

public class BlinkScr : MonoBehaviour {

    public Vector2 range = new Vector2(1, 20);
    float timer;
    float randomTime;
	float offTime;
    SpriteRenderer sr;
    private void Awake() {
        sr = GetComponent<SpriteRenderer>();
        randomTime = Random.Range(range.x, range.y);
        offTime = Random.Range(0.3f, 1f);
    }

    private void Update() {
        timer += Time.deltaTime;
        if (timer > randomTime) {
            // The timer is not reset while hidden, so the off period counts from the same start.
            // For example, randomTime 5 and offTime 0.5 hide the sprite just after 5 s and show it
            // just after 5.5 s.
            if (sr.enabled) {
                sr.enabled = false;
            } else if (timer > randomTime + offTime) {
                randomTime = Random.Range(range.x, range.y);
                offTime = Random.Range(0.3f, 1f);
                timer = 0;
                sr.enabled = true;
            }
        }
    }
}
