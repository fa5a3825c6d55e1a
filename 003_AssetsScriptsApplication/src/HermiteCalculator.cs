/*
 * Computes points on a cubic Hermite curve from two endpoints and their tangent vectors, and
 * HermiteParam bundles endpoints, tangents, an optional target object and a duration. Its fields
 * line up with GetPointByHermite's arguments.
 */
using UnityEngine;

public struct HermiteParam
{
    public Vector3  start;
    public Vector3  end;

    public GameObject   targetObject;

    public Vector3  startVec;
    public Vector3  endVec;

    public float    duration;

    public void GenerateRandomVec(float pow)
    {
        var v = this.end;

        if (this.targetObject != null)
        {
            v   = this.targetObject.transform.position;
        }

        // Both tangents follow the start-to-target line, startVec pointing away from it and endVec
        // toward it, each offset by random x and y values in [-pow, pow].
        this.startVec   = (this.start - v) + Random.Range(-pow, pow) * Vector3.right + Random.Range(-pow, pow) * Vector3.up;
        this.endVec     = (v - this.start) + Random.Range(-pow, pow) * Vector3.right + Random.Range(-pow, pow) * Vector3.up;
    }
}

public class HermiteCalculator
{
    /// <summary>
    /// Static scratch values are reused by every call instead of being allocated each time.
    /// </summary>
    static float[]  s   = new float[3];
    static Vector3  result;

    public static Vector3  GetPointByHermite(Vector3 start, Vector3 end, Vector3 startDir, Vector3 endDir, float rate)
    {
        s[0]    = Mathf.Pow(rate, 3);
        s[1]    = Mathf.Pow(rate, 2);
        s[2]    = rate;

        // The Hermite basis is expanded into powers of rate, so rate 0 gives start and rate 1
        // gives end. For example, in 1D with start 0, end 1, zero tangents and rate 0.5, the
        // result is -0.25 + 0.75 = 0.5.
        result.x    = (2 * start.x + startDir.x - 2 * end.x + endDir.x) * s[0] + (-3 * start.x - 2 * startDir.x + 3 * end.x - endDir.x) * s[1] + (startDir.x) * s[2] + (start.x);
        result.y    = (2 * start.y + startDir.y - 2 * end.y + endDir.y) * s[0] + (-3 * start.y - 2 * startDir.y + 3 * end.y - endDir.y) * s[1] + (startDir.y) * s[2] + (start.y);
        result.z    = (2 * start.z + startDir.z - 2 * end.z + endDir.z) * s[0] + (-3 * start.z - 2 * startDir.z + 3 * end.z - endDir.z) * s[1] + (startDir.z) * s[2] + (start.z);

        return result;
    }
}
