using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A point of a path: position, direction and rotation; as a segment of a path it runs from pos
/// to forPos (or along its curve points), length long, linked to the next and last point, with
/// the distance a truck has passed on it.
/// </summary>
public class PointData : MonoBehaviour
{
    public Vector3 pos;
    public Quaternion rot = Quaternion.identity;
    public Vector3 Dir;
    public float Distance;
    public Vector3 forPos;
    public float length;
    public float passDis;
    public PointData nextData, lastData;
    public GlobalData.PathPoint originPoint;
    public int curPointTruckNums;
    public List<Vector3> curve;
    // As a machine point: its id, the path of its transform under the machine, and the station
    // and line a path starting here feeds; prePoint/nextPoint chain an entrance path.
    public int id;
    public string path;
    public int stationID;
    public int lineID;
    public int verticalID;
    public PointData prePoint, nextPoint;
    public float posX, posY, posZ, scaleX = 1f, scaleY = 1f, scaleZ = 1f;
    public PointData data
    {
        get { return this; }
    }

    public Vector3 Pos
    {
        get { return pos; }
        set { pos = value; }
    }

    public Quaternion Rot
    {
        get { return rot; }
        set { rot = value; }
    }

    /// <summary>
    /// The next point, its passed distance reset (or the last point going backwards).
    /// </summary>
    public PointData GetNextData(bool back)
    {
        PointData data = back ? lastData : nextData;
        data.passDis = 0;
        return data;
    }

    /// <summary>
    /// The position dis along this segment; offset is what is left of the segment.
    /// </summary>
    public Vector3 GetPonitForMove(float dis, out float offset)
    {
        offset = length - dis;
        if (curve == null)
            return Vector3.Lerp(pos, forPos, length > 0 ? dis / length : 1f);
        for (int i = 1; i < curve.Count; i++)
        {
            float seg = Vector3.Distance(curve[i - 1], curve[i]);
            if (dis <= seg || i == curve.Count - 1)
                return Vector3.Lerp(curve[i - 1], curve[i], seg > 0 ? dis / seg : 1f);
            dis -= seg;
        }
        return pos;
    }

    /// <summary>
    /// The heading dis along this segment, as negated Euler angles.
    /// </summary>
    public Vector3 GetPonitRotForMove(float dis)
    {
        Vector3 a = GetPonitForMove(Mathf.Max(0, dis - 0.1f), out float o1);
        Vector3 b = GetPonitForMove(Mathf.Min(length, dis + 0.1f), out float o2);
        return -Quaternion.LookRotation(b - a).eulerAngles;
    }
}
