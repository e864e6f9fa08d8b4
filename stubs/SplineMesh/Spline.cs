// Stand-in for the SplineMesh package's Spline: the list of nodes a road mesh is bent along
// (kept only; no mesh is built).
using System.Collections.Generic;
using UnityEngine;

namespace SplineMesh
{
    public class Spline : MonoBehaviour
    {
        public List<SplineNode> nodes = new List<SplineNode>();
    }
}
