using UnityEngine;
using static RoundUtil;

public partial class LinePathProxy : MonoBehaviour
{
    // The start is a machine point: the station and line the path feeds, and the chain of points.
    [SerializeField] public PointData startPoint;
    [SerializeField] private Transform targetPoint;
    public float totalLength;
    
    public PointData curPoint;

    public PointData endPoint;

    public System.Collections.Generic.List<Transform> points = new System.Collections.Generic.List<Transform>();

    public int pathID;

    public RegionView regionView;

    /// <summary>
    /// Ends the path at tf (its PointData is the end point; null when tf is null).
    /// </summary>
    public void SetEndPoint(Transform tf)
    {
        targetPoint = tf;
        endPoint = tf != null ? tf.GetComponent<PointData>() : null;
    }
    
    /// <summary>
    /// Length is measured before Dir is normalized. Afterwards Dir is unit length, so Dir *
    /// distance moves exactly that far.
    /// </summary>
    public void Init()
    {
        var point = new PointData();
        point.Pos = startPoint.transform.localPosition;
        point.Dir = targetPoint.localPosition - startPoint.transform.localPosition;
        
        totalLength = point.Dir.magnitude;
        totalLength = RoundUp(totalLength, 1);
        
        point.Dir = point.Dir.normalized;
        point.Rot = Quaternion.LookRotation(point.Dir);
        point.Distance = 0;
        
        curPoint = point;
    }
    
    /// <summary>
    /// Needs Init first for Dir and Rot. Ignoring rounding, totalLength 12 and progress 0.25 give
    /// Distance 3, three units from the start.
    /// </summary>
    public PointData GetPoint(float progress)
    {
        progress = RoundUp(progress, 3);
        
        var point = new PointData();
        point.Pos = startPoint.transform.localPosition + curPoint.Dir * (totalLength * progress);
        point.Dir = curPoint.Dir;
        point.Rot = curPoint.Rot;
        point.Distance = totalLength * progress;

        return point;
    }
}
