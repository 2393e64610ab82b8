using UnityEngine;

public class MoveTrScr : PositionMovingScr {
	public void setPos(float x, float y) {
		transform.position = new Vector3(x, y, transform.position.z);
	}

	// relative: by (x, y) from where it is
	public void moveTo(float x, float y, bool relative) {
		Vector3 pos = new Vector3(x, y, 0);
		if (relative) {
			pos += transform.position;
		}
		goTo(pos, 0);
	}
}
