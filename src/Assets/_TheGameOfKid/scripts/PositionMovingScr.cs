/*
 * While active, moves its object toward target by speed world units each FixedUpdate, and switches
 * itself off on arrival. goTo sets the target at once but starts the move only after delay,
 * through Invoke.
 */
using UnityEngine;

public class PositionMovingScr : MonoBehaviour {
    public Vector3 target;
    // a FixedUpdate step
    public float speed = 0.1f;
    private bool active;

    void FixedUpdate() {
        if (active) {
            transform.position = Vector3.MoveTowards(transform.position, target, speed);
            // MoveTowards lands exactly on target, so equality ends the move.
            active = transform.position != target;
        }
    }

    public void goTo(Vector3 pos, float delay) {
        target = pos;
        Invoke("go", delay);
    }

    private void go() {
        active = true;
    }

    public void setActive(bool act) {
        active = act;
    }
}
