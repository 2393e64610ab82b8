/*
 * Moves and turns its transform toward targets set by moveTo and turnTo, one step per physics
 * tick. Position speed eases out: it scales with the remaining share of the starting distance but
 * never drops below minSpeed times the start speed. Rotation steps evenly toward a z angle. Each
 * target ends when reached exactly.
 */
using UnityEngine;

public class MovingScr : MonoBehaviour {

    bool isAng, isPos;
    float posSpeed, turnSpeed;

    Transform tr;
    Vector3 pos, nextPos, nextAng;
    float slowDown;
    float allDist;
    float startSpeed;
    float minSpeed = 0.1f;

    private void Awake() {
        tr = transform;
    }

    void FixedUpdate() {
        if (isPos) {
            // setSlowDown(0) turns easing off and keeps the constant step given to moveTo.
            if (minSpeed != 0) {
                // For example, spd 0.5 over 10 units: at 4 units left the step is 0.2, and at 0.5
                // left it is floored at 0.05 with minSpeed 0.1.
                posSpeed = startSpeed * (MyFunc.dist(tr.position, nextPos) / allDist);
                if (posSpeed < startSpeed * minSpeed) posSpeed = startSpeed * minSpeed;
            }
            tr.position = Vector3.MoveTowards(tr.position, nextPos, posSpeed);
            if (tr.position == nextPos) isPos = false;
        }

        if (isAng) {
            tr.eulerAngles = Vector3.MoveTowards(tr.eulerAngles, nextAng, turnSpeed);
            if (tr.eulerAngles == nextAng) isAng = false;
        }
    }

    public void moveTo(float next_x, float next_y, float spd) {
        pos = tr.position;
        posSpeed = spd;
        // Starting from the current position keeps its z.
        nextPos = pos;
        nextPos.x = next_x;
        nextPos.y = next_y;

        startSpeed = spd;
        allDist = MyFunc.dist(pos, nextPos);

        isPos = true;
    }
    public void moveTo(Vector3 next_pos, float spd) {
        pos = tr.position;
        posSpeed = spd;
        nextPos = next_pos;

        startSpeed = spd;
        allDist = MyFunc.dist(pos, nextPos);

        isPos = true;
    }
    public void turnTo(float next_ang, float spd) {
        turnSpeed = spd;
        // Wrapped into [0, 360), the range eulerAngles reports, so the equality test in
        // FixedUpdate can match.
        nextAng = new Vector3(0, 0, Mathf.Repeat(next_ang, 360));
        isAng = true;
    }
    public void setSlowDown(float min_spd = 0.1f) {
        minSpeed = min_spd;
    }
}
