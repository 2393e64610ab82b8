/*
 * Static helpers for 2D math: distances that ignore z, a step that bounces between limits, the
 * angle between two points, and a point offset by length and angle.
 */
using UnityEngine;

public class MyFunc
{
    public static float dist(float x1, float y1, float x2, float y2)
    {
        return Mathf.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2));
    }

    public static float dist(Vector3 v1, Vector3 v2)
    {
        return dist(v1.x, v1.y, v2.x, v2.y);
    }

    public static float dist(Vector2 v1)
    {
        return dist(v1.x, v1.y, 0, 0);
    }

    /// <summary>
    /// Adds spd to param. On passing a limit it clamps there and flips spd through the ref, so
    /// repeated calls oscillate. Example: param 0.9, spd 0.2, max 1 returns 1 and leaves spd at
    /// -0.2.
    /// </summary>
    public static float swing(float param, float min_value, float max_value, ref float spd)
    {
        if (spd > 0)
        {
            param += spd;
            if (param > max_value)
            {
                param = max_value;
                spd *= -1;
            }
        }
        else
        {
            param += spd;
            if (param < min_value)
            {
                param = min_value;
                spd *= -1;
            }
        }
        return param;
    }

    /// <summary>
    /// Degrees from v1 to v2 with y mirrored: type 0 gives [-180, 180], and any other type gives
    /// 180 minus that, in [0, 360]. Example: v1 (0,0) and v2 (1,1) give -45, or 225 with type 1.
    /// </summary>
    public static float getAngle(Vector3 v1, Vector3 v2, int type=0)
    {
        if(type == 0)
            return Mathf.Atan2(v1.y - v2.y, v2.x - v1.x) * Mathf.Rad2Deg;

        return Mathf.Atan2(v1.y - v2.y, v2.x - v1.x) * Mathf.Rad2Deg * -1 + 180;
    }

    /// <summary>
    /// angle is in radians here, unlike getAngle's degrees; z is kept from point.
    /// </summary>
    public static Vector3 getPos(Vector3 point, float length, float angle)
    {
        Vector3 res = point;
        res.x += length * Mathf.Cos(angle);
        res.y += length * Mathf.Sin(angle);
        return res;
    }
}
