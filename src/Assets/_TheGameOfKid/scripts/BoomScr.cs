using UnityEngine;

public class BoomScr : MonoBehaviour {

    public Vector2 spdX, spdY, spdZ;
    Rigidbody2D[] rbs;
    public float destroyTime = 4;
    /// <summary>
    /// Each child body gets a random speed and spin between the min and max of each pair. This runs
    /// in Awake, so re-enabling the object does not re-roll them.
    /// </summary>
    private void Awake() {
        foreach (Rigidbody2D a in transform.GetComponentsInChildren<Rigidbody2D>()) {
            a.velocity = new Vector2(Random.Range(spdX.x,spdX.y),Random.Range(spdY.x,spdY.y));
            a.angularVelocity = Random.Range(spdZ.x, spdZ.y);
        }
        Invoke("disactiv", destroyTime);
    }

    private void Update() {

    }
    public void disactiv() {
        gameObject.SetActive(false);
    }
}
