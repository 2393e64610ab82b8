/*
 * Abstract hero contract covering moving, jumping and stopping, reading and setting position,
 * setting speed and type, and giving out its Rigidbody2D; a derived script supplies each body.
 */
using UnityEngine;

public abstract class HeroMainScr : MonoBehaviour {
    public abstract void goJump();
    public abstract void goLeft();
    public abstract void goRight();
    public abstract void stopLeft();
    public abstract void stopRight();
    public abstract Vector3 getPlace();
    public abstract float getX();
    public abstract float getY();
    public abstract void setPlace(float x, float y);
    public abstract void setX(float x);
    public abstract void setY(float y);
    public abstract Rigidbody2D getRb();
    public abstract void setType(int newType);
    public abstract void setSpeed(float x_spd, float y_spd);
}
