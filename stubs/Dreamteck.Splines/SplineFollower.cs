// Stand-in for Dreamteck Splines' SplineFollower: puts its object at a distance along its spline
// (local position and rotation in the spline's space); without a spline set it follows the one of
// its parent, as the editor assigns it.
using UnityEngine;

namespace Dreamteck.Splines
{
    public class SplineFollower : MonoBehaviour
    {
        public SplineComputer spline;

        public void SetDistance(float distance)
        {
            if (spline == null) spline = GetComponentInParent<SplineComputer>();
            transform.localPosition = spline.Evaluate(distance, out Vector3 direction);
            transform.localRotation = Quaternion.LookRotation(direction);
        }
    }
}
