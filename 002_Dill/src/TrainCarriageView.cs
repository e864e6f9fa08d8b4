using UnityEngine;

/// <summary>
/// One carriage of a train: the brick type it carries (0 while empty) and how full it shows.
/// </summary>
public class TrainCarriageView : MonoBehaviour
{
    public int curTypeID;

    public float progress;

    public bool initOrder;

    public void Reset()
    {
        curTypeID = 0;
        progress = 0;
    }

    public void Init(int _typeID, float _progress)
    {
        curTypeID = _typeID;
        progress = _progress;
    }

    public void InitOrder(int _maxType, float _scale, float _progress)
    {
        progress = _progress;
    }
}
