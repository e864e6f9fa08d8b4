/*
 * Turns a truck view into a water ship that follows the truck state machine but carries water.
 * Init replaces the truck's part lookup: the box stays visible, it uses wheels 0 to 9 by plain
 * index, and it uses the Water object as the load. SetBezier builds the approach curve to the
 * paired excavator and looks up its CheckTarget. GetExcavatorPos picks the stop point, using the
 * excavator's flow index. RefreshResearchView swaps body and wheel renders from researchMap.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 运水车view
/// </summary>
public partial class WaterShipView : TruckView
{
    public int flowIndex; // 挖机流量
    private Transform checkTarget;

    /// <summary>
    /// base.Init is not called, so mrCar and mrWheelList from the truck setup stay unset here.
    /// </summary>
    public override void Init()
    {
        if (gameObject.GetComponent<WaterShipView>() == null)
        {
            gameObject.AddComponent<WaterShipView>();
        }

        // The box stays on from the start; Loading and Recycle still switch it through ShowBox.
        truckBox.gameObject.SetActive(true);

        wheelList = new List<RotateProxy>();

        for (int i = 0; i < 10; i++)
        {
            // Unlike the truck, which skips "wheel6", this looks up every index from wheel0 to
            // wheel9.
            Transform tr = transform.Find("Truck/wheel" + i);
            if (tr != null)
            {
                RotateProxy rp = tr.GetComponent<RotateProxy>();
                if (rp == null)
                {
                    rp = tr.gameObject.AddComponent<RotateProxy>();
                }
                rp.InitProxy();

                wheelList.Add(rp);
            }
        }

        trSand = transform.Find("Truck/Body/Bucket/Water");
        trSand.SetActive(false);

    }

    public override void Recycle()
    {
        base.Recycle();
    }

    public override void RefreshData()
    {
        base.RefreshData();
    }

    public override void Spawn(float offset)
    {
        base.Spawn(offset);
    }


    /// <summary>
    /// Runs the same state dispatch as the truck's update, but without its per-frame research
    /// sphere updates.
    /// </summary>
    private void Update()
    {
        switch (m_state)
        {
            case TruckState.FreeWalk:
                Move();
                break;
            case TruckState.ToDrift:
                MoveInPath();
                break;
            case TruckState.Drift:
                Loading();
                break;
            case TruckState.DriftToExcavator:
                MoveInPath();
                break;
            case TruckState.Transport:
            case TruckState.Exit:
                MoveOnPath();
                break;
        }
        Update_SandOp();
    }


    public override void SetBezier()
    {
        ExcavatorView targetExcavatorView = targetExcavator.GetComponent<ExcavatorView>();
        Vector3 target = targetExcavatorView.transform.position + targetExcavatorView.offset;

        // Excavator type 2 is approached 1.5 units along world forward; any other type one unit
        // along its own forward.
        if (targetExcavatorView.excavatorData.excavatorTypeId == 2)
            target += Vector3.forward * 1.5f;
        else
            target += targetExcavatorView.transform.forward + new Vector3(0, 0, 0);

        Vector3 opDir = transform.forward;
        opDir.Normalize();

        float bezierLength = Vector3.Distance(transform.position, target) * 0.3f;
        // The control point is the midpoint on the y = 0 plane, pulled back along the ship's
        // facing by 0.3 of the distance. For example, a distance of 10 while facing +z puts it 3
        // units toward -z of the midpoint.
        Vector3 controll = new Vector3((target.x + transform.position.x) / 2, 0, (target.z + transform.position.z) / 2) - (opDir * bezierLength);

        bezierPath = BezierUtils.MakeCurve(transform.position, controll, target);

        progress = 0;

        // The starting node IsEx is linked both ways to the first curve node so the path walk can
        // step back to it.
        curPoint = BezierUtils.MoveOnBezier(bezierPath, 1, IsEx);

        IsEx.nextData = curPoint;
        curPoint.lastData = IsEx;

        // The lookup is by excavator type, so each type's model needs a matching "CheckTarget<n>"
        // child; otherwise the excavator's name is logged.
        checkTarget = targetExcavator.transform.Find("CheckTarget" + targetExcavator.excavatorData.excavatorTypeId);

        if (checkTarget == null)
        {
            UnityEngine.Debug.LogError(">>" + targetExcavator.transform.name);
        }
    }

    public override Vector3 GetExcavatorPos()
    {
        ExcavatorView eView = targetExcavator.GetComponent<ExcavatorView>();
        ExcavatorData eData = eView.excavatorData;
        Vector3 vec;
        // 说明两边的挖机流量不同 需要用对应比对的挖机前方来获取
        if (eData.flowIndex != this.flowIndex)
        {
            var design = GlobalConfig.GetRightDesign(flowIndex, eData.flowIndex);
            vec = design.pos;
            vec.z = transform.position.z;
        }
        else
        {
            // Half a unit to the excavator's side (its forward crossed with up), at the ship's
            // height.
            vec = targetExcavator.transform.position + Vector3.Cross(targetExcavator.transform.forward, Vector3.up) * 0.5f;
            vec.y = transform.position.y;
        }
        // 这里也需根据挖机流量进行修改前方点的位置
        vec.z -= 1f;
        return vec;
    }

    public override void RefreshResearchView()
    {
        // The body proxy is looked up under the ship's root, not under "Truck".
        Transform tr = transform.Find("0001");
        ResearchChangeProxy rcp = null;
        if (tr != null)
        {
            rcp = tr.GetComponent<ResearchChangeProxy>();
        }
        if (rcp != null)
        {
            if (GlobalConfig.researchMap.ContainsKey(rcp.index))
            {
                ResearchAsset asset = GlobalConfig.researchMap[rcp.index];
                rcp.SetRender(asset.material, asset.mesh);
            }
            else
            {
                rcp.ResetRender();
            }
        }


        for (int i = 0; i < 10; i++)
        {
            // Only wheels with a "0002" child that has a proxy are refreshed; as the body, one
            // whose index has no entry falls back to its default render.
            tr = transform.Find("Truck/wheel" + i + "/0002");
            if (tr == null)
            {
                continue;
            }
            rcp = tr.GetComponent<ResearchChangeProxy>();
            if (rcp == null)
            {
                continue;
            }

            if (GlobalConfig.researchMap.ContainsKey(rcp.index))
            {
                ResearchAsset asset = GlobalConfig.researchMap[rcp.index];
                rcp.SetRender(asset.material, asset.mesh);
            }
            else
            {
                rcp.ResetRender();
            }
        }
    }
}
