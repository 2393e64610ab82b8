/*
 * Player character controller built on HeroMainScr and reached through the static instance. The
 * type field picks the control scheme: 1 for buttons with a capped fall, 3 for accelerometer tilt,
 * 4 for a fixed scripted velocity. The angel field picks the orientation: 0 upright, 1 rotated
 * 90°, which swaps the roles of the jump and side inputs. Button methods write the wanted velocity
 * into spdVec, which FixedUpdate reapplies each physics step in types 1 and 4. The class also
 * manages the key, freezing, transparency and sounds.
 */
using UnityEngine;

public class HeroScr : HeroMainScr {
    /// <summary>
    /// Assigned in Awake; other scripts such as BrokeButtonsScr reach the hero through it.
    /// </summary>
    public static HeroScr instance;
    public LayerMask whatIsGround;
    /// <summary>
    /// The "GroundCheck" child collider; whether it touches whatIsGround is the only test for
    /// whether a jump is allowed.
    /// </summary>
    BoxCollider2D GroundChecker;
    float mySpeed;

    Transform tr, imgTr, headTr, bodyTr;
    Rigidbody2D rb;

    public float speed = 7f;
    public float jumpPower = 10f;
    /// <summary>
    /// Cap on falling speed in type 1, negative because it is a downward velocity. When angel is 1,
    /// its negation caps x velocity instead, at 20 by default.
    /// </summary>
    public float maxYspeed = -20f;

    bool canJump;
    /// <summary>
    /// Wanted velocity. Button methods set its free axis, and in type 1 FixedUpdate refreshes the
    /// gravity axis from the rigidbody before applying it.
    /// </summary>
    Vector2 spdVec = new Vector2(0, 0);
    Vector2 myPos = new Vector2(0, 0);
    Vector2 sizeOfJumpCoub = new Vector2(0.5f, 0.3f);

    bool isRight = true;
    /// <summary>
    /// Control scheme: 1 buttons, 3 tilt, 4 scripted move; type 2 does nothing in FixedUpdate.
    /// </summary>
    int type = 1;

    bool block;
    bool isAnimAcs;
    int angel;
    float acsSpeed = 10f;
    Vector3 vecAcs;

    Animator anim;
    /// <summary>
    /// Seconds spent idle; after 5 without x speed, the lookAround animation plays.
    /// </summary>
    float cadrTime;
    /// <summary>
    /// blockMove stops the button methods and every setSpeed variant; blockButton stops only the
    /// button methods.
    /// </summary>
    [HideInInspector]
    public bool blockMove, blockButton;
    [HideInInspector]
    public bool isKey;
    public GameObject[] allGos;

    GameObject key;
    AudioSource sDie, sJump;

    float angel_of_body;
    float old_gs;

    /// <summary>
    /// Depends on the child layout: child 0 is the image, with the head at index 0 and the body at
    /// index 1 under it; child 3 is the key; and a "sound" child holds die_sound and jump_sound. A
    /// different layout breaks these lookups.
    /// </summary>
    void Awake() {
        instance = this;
        GroundChecker = transform.Find("GroundCheck").GetComponent<BoxCollider2D>();
        rb = GetComponent<Rigidbody2D>();
        tr = transform;
        imgTr = tr.GetChild(0);
        headTr = imgTr.GetChild(0);
        bodyTr = imgTr.GetChild(1);
        // A negative x scale at start means the hero is placed facing left.
        if (tr.localScale.x < 0) { isRight = false; }
        anim = GetComponent<Animator>();
        key = transform.GetChild(3).gameObject;
        sDie = transform.Find("sound").Find("die_sound").GetComponent<AudioSource>();
        sJump = transform.Find("sound").Find("jump_sound").GetComponent<AudioSource>();
    }
    void Start() {
    }
    void FixedUpdate() {
        // Only the gravity axis is read back from the rigidbody, so the other axis set by the
        // buttons is enforced every step. For example, upright with spdVec.x 7 while falling at
        // -25, the velocity becomes (7, -20).
        if (type == 1) {
            if (angel == 0) {
                spdVec.y = rb.velocity.y;
                if (spdVec.y < maxYspeed) {
                    spdVec.y = maxYspeed;
                }
            }
            if (angel == 1) {
                spdVec.x = rb.velocity.x;
                if (spdVec.x > -maxYspeed) {
                    spdVec.x = -maxYspeed;
                }
            }
            rb.velocity = spdVec;
        }

        if (type == 2) {

        }

        if (type == 3) {
            // Tilt x is doubled and clamped to [-1, 1], then both axes are scaled by acsSpeed; y
            // is not clamped. With acsSpeed 10, a tilt x of 0.3 gives 6, and 0.5 or more gives 10.
            vecAcs = Input.acceleration;
            vecAcs.x *= 2;
            if (vecAcs.x < -1) {
                vecAcs.x = -1;
            }
            if (vecAcs.x > 1) {
                vecAcs.x = +1;
            }
            vecAcs.x = acsSpeed * vecAcs.x;
            vecAcs.y = acsSpeed * vecAcs.y;

            setSpeed(vecAcs.x, vecAcs.y);
        }

        if (type == 4) {
            rb.velocity = spdVec;
        }
        // Idle check for any type but 3: the animation fires on the step after 5 s with zero x,
        // and the count then restarts.
        if (type != 3 && spdVec.x == 0) {
            if (cadrTime > 5) {
                cadrTime = 0;
                anim.Play("lookAround");
            }
            cadrTime += Time.fixedDeltaTime;
        } else {
            cadrTime = 0;
        }
        // The hero turns to a side once the tilt passes a third of acsSpeed; when rotated, y
        // decides the side. c sets the sign of the body lean, 36° times x over acsSpeed. For
        // example, with acsSpeed 10 and x -6 the hero faces left and the lean is -21.6. The head
        // tilts 30° up or -12° down past a fifth of acsSpeed on y.
        if (type == 3) {
            float c = 1;
            if (angel != 1) {
                if (vecAcs.x < -acsSpeed / 3) {
                    if (isRight) {
                        isRight = false;
                        tr.localScale = new Vector3(-1, 1, 1);
                    }
                    c = 1;
                } else if (vecAcs.x > acsSpeed / 3) {
                    if (!isRight) {
                        isRight = true;
                        tr.localScale = new Vector3(1, 1, 1);
                    }
                    c = -1;
                }
            } else {
                if (vecAcs.y < -acsSpeed / 3) {
                    if (isRight) {
                        isRight = false;
                        tr.localScale = new Vector3(-1, 1, 1);
                    }
                    c = 1;
                } else if (vecAcs.y > acsSpeed / 3) {
                    if (!isRight) {
                        isRight = true;
                        tr.localScale = new Vector3(1, 1, 1);
                    }
                    c = -1;
                }
            }
            anim.SetFloat("speedY", vecAcs.y);
            if (acsSpeed != 0) angel_of_body = c * 36 * vecAcs.x / acsSpeed;
            if (vecAcs.y > acsSpeed / 5) headTr.localEulerAngles = new Vector3(0, 0, 30);
            else if (vecAcs.y < -acsSpeed / 5) headTr.localEulerAngles = new Vector3(0, 0, -12);
            else headTr.localEulerAngles = Vector3.zero;


        }
    }

    /// <summary>
    /// Turning the flag off resets the body rotation; turning it on only stores the flag.
    /// </summary>
    public void setAnimAcs(bool anim_acs) {
        isAnimAcs = anim_acs;
        if (isAnimAcs) {
        } else {
            bodyTr.localEulerAngles = Vector3.zero;
        }
    }
    void animId0() {
        anim.SetInteger("animId", 0);
    }
    /// <summary>
    /// Upright, the hero jumps at jumpPower only while grounded. Rotated, jump turns the hero to
    /// face right and moves it along +y at speed, with no ground check.
    /// </summary>
    public override void goJump() {
        if (blockMove || blockButton) { return; }
        myPos = tr.position;
        myPos.y -= 0.5f * tr.localScale.y;
        canJump = false;
        if (GroundChecker.IsTouchingLayers(whatIsGround)) {
            canJump = true;
        }
        if (angel == 1) {
            if (!isRight) {
                isRight = true;
                tr.localScale = new Vector3(1, 1, 1);
            }
            spdVec.y = speed;
            spdVec.x = rb.velocity.x;
            rb.velocity = spdVec;
            anim.SetFloat("speed", speed);
        }
        if (canJump && angel == 0) {
            rb.velocity = new Vector2(rb.velocity.x, jumpPower);
            if (MyConst.isSound) sJump.Play();
        }
    }
    /// <summary>
    /// Upright, the hero runs left at speed. Rotated, left acts as the jump, pushing along -x at
    /// jumpPower only when grounded.
    /// </summary>
    public override void goLeft() {
        if (blockMove || blockButton) { return; }
        if (angel == 0) {
            if (isRight) {
                isRight = false;
                tr.localScale = new Vector3(-1, 1, 1);
            }
            spdVec.x = -speed;
            spdVec.y = rb.velocity.y;
            rb.velocity = spdVec;
            anim.SetFloat("speed", speed);
        }
        if (angel == 1) {
            canJump = false;
            if (GroundChecker.IsTouchingLayers(whatIsGround)) {
                canJump = true;
            }
            if (canJump) {
                rb.velocity = new Vector2(-jumpPower, rb.velocity.y);
                if (MyConst.isSound) sJump.Play();
            }
        }

    }
    /// <summary>
    /// Upright, sets rightward speed. Rotated, calls missMe on every PlatformScr in a 0.5×0.3 box
    /// ahead and, on level 30, signals partScr. The velocity is applied at the end either way; when
    /// rotated it reuses whatever spdVec already holds.
    /// </summary>
    public override void goRight() {
        if (blockMove || blockButton) { return; }
        if (angel == 0) {
            if (!isRight) {
                isRight = true;
                tr.localScale = new Vector3(1, 1, 1);
            }
            spdVec.x = speed;
            spdVec.y = rb.velocity.y;
            anim.SetFloat("speed", speed);
        }
        if (angel == 1) {
            myPos = tr.position;
            myPos.x += 0.5f * tr.localScale.y;
            Collider2D[] c = Physics2D.OverlapBoxAll(myPos, sizeOfJumpCoub, 1f, whatIsGround);
            foreach (Collider2D d in c) {
                if (d.GetComponent<PlatformScr>() != null) {
                    d.GetComponent<PlatformScr>().missMe();
                }
            }
            if (StoryScr.instance.nowLevel == 30) partScr.instance.doThis(0);
        }
        rb.velocity = spdVec;
    }
    /// <summary>
    /// Like goJump but ignores blockMove and blockButton, and when grounded it plays the jump sound
    /// in either orientation.
    /// </summary>
    public void hardJump() {
        myPos = tr.position;
        myPos.y -= 0.5f * tr.localScale.y;
        canJump = false;
        if (GroundChecker.IsTouchingLayers(whatIsGround)) {
            canJump = true;
        }
        if (angel == 1) {
            if (!isRight) {
                isRight = true;
                tr.localScale = new Vector3(1, 1, 1);
            }
            spdVec.y = speed;
            spdVec.x = rb.velocity.x;
            rb.velocity = spdVec;
            anim.SetFloat("speed", speed);
        }
        if (canJump) {
            if (angel == 0) rb.velocity = new Vector2(rb.velocity.x, jumpPower);
            if (MyConst.isSound) sJump.Play();
        }

    }
    public void setAnimSpeed(float anim_spd) {
        anim.SetFloat("speed", anim_spd);
    }
    /// <summary>
    /// Upright only: zeroing x stops FixedUpdate from reapplying the leftward speed.
    /// </summary>
    public override void stopLeft() {
        if (blockMove || blockButton) { return; }
        if (angel == 0) {
            spdVec.x = 0;
            spdVec.y = rb.velocity.y;
            rb.velocity = spdVec;
            anim.SetFloat("speed", 0);
        }
    }
    public override void stopRight() {
        if (blockMove || blockButton) { return; }
        if (angel == 0) {
            spdVec.x = 0;
            spdVec.y = rb.velocity.y;
            rb.velocity = spdVec;
            anim.SetFloat("speed", 0);
        } else if (angel == 1 && StoryScr.instance.nowLevel == 30) {
            partScr.instance.doThis(1);
        }
    }
    /// <summary>
    /// Rotated only: ends the upward move that goJump started.
    /// </summary>
    public void stopJump() {
        if (blockMove || blockButton) { return; }
        if (angel == 1) {
            spdVec.y = 0;
            spdVec.x = rb.velocity.x;
            rb.velocity = spdVec;
            anim.SetFloat("speed", 0);
        }
    }
    /// <summary>
    /// Shows the carried key and stores 1 under the "key" PlayerPrefs entry; loseKey stores 0.
    /// </summary>
    public void getKey() {
        isKey = true;
        key.SetActive(true);
        PlayerPrefs.SetInt("key", 1);
    }
    public void loseKey() {
        isKey = false;
        key.SetActive(false);
        PlayerPrefs.SetInt("key", 0);
    }

    public override Vector3 getPlace() {
        return tr.position;
    }
    public override float getX() {
        return tr.position.x;
    }
    public override float getY() {
        return tr.position.y;
    }

    public override void setPlace(float x, float y) {
        tr.position = new Vector3(x, y, tr.position.z);
    }
    public override void setX(float x) {
        tr.position = new Vector3(x, tr.position.y, tr.position.z);
    }
    public override void setY(float y) {
        tr.position = new Vector3(tr.position.x, y, tr.position.z);
    }

    public override Rigidbody2D getRb() {
        return rb;
    }
    /// <summary>
    /// Leaving tilt mode resets the head and body and plays stay; entering it plays headBot. Both
    /// checks run before type changes, so 3 to 3 does both.
    /// </summary>
    public override void setType(int newType) {
        if (type == 3) {
            headTr.localEulerAngles = Vector3.zero;
            bodyTr.localEulerAngles = Vector3.zero;
            anim.Play("stay");
        }
        if (newType == 3) {
            anim.Play("headBot");
        }
        type = newType;
    }
    /// <summary>
    /// Sets the rigidbody directly. In type 1, the next FixedUpdate replaces the non-gravity axis
    /// with spdVec, so this holds only in the other types.
    /// </summary>
    public override void setSpeed(float x_spd, float y_spd) {
        if (blockMove) { return; }
        rb.velocity = new Vector2(x_spd, y_spd);
    }
    public void setSpeed(Vector2 spd) {
        if (blockMove) { return; }
        rb.velocity = spd;
    }
    /// <summary>
    /// With deep true, spdVec is written too, so type 1 keeps this speed instead of overwriting it
    /// on the next step.
    /// </summary>
    public void setXSpeed(float x_spd, bool deep = false) {
        if (blockMove) { return; }
        rb.velocity = new Vector2(x_spd, rb.velocity.y);
        if (deep) spdVec.x = x_spd;
    }
    public void setYSpeed(float y_spd, bool deep = false) {
        if (blockMove) { return; }
        rb.velocity = new Vector2(rb.velocity.x, y_spd);
        if (deep) spdVec.y = y_spd;
    }
    /// <summary>
    /// With total, gravity is also zeroed and the body frozen, and the old gravity scale is saved.
    /// old_gs is set only here, so unfreez(true) without an earlier freez(true) restores gravity
    /// scale 0.
    /// </summary>
    public void freez(bool total = true) {
        blockMove = true;
        rb.velocity = Vector2.zero;
        if (total) {
            old_gs = rb.gravityScale;
            rb.gravityScale = 0;
            rb.constraints = RigidbodyConstraints2D.FreezeAll;
        }
    }
    public void unfreez(bool total = true) {
        blockMove = false;
        rb.velocity = Vector2.zero;
        if (total) {
            rb.gravityScale = old_gs;
            rb.constraints = RigidbodyConstraints2D.None;
            // The second assignment replaces the first, leaving only rotation frozen.
            rb.constraints = RigidbodyConstraints2D.FreezeRotation;
        }
    }
    public int getAngel() {
        return angel;
    }
    /// <summary>
    /// Values other than 0 and 1 change angel but leave the rotation as it is.
    /// </summary>
    public void setAngle(int angl = 0) {
        angel = angl;
        if (angl == 0) {
            tr.eulerAngles = new Vector3(0, 0, 0);
        } if (angl == 1) {
            tr.eulerAngles = new Vector3(0, 0, 90);
        }
    }
    public void setAcsSpeed(float acs_speed = 10) {
        acsSpeed = acs_speed;
    }
    /// <summary>
    /// Only stores spdVec, which takes effect through FixedUpdate in type 1 or 4; stopMove clears
    /// it and the velocity after time seconds.
    /// </summary>
    public void setSpeed(float x, float y, float time) {
        spdVec = new Vector2(x, y);
        Invoke("stopMove", time);
    }
    public void stopMove() {
        setSpeed(Vector2.zero);
        spdVec = Vector2.zero;
    }
    public void moveTransform(Vector2 tr_move) {
        Vector3 newVec = Vector3.zero;
        newVec.x = tr_move.x;
        newVec.y = tr_move.y;
        tr.position += newVec;
    }
    /// <summary>
    /// Switches to type 4 with blockMove set, so FixedUpdate keeps applying this fixed velocity
    /// while input methods return early.
    /// </summary>
    public void setMove(float spd_x, float spd_y, float spd_time = 0, float spd_type = 0) {
        blockMove = true;
        type = 4;
        spdVec.x = spd_x;
        spdVec.y = spd_y;
    }

    public Transform getTr() {
        return tr;
    }
    public void setSpdVec(Vector2 new_spdVec) {
        spdVec = new_spdVec;
    }
    public void setSpdY(float new_y_spd) {
        spdVec.y = new_y_spd;
        rb.velocity = spdVec;
    }
    /// <summary>
    /// Sets alpha on every SpriteRenderer under the hero, inactive ones included; the list is
    /// fetched again on each access.
    /// </summary>
    public void setInvise(float new_alp) {
        for (int i = 0; i < tr.GetComponentsInChildren<SpriteRenderer>(true).Length; i++) {
            Color clr = tr.GetComponentsInChildren<SpriteRenderer>(true)[i].color;
            clr.a = new_alp;
            tr.GetComponentsInChildren<SpriteRenderer>(true)[i].color = clr;
        }

    }
    public void setTriggered() { GetComponent<BoxCollider2D>().isTrigger = true; }
    public void die() {
        if (MyConst.isSound) sDie.Play();
    }
    /// <summary>
    /// Speed magnitude; for example, velocity (3, 4) gives 5.
    /// </summary>
    public float getVelocity() {
        return Mathf.Sqrt(rb.velocity.x * rb.velocity.x + rb.velocity.y * rb.velocity.y);
    }
}
