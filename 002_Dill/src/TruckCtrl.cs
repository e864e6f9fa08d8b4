/*
 * Forwards game messages to this world's TruckCtrlView and answers questions about the trucks'
 * paths. Init subscribes the handlers and OnDestroy removes them; each handler acts only while
 * ctrlView is set, so after Recycle the messages change nothing. GetTruckPoint maps a truck state
 * and a distance along it to a point on one of the view's paths, with SetPathPoint writing the
 * shared curPoint it returns. GetFirstTruck and GetLastTruck pick trucks by their progress.
 */
using UnityEngine;

/// <summary>
/// 卡车逻辑
/// </summary>
public class TruckCtrl : SingletonMonoBehavior<TruckCtrl>
{
    /// <summary>
    /// Used without a null check by SpawnModel, StartBattle, GetSpline, AddWait, the truck getters
    /// and GetOffice, so it must be set before they run.
    /// </summary>
    public TruckCtrlView ctrlView;
    public int worldID;
    /// <summary>
    /// Result slot shared by GetTruckPoint and SetPathPoint; reset to null at the start of each
    /// query.
    /// </summary>
    private PointData curPoint;


    /// <summary>
    /// Only subscribes to messages; the trucks are built later by SpawnModel.
    /// </summary>
    public void Init()
    {
        InitMsg();
    }

    /// <summary>
    /// Lays out this world's trucks (the view builds them from the truck prefab).
    /// </summary>
    public void SpawnModel()
    {
        ctrlView.Init();
    }

    /// <summary>
    /// Leaves ctrlView null; the handlers below then leave the trucks alone.
    /// </summary>
    public void Recycle()
    {
        if (ctrlView != null)
        {
            ctrlView.Recycle();
        }

        ctrlView = null;
    }

    /// <summary>
    /// Hands the battle start to the view, which completes its opening and hides the arrow.
    /// </summary>
    public void StartBattle()
    {
        ctrlView.StartBattle();
    }

    /// <summary>
    /// Unsubscribes first, so no handler runs against a view that is being recycled.
    /// </summary>
    void OnDestroy()
    {
        ClearMsg();
        if (ctrlView != null)
        {
            ctrlView.Recycle();
        }

        ctrlView = null;
    }

    /// <summary>
    /// SandUpgrade shares the OfficeUpgrade handler; ClearMsg removes exactly the same pairs.
    /// </summary>
    private void InitMsg()
    {
        MsgCenter.AddMsg(MsgConst.OfficeUpgrade, OfficeUpgrade);
        MsgCenter.AddMsg(MsgConst.ShowAircraft, ShowAircraft);
        MsgCenter.AddMsg(MsgConst.HideAircraft, HideAircraft);
        MsgCenter.AddMsg(MsgConst.GoldChange, GoldChange);
        MsgCenter.AddMsg(MsgConst.UpgradeOfficeEffect, OfficeUpgradeEffect);
        MsgCenter.AddMsg(MsgConst.ResearchUnlock, ResearchUnlock);
        MsgCenter.AddMsg(MsgConst.TotalSpeedUp, TotalSpeedUp);
        MsgCenter.AddMsg(MsgConst.SandUpgrade, OfficeUpgrade);
    }

    private void ClearMsg()
    {
        MsgCenter.RemoveMsg(MsgConst.OfficeUpgrade, OfficeUpgrade);
        MsgCenter.RemoveMsg(MsgConst.ShowAircraft, ShowAircraft);
        MsgCenter.RemoveMsg(MsgConst.HideAircraft, HideAircraft);
        MsgCenter.RemoveMsg(MsgConst.GoldChange, GoldChange);
        MsgCenter.RemoveMsg(MsgConst.UpgradeOfficeEffect, OfficeUpgradeEffect);
        MsgCenter.RemoveMsg(MsgConst.ResearchUnlock, ResearchUnlock);
        MsgCenter.RemoveMsg(MsgConst.TotalSpeedUp, TotalSpeedUp);
        MsgCenter.RemoveMsg(MsgConst.SandUpgrade, OfficeUpgrade);
    }

    private void OfficeUpgrade(params object[] objs)
    {
        // Rebuilds truck count and path layout for the new level.
        if (null != ctrlView)
            ctrlView.RefreshTruck();
        // The water ships follow the same Sand levels as the trucks.
        if (OperationCenter.Instance.waterShipCtrl != null)
            OperationCenter.Instance.waterShipCtrl.RefreshTruck();
    }

    private void ShowAircraft(params object[] objs)
    {
        // Shows or hides the view's helicopter.
        if (null != ctrlView)
            ctrlView.ShowHelicopter(true);
    }

    private void HideAircraft(params object[] objs)
    {
        if (null != ctrlView)
            ctrlView.ShowHelicopter(false);
    }

    /// <summary>
    /// Reads the old value at objs[1] and the new one at objs[2] (doubles, after the currency type
    /// at objs[0]). The truck layout is rebuilt only
    /// when gold crosses between below 1 and at least 1, e.g. 0→5 or 5→0, and not for 5→8.
    /// </summary>
    private void GoldChange(params object[] objs)
    {
        if (null != ctrlView)
        {
            // Unboxing casts: both values must be boxed doubles, or an InvalidCastException is
            // thrown.
            double old = (double)objs[1];
            double _new = (double)objs[2];
            if (old < 1)
            {
                // From below 1, any positive new value rebuilds, so 0 to 0.5 does too.
                if (_new > 0)
                {
                    ctrlView.RefreshTruck();
                }
            }
            else
            {
                if (_new < 1)
                {
                    ctrlView.RefreshTruck();
                }
            }
        }
    }

    /// <summary>
    /// Plays the helicopter's upgrade animation.
    /// </summary>
    private void OfficeUpgradeEffect(object[] objs)
    {
        if (null != ctrlView)
        {
            ctrlView.PlayUpgradeEffect();
        }
    }

    /// <summary>
    /// Lets each truck refresh its research view.
    /// </summary>
    private void ResearchUnlock(params object[] objs)
    {
        if (null != ctrlView)
        {
            ctrlView.RefreshResearchView();
        }
    }

    /// <summary>
    /// The truck count comes from the total machine speed, so a speed change rebuilds the layout.
    /// </summary>
    private void TotalSpeedUp(params object[] objs)
    {
        if (null != ctrlView)
            ctrlView.RefreshTruck();
    }


    void Update()
    {
    }

    /// <summary>
    /// 获取卡车当前位置路径点
    /// </summary>
    public PointData GetTruckPoint(TruckState state, float distance, out float progress)
    {
        progress = 0f;
        curPoint = null;
        // A distance of 0 or less gives the path start and one past the path's length its end
        // (the two states below without that clamp sample past it); a state of no leg gives null.
        float _distance = distance;
        // Each state reads one path: LtoM ToMiddle, MtoR MiddletoRight, RtoM RightMiddle, MtoL
        // MiddletoLeft, MtoLtop MiddletoLefttop, LtopToL LefttoLeftDown, RtopToR RighttoRightDown,
        // RtoRtop MiddletoRighttop. The distance becomes a ratio of the path length, e.g. 3 on a
        // path of length 12 gives 0.25.
        if (state == TruckState.LtoM)
        {
            PathProxy path = GetSpline(TruckPathType.ToMiddle);
            if (_distance <= 0f)
            {
                SetPathPoint(path, 0, out progress);
            }
            else if (_distance > path.Length)
            {
                SetPathPoint(path, 1, out progress);
            }
            else
            {
                SetPathPoint(path, _distance / path.Length, out progress);
            }
        }
        else if (state == TruckState.MtoR)
        {
            PathProxy path = GetSpline(TruckPathType.MiddletoRight);
            if (_distance <= 0f)
            {
                SetPathPoint(path, 0, out progress);
            }
            else if (_distance > path.Length)
            {
                SetPathPoint(path, 1, out progress);
            }
            else
            {
                SetPathPoint(path, _distance / path.Length, out progress);
            }
        }
        else if (state == TruckState.RtoM)
        {
            PathProxy path = GetSpline(TruckPathType.RightMiddle);
            if (_distance <= 0f)
            {
                SetPathPoint(path, 0, out progress);
            }
            else if (_distance > path.Length)
            {
                SetPathPoint(path, 1, out progress);
            }
            else
            {
                SetPathPoint(path, _distance / path.Length, out progress);
            }
        }
        else if (state == TruckState.MtoL)
        {
            PathProxy path = GetSpline(TruckPathType.MiddletoLeft);
            if (_distance <= 0f)
            {
                SetPathPoint(path, 0, out progress);
            }
            else if (_distance > path.Length)
            {
                SetPathPoint(path, 1, out progress);
            }
            else
            {
                SetPathPoint(path, _distance / path.Length, out progress);
            }
        }
        else if (state == TruckState.MtoLtop)
        {
            PathProxy path = GetSpline(TruckPathType.MiddletoLefttop);
            if (_distance <= 0f)
            {
                SetPathPoint(path, 0, out progress);
            }
            else if (_distance > path.Length)
            {
                SetPathPoint(path, 1, out progress);
                // Past the end of the two legs up to the top, curPoint is the path's endPos rather
                // than the sampled point.
                curPoint = path.endPos;
            }
            else
            {
                SetPathPoint(path, _distance / path.Length, out progress);
            }
        }
        else if (state == TruckState.LtopToL)
        {
            PathProxy path = GetSpline(TruckPathType.LefttoLeftDown);
            if (_distance <= 0f)
            {
                SetPathPoint(path, 0, out progress);
                // At the start of the two legs down from the top, curPoint is the path's startPos
                // rather than the sampled point.
                curPoint = path.startPos;
            }
            else
            {
                SetPathPoint(path, _distance / path.Length, out progress);
            }
        }
        else if (state == TruckState.RtopToR)
        {
            PathProxy path = GetSpline(TruckPathType.RighttoRightDown);
            if (_distance <= 0f)
            {
                SetPathPoint(path, 0, out progress);
                curPoint = path.startPos;
            }
            else
            {
                SetPathPoint(path, _distance / path.Length, out progress);
            }
        }
        else if (state == TruckState.RtoRtop)
        {
            PathProxy path = GetSpline(TruckPathType.MiddletoRighttop);
            if (_distance <= 0f)
            {
                SetPathPoint(path, 0, out progress);
            }
            else if (_distance > path.Length)
            {
                SetPathPoint(path, 1, out progress);
                curPoint = path.endPos;
            }
            else
            {
                SetPathPoint(path, _distance / path.Length, out progress);
            }
        }

        return curPoint;
    }

    /// <summary>
    /// Null when the view has no path of that type; SetPathPoint then leaves curPoint null and
    /// progress 0.
    /// </summary>
    public PathProxy GetSpline(TruckPathType _type)
    {
        PathProxy path = null;
        if (ctrlView.pathDic.ContainsKey(_type))
        {
            path = ctrlView.pathDic[_type];
        }

        return path;
    }

    /// <summary>
    /// The distance argument is the ratio along the path; progress is the path's splineProgress
    /// over its length, as GetPoint leaves it.
    /// </summary>
    public void SetPathPoint(PathProxy path, float distance, out float progress)
    {
        progress = 0.0f;
        if (path != null)
        {
            PointData point = path.GetPoint(distance);

            curPoint = point;

            progress = path.splineProgress / path.Length;
        }
    }

    public void AddWait(TruckView truck)
    {
        ctrlView.AddWait(truck);
    }

    /// <summary>
    /// Returns the truck with the highest progress, the earliest one on ties (0.2, 0.7, 0.7 gives
    /// the second), inactive trucks included; null for an empty list.
    /// </summary>
    public TruckView GetFirstTruck()
    {
        TruckView ret = null;
        for (int i = 0; i < ctrlView.viewList.Count; i++)
        {
            if (ret == null)
            {
                ret = ctrlView.viewList[i];
            }
            else
            {
                if (ret.progress < ctrlView.viewList[i].progress)
                {
                    ret = ctrlView.viewList[i];
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Same scan keeping the lowest progress.
    /// </summary>
    public TruckView GetLastTruck()
    {
        TruckView ret = null;
        for (int i = 0; i < ctrlView.viewList.Count; i++)
        {
            if (ret == null)
            {
                ret = ctrlView.viewList[i];
            }
            else
            {
                if (ret.progress > ctrlView.viewList[i].progress)
                {
                    ret = ctrlView.viewList[i];
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// The view's transform serves as the office.
    /// </summary>
    public Transform GetOffice()
    {
        return ctrlView.transform;
    }
}
