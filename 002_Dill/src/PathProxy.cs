/*
 * Samples positions, directions and rotations along a Dreamteck spline, given a progress from 0 to
 * 1 or a distance. The two ends are read straight from the first and last control points. Points
 * in between come from moving a SplineFollower to that distance and reading its local transform.
 * Init must run first: it caches the rounded spline length and the reference point curPoint that
 * later samples aim their direction from.
 */
using Dreamteck.Splines;
using UnityEngine;
using static RoundUtil;

public partial class PathProxy : MonoBehaviour
{
    [SerializeField] private SplineComputer m_spline;
    [SerializeField] private SplineFollower m_follower;
    
    public float totalLength;
    
    public PointData curPoint;

    public float Length
    {
        get { return totalLength; }
    }

    /// <summary>
    /// The distance along the path of the last point sampled.
    /// </summary>
    public float splineProgress;

    /// <summary>
    /// Reading startPos or endPos also overwrites splineProgress, because each one calls GetPoint.
    /// </summary>
    public PointData startPos
    {
        get { return GetPoint(0); }
    }

    public PointData endPos
    {
        get { return GetPoint(1); }
    }
    
    /// <summary>
    /// GetPoint's middle branch aims Dir from curPoint.Pos, so Init must run before other GetPoint
    /// calls; Init itself starts from the path's first point.
    /// </summary>
    public void Init()
    {
        totalLength = m_spline.CalculateLength();
        totalLength = RoundUp(totalLength, 1);
        
        // The first call gives the middle branch below a start position to aim from. The second
        // stores the point a little way in, whose Dir runs from the path's start toward it.
        curPoint = GetPoint(0);
        curPoint = GetPoint(0.005f);
    }
    
    public PointData GetPoint(float progress)
    {
        // Short splines round progress down to two places, so a small value such as 0.004 becomes
        // exactly 0 and takes the start branch.
        if (m_spline.pointCount < 3)
            progress = RoundDown(progress, 2);
        else
            progress = RoundUp(progress, 3);

        var point = new PointData();

        // This exact comparison is reliable only because progress was just rounded.
        if (progress == 0)
        {
            point.Pos = m_spline.GetPointPosition(0, SplineComputer.Space.Local);
            point.Dir = (m_spline.GetPointPosition(1, SplineComputer.Space.Local) - m_spline.GetPointPosition(0, SplineComputer.Space.Local)).normalized;
            point.Rot = Quaternion.LookRotation(point.Dir);
        }
        else if (progress >= 1)
        {
            point.Pos = m_spline.GetPointPosition(m_spline.pointCount - 1, SplineComputer.Space.Local);
            point.Dir = (m_spline.GetPointPosition(m_spline.pointCount - 1, SplineComputer.Space.Local) - m_spline.GetPointPosition(m_spline.pointCount - 2, SplineComputer.Space.Local)).normalized;
            point.Rot = Quaternion.LookRotation(point.Dir);
        }
        else
        {
            // This moves the follower object itself, so sampling has a visible side effect on it.
            SetFollower(totalLength * progress);
            
            point.Pos = m_follower.transform.localPosition;
            // The direction runs from curPoint.Pos, which this class sets only in Init, not from
            // the previous sample.
            point.Dir = (point.Pos - curPoint.Pos).normalized;
            point.Rot = m_follower.transform.localRotation;
        }

        point.Distance = totalLength * progress;
        splineProgress = point.Distance;

        return point;
    }
    
    public PointData GetPoint(float distance, out float progress)
    {
        // Float division by a zero totalLength (Init not yet run) gives infinity or NaN instead of
        // throwing.
        progress = distance / totalLength;
        progress = RoundUpDecimal(progress);
        
        return GetPoint(progress);
    }
    
    private void SetFollower(float dis)
    {
        m_follower.SetDistance(dis);
    }
}
