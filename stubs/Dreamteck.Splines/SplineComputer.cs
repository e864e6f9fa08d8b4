// Stand-in for Dreamteck Splines' SplineComputer: a path through control points (given in the
// prefab or scene file as "points", local to its object), measured and sampled as a polyline.
using System.Collections.Generic;
using UnityEngine;

namespace Dreamteck.Splines
{
    public class SplineComputer : MonoBehaviour
    {
        public enum Space
        {
            World,
            Local
        }

        public List<Vector3> points = new List<Vector3>();

        public int pointCount { get { return points.Count; } }

        public float CalculateLength()
        {
            float length = 0f;
            for (int i = 1; i < points.Count; i++) length += Vector3.Distance(points[i - 1], points[i]);
            return length;
        }

        public Vector3 GetPointPosition(int index, Space mode = Space.World)
        {
            return mode == Space.Local ? points[index] : transform.position + points[index];
        }

        /// <summary>The local position and direction at a distance along the path (clamped to its ends).</summary>
        internal Vector3 Evaluate(float distance, out Vector3 direction)
        {
            direction = Vector3.forward;
            for (int i = 1; i < points.Count; i++)
            {
                float seg = Vector3.Distance(points[i - 1], points[i]);
                direction = (points[i] - points[i - 1]).normalized;
                if (distance <= seg || i == points.Count - 1)
                    return Vector3.Lerp(points[i - 1], points[i], seg > 0f ? distance / seg : 1f);
                distance -= seg;
            }
            return points.Count > 0 ? points[0] : Vector3.zero;
        }
    }
}
