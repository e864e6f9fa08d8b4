using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 货车生成地点
/// </summary>
public partial class TruckCtrlView : MonoBehaviour, IComponent
{
    /// <summary>
    /// Set in Init, so the last controller to run Init becomes Instance.
    /// </summary>
    public static TruckCtrlView Instance;
    public static GameObject spawnPos;
    public GameObject truckMode1, truckMode2, truckMode3; // 货车预制体
    public Transform trSP1, trSP2, trSP3;
    protected ContainerView containerView; //管理者
    public List<TruckView> truckList; // 货车列表
    public TruckGroup truckData; // 货车数据

    public virtual void Init()
    {
        Instance = this;
        spawnPos = transform.Find("SpawnPos").gameObject;
        spawnPos.SetActive(false);

        // The container is expected three levels above this object.
        containerView = transform.parent.parent.parent.gameObject.GetComponent<ContainerView>();
        RefreshTruck(true);

        EventCenter.AddListener(GameEvent.WorldChange.ToString(), WorldChange);
    }

    /// <summary>
    /// The first call with no list only creates an empty list and returns, so there are no trucks
    /// to place yet.
    /// </summary>
    public virtual void RefreshTruck(bool init = false)
    {
        if (truckList == null)
        {
            truckList = new List<TruckView>();
            return;
        }

        OperationCenter.Instance.truckCount = truckList.Count;
        int reserveID = 0;
        // The loop runs over truckModel but indexes truckList, so truckList must hold at least as
        // many entries.
        int truckDataLength = truckData.truckModel.Length;

        // World state 1 selects the second start-position list.
        if (GlobalData.Character.curWorldState == 1)
            reserveID = 1;

        for (int i = 0; i < truckDataLength; i++)
        {
            TruckView tempTruckView = truckList[i];
            int tMode = truckData.truckModel[i] - 1;

            // 卡车的模型创建位置坐标大小等赋值
            tempTruckView.transform.root.localPosition = GameSpawnData.hideVec;
            tempTruckView.gameObject.SetActive((bool)init);

            // Three trucks share each start position through integer division. Indices 0 to 2 use
            // entry 0, and 3 to 5 use entry 1.
            tempTruckView.transform.localPosition = GlobalData.GameBase.loopPathList[reserveID][i / 3].position;

            // Model ids are 1-based, and each model gets its own scale.
            if (tMode == 0)
            {
                tempTruckView.transform.localScale = Vector3.one * 0.8f;
            }
            else if (tMode == 1)
            {
                tempTruckView.transform.localScale = Vector3.one / 40f;
            }
            else if (tMode == 2)
            {
                tempTruckView.transform.localScale = Vector3.one * 2f;
            }

            // Each truck gets its own layer bit for its ray mask. i = 0 gives layer 2, so the mask
            // is 4.
            tempTruckView.rayMask = 1 << (i + 2);
            tempTruckView.Init();

        }

        fp = new Vector3[3];
        fp[0] = Vector3.up * .5f;
        fp[1] = Vector3.up * .25f + Vector3.back * .25f;
        fp[2] = Vector3.back * .5f;

        sandParticlePath = new List<PointData>(truckDataLength);
        loopPath = new List<PointData>(60);

        for (int i = 0; i < truckDataLength; i++)
        {
            sandParticlePath.Add(containerView.truckContainer.truckList[i].truckBox.Find("pos1").GetComponent<PointData>());
        }
        startPoint = transform.Find("StartPoint").GetComponent<PointData>();
        
        // One point object on layer 11 is created for each configured path point, under
        // loopParent.
        for (int i = 0; i < GlobalData.GameBase.pathPoint.Count; i++)
        {
            var obj = new GameObject();
            obj.layer = 11;
            obj.transform.SetParent(loopParent);
            obj.transform.localPosition = GlobalData.GameBase.pathPoint[i].position;
            var pointData = currData = obj.AddComponent<PointData>();
            currData.originPoint = GlobalData.GameBase.pathPoint[i];

            // Only the first created point is linked to startPoint, because lastData is set on the
            // first pass.
            if(lastData == null)
            {
                startPoint.nextData = lastData = currData;
                currData.lastData = startPoint;
                SetPointData();
            }

            loopPath.Add(pointData);

            // Points with an fx value also get a marker on layer 9 under a shared fxParent.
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
        // An extra marker 99 units below the spawn point is always appended last.
        var btmPoint = new GameObject();
        btmPoint.transform.SetParent(fxParent);
        btmPoint.transform.ResetChildPosRot(spawnPos.transform);
        btmPoint.transform.localPosition += new Vector3(0, -99f, 0);
        fxParticlePoint.Add(btmPoint.AddComponent<PointData>());

        Debug.LogError("LoopPath.Count:" + loopPath.Count);
        GlobalData.WorldBase = GlobalConfig.worldDataBase.GetAsset(GlobalData.Character.worldLv);

        EventCenter.Broadcast(GameEvent.GetRankListInfo.ToString());
    }

    public virtual void Recycle()
    {
        EventCenter.RemoveListener(GameEvent.WorldChange.ToString(), WorldChange);
        UIManager.Instance.ShowUI(UIType.SceneMask, false);
    }

    public virtual void Spawn(float offset)
    {
        OperationCenter.Instance.truckCount = truckList.Count;
        for (int i = 0; i < truckList.Count; i++)
        {
            truckList[i].gameObject.SetActive(true);
            var truckView = truckList[i];
            truckView.Spawn(offset);
        }

        SetPointData();
        GlobalData.WorldBase = GlobalConfig.worldDataBase.GetAsset(GlobalData.Character.worldLv);
    }

    #region 卡车切换
    private void WorldChange(params object[] objs)
    {
        RefreshTruck(true);
        RefreshGrassMat();
    }
    #endregion 卡车切换

    /// <summary>
    /// Places the first truckCount trucks on consecutive points, starting at startPoint, and counts
    /// the trucks on each point. truckList must hold at least truckCount entries.
    /// </summary>
    protected void SetPointData()
    {
        for (int i = 0; i < GlobalData.GameBase.truckCount; i++)
        {
            var truckView = truckList[i];

            if (i == 0)
            {
                currData = startPoint;
            }
            else
            {
                currData = currData.nextData;
            }

            truckView.transform.localPosition = currData.pos;
            truckView.transform.localRotation = currData.rot;
            currData.curPointTruckNums++;
        }
    }

    /// <summary>
    /// Applies grass material 1 to 6 by index 0 to 5. Any other index leaves the renderers
    /// unchanged and logs.
    /// </summary>
    private void RefreshGrassMat()
    {
        TruckMakeMeganTrans mmtrans;
        Material nextMat;
        foreach (var item in truckList)
        {
            mmtrans = item.gameObject.GetComponentInChildren<TruckMakeMeganTrans>();
            if (mmtrans == null)
                continue;

            nextMat = null;
            switch (GlobalData.Character.curGrassLawn)
            {
                case 0:
                    nextMat = mmtrans.grassMat1;
                    break;

                case 1:
                    nextMat = mmtrans.grassMat2;
                    break;

                case 2:
                    nextMat = mmtrans.grassMat3;
                    break;

                case 3:
                    nextMat = mmtrans.grassMat4;
                    break;

                case 4:
                    nextMat = mmtrans.grassMat5;
                    break;

                case 5:
                    nextMat = mmtrans.grassMat6;
                    break;
            }
            if (nextMat != null)
            {
                if (mmtrans != null)
                {
                    for (int i = 0; i < mmtrans.Renderss.Length; i++)
                    {
                        mmtrans.Renderss[i].sharedMaterial = nextMat;
                    }
                }

            }

            if (nextMat == null)
            {
                ToTool.log(("grass list err"));
            }
        }
    }
}
