// Stand-in for the SplineMesh package's SplineNode: a position and a direction.
using UnityEngine;

namespace SplineMesh
{
    public class SplineNode
    {
        public Vector3 Position;
        public Vector3 Direction;

        public SplineNode(Vector3 position, Vector3 direction)
        {
            Position = position;
            Direction = direction;
        }
    }
}
