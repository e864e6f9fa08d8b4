using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stand-in for the order building view (BuildingView.cs, not joined: it is written against
/// another game's order API): the delivery points from the children of TravArea, and the bought
/// area whose model shows the order's building. Drop this file once that one is joined.
/// </summary>
public class BuildingView : MonoBehaviour
{
    private List<BuildingPoint> pointList;
    public OrderInfo orderInfo;
    public BaseAreaBuilding areaBuilding;

    public void Init()
    {
        pointList = new List<BuildingPoint>();
        foreach (Transform _tr in transform.Find("TravArea"))
            pointList.Add(new BuildingPoint { buildingView = this, tr = _tr });
        orderInfo = OrderMgr.Instance.GetOrderInfo(MachineMgr.curWorldID);
        if (areaBuilding == null)
        {
            areaBuilding = new AreaBuilding { tr = transform };
            areaBuilding.Init();
        }
        RefreshUI();
    }

    /// <summary>
    /// Frees every point; the order has ended.
    /// </summary>
    public void Recycle()
    {
        foreach (BuildingPoint point in pointList)
            point.Reset();
        RefreshUI();
    }

    /// <summary>
    /// Reserves the nearest free point for a forklift; null when all are taken.
    /// </summary>
    public BuildingPoint GetPoint(Vector3 forkliftPos)
    {
        BuildingPoint result = null;
        foreach (BuildingPoint point in pointList)
        {
            if (!point.inUse && (result == null || Vector3.Distance(forkliftPos, point.GetPos()) < Vector3.Distance(forkliftPos, result.GetPos())))
                result = point;
        }
        if (result != null)
            result.Use();
        return result;
    }

    public void RefreshUI(bool accept = false)
    {
        areaBuilding.modelBuildingID = orderInfo.OrderBuildingID;
        areaBuilding.RefreshBuildingModel();
        areaBuilding.RefreshUI();
    }

    public void Complete(int reward)
    {
        areaBuilding.CheckComplete();
    }

    public void OutTimeBuilding()
    {
        areaBuilding.OutTimeBuilding();
    }
}
