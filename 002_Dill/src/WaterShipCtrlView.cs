/*
 * Sets up the water-ship lane of the second world on top of the truck controller. Init spawns the
 * sand controller, then the base setup runs. RefreshTruck lets the base lay out the ships, then
 * places, scales and initialises each one. It pairs each ship with the excavator of the same index
 * and rebuilds the loop path of PointData nodes and effect markers. Finally it refreshes the point
 * data and world data and requests the rank list. truckList and excavatorList must each be at
 * least as long as truckData.truckModel.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 运水车管理
/// </summary>
public class WaterShipCtrlView : TruckCtrlView
{
    public override void Init()
    {
        // Runs before base.Init, so the sand controller is spawned before the base setup.
        sandCtrl.Spawn(this, 0);
        base.Init();
    }

    /// <summary>
    /// No TruckCtrl recycles the water ships, so they are recycled with their view.
    /// </summary>
    private void OnDestroy()
    {
        Recycle();
    }


    public override void RefreshTruck(bool init = false)
    {
        // The ships themselves are laid out as the trucks are.
        base.RefreshTruck(init);
        // Without a list there is nothing to lay out; an empty list is stored and the rest of the
        // refresh is skipped.
        if (truckList == null)
        {
            truckList = new List<TruckView>();
            return;
        }

        OperationCenter.Instance.truckCount = truckList.Count;
        int reserveID = 0;
        int truckDataLength = truckData.truckModel.Length;

        // World state 1 selects the second row of loopPathList.
        if (GlobalData.Character.curWorldState == 1)
            reserveID = 1;

        for (int i = 0; i < truckDataLength; i++)
        {
            var tempTruckView = truckList[i];
            int tMode = truckData.truckModel[i] - 1;

            tempTruckView.transform.root.localPosition = GameSpawnData.hideVec;
            tempTruckView.gameObject.SetActive(init);
            // Three ships share each start position: ships 0 to 2 use entry 0, and ships 3 to 5
            // use entry 1.
            tempTruckView.transform.localPosition = GlobalData.GameBase.loopPathList[reserveID][i / 3].position;
            // truckModel is 1-based. Model 1 is scaled to 0.8, model 2 to 1/40 (0.025) and model 3
            // to 2; any other model keeps its scale.
            if (tMode == 0)
            {
                tempTruckView.transform.localScale = Vector3.one * 0.8f;
            }
            else if (tMode == 1)
            {
                tempTruckView.transform.localScale = Vector3.one /40f;
            }
            else if (tMode == 2)
            {
                tempTruckView.transform.localScale = Vector3.one * 2f;
            }

            // Each ship raycasts on its own layer: ship 0 uses layer 2, ship 1 layer 3, and so on.
            tempTruckView.rayMask = 1 << (i + 2);
            tempTruckView.Init();
            Transform trMax = tempTruckView.transform.Find("Truck/Body/Bucket/MaxWater");
            Transform trMin = tempTruckView.transform.Find("Truck/Body/Bucket/MinWater");
            if (trMax != null)
                trMax.gameObject.SetActive(false);
            if (trMin != null)
                trMin.gameObject.SetActive(false);
        }

        // Three offsets of half a unit: straight up, diagonally up and back, and straight back.
        fp = new Vector3[3];
        fp[0] = Vector3.up * .5f;
        fp[1] = Vector3.up * .25f + Vector3.back * .25f;
        fp[2] = Vector3.back * .5f;

        for (int j = 0; j < truckDataLength; j++)
        {
            // Each truck is paired with the excavator of its own index. excavatorList must be at
            // least as long as truckModel.
            int i = j;
            var tempTruckView = truckList[i];

            tempTruckView.targetExcavator = containerView.excaContainer.excavatorList[i];
            containerView.excaContainer.excavatorList[i].trucker = tempTruckView;
            // The excavator takes the model entry of its own index from the truck container.
            containerView.excaContainer.excavatorList[i].truckModel = containerView.truckContainer.truckList[i].truckData.truckModel[i];
        }

        sandParticlePath = new List<PointData>(truckDataLength);

        // An existing list is cleared here, so the Count == 0 branch below always runs and the
        // path is rebuilt on every refresh: the old points and markers go, and the first new point
        // links to startPoint again.
        if (loopPath == null)
            loopPath = new List<PointData>(60);
        else
            ClearLoopPath();

        if (loopPath.Count == 0)
        {
            for (int i = 0; i < truckDataLength; i++)
            {
                // Each ship's "pos1" marker inside its box; a ship without one makes Find return
                // null here.
                sandParticlePath.Add(containerView.truckContainer.truckList[i].truckBox.Find("pos1").GetComponent<PointData>());
            }
            startPoint = transform.Find("StartPoint").GetComponent<PointData>();
            for (int i = 0; i < GlobalData.GameBase.pathPoint.Count; i++)
            {
                var obj = new GameObject();
                obj.layer = 11;
                obj.transform.SetParent(loopParent);
                obj.transform.localPosition = GlobalData.GameBase.pathPoint[i].position;
                var pointData = currData = obj.AddComponent<PointData>();

                // Only a point made while lastData is null is linked both ways to startPoint,
                // which makes it the head of the loop.
                if (lastData == null)
                {
                    startPoint.nextData = lastData = currData;
                    currData.lastData = startPoint;
                }

                loopPath.Add(pointData);

                // Points flagged with fx get a layer 9 marker under a lazily made fxParent. The
                // point's world position becomes the marker's local position.
                if (GlobalData.GameBase.pathPoint[i].fx > 0)
                {
                    if (fxParent == null)
                        fxParent = new GameObject("fxParent").transform;

                    var objfxPPoint = new GameObject();
                    objfxPPoint.layer = 9;
                    objfxPPoint.transform.SetParent(fxParent);
                    objfxPPoint.transform.localPosition = pointData.transform.position;

                    fxParticlePoint.Add(objfxPPoint.AddComponent<PointData>());
                }
            }

            var btmPoint = new GameObject();
            btmPoint.transform.SetParent(fxParent);
            btmPoint.transform.ResetChildPosRot(spawnPos.transform);
            // The closing marker sits 99 units below the spawn point.
            btmPoint.transform.localPosition += new Vector3(0, -99f, 0);
            fxParticlePoint.Add(btmPoint.AddComponent<PointData>());

            Debug.LogError("LoopPath.Count:" + loopPath.Count);
        }

        // Runs after the path is rebuilt, so it sees the new loopPath and markers.
        SetPointData();

        GlobalData.WorldBase = GlobalConfig.worldDataBase.GetAsset(GlobalData.Character.worldLv);

        EventCenter.Broadcast(GameEvent.GetRankListInfo.ToString());
    }
}
