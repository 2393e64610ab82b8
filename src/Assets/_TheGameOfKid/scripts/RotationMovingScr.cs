using UnityEngine;

public class RotationMovingScr : MonoBehaviour {
    private float timer, angle, spd;
    private Vector3 rot;

    void FixedUpdate() {
        if (timer > 0) {
            timer -= Time.fixedDeltaTime;
            rot.z = timer > 0 ? MyFunc.swing(rot.z, -angle, angle, ref spd) : 0;
            transform.localEulerAngles = rot;
        }
    }

    // swings between -max_angle and max_angle, count times there and back, for time seconds
    public void stagger(float time, float max_angle, float count) {
        timer = time;
        angle = max_angle;
        spd = 4 * max_angle * count * Time.fixedDeltaTime / time;
    }
}
