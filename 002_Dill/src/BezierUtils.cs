using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Quadratic Bezier curves for the trucks' drive to an excavator.
/// </summary>
public static class BezierUtils
{
    private const int Segments = 20;

    /// <summary>
    /// The curve from a to c pulled toward b, as Segments + 1 points.
    /// </summary>
    public static Vector3[] MakeCurve(Vector3 a, Vector3 b, Vector3 c)
    {
        Vector3[] path = new Vector3[Segments + 1];
        for (int i = 0; i <= Segments; i++)
        {
            float t = (float)i / Segments;
            path[i] = (1 - t) * (1 - t) * a + 2 * (1 - t) * t * b + t * t * c;
        }
        return path;
    }

    /// <summary>
    /// The length of the curve measured over the given number of steps.
    /// </summary>
    public static float CalculateBezierLength(Vector3[] path, int steps)
    {
        float length = 0;
        int step = Mathf.Max(1, (path.Length - 1) / Mathf.Max(1, steps));
        for (int i = step; i < path.Length; i += step)
            length += Vector3.Distance(path[i - step], path[i]);
        return length;
    }

    /// <summary>
    /// The curve as one path segment (from its first point, after start, to an end point), to be
    /// driven from its beginning.
    /// </summary>
    public static PointData MoveOnBezier(Vector3[] path, int segment, PointData start, bool moveWheel = false)
    {
        PointData point = new PointData();
        point.curve = new List<Vector3>(path);
        point.pos = path[0];
        point.forPos = path[path.Length - 1];
        point.length = CalculateBezierLength(path, path.Length - 1);
        point.lastData = start;
        point.nextData = new PointData { pos = point.forPos, lastData = point };
        return point;
    }
}
