/*
 * Each FixedUpdate moves the scale toward the stored target by speed. Awake stores the starting
 * scale, so nothing changes until changeTo is called.
 */
using UnityEngine;

public class ScaleMovingScr : MonoBehaviour {
    // a FixedUpdate step
    public float speed;
    private Vector3 scale;

    private void Awake() {
        scale = transform.localScale;
    }

    void FixedUpdate() {
        transform.localScale = Vector3.MoveTowards(transform.localScale, scale, speed);
    }

    public void changeTo(Vector3 new_scale) {
        scale = new_scale;
    }
}
