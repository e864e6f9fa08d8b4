/*
 * Builds and runs one machine in the world given by worldID. Init looks up its MachineInfo, spawns
 * the layout and forklifts for the stored machine and forklift levels, then hands each child
 * MachineEntranceView this controller and its index. RefreshModel and RefreshForklift turn
 * serialized transform lists into spawned prefabs, stations, a crane Animator and forklifts on
 * their lines, and they place the unlock arrow. The crane's animation events arrive in
 * AnimatorEvent and drive the entrances and the target truck, and ProductItem is reached from
 * MachineBrickView when a brick finishes. RefreshMachine rebuilds by calling Recycle then Init,
 * and Recycle needs an earlier Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;

public class MachineCtrlView : MonoBehaviour
{
    public virtual void Init()
    {
        this.meshSurface = base.GetComponent<NavMeshSurface>();
        // Find gives null when no entry has this worldID. The lines below read curMachineInfo
        // without a check, so MachineData.machineList must hold an entry for each machine.
        this.curMachineInfo = MachineData.machineList.Find((MachineInfo _info) => _info.worldID == this.worldID);
        // The lists, the arrow and the levels the models are built for.
        this.machineList = this.machineList ?? new List<MachineView>();
        this.stationList = this.stationList ?? new List<StationView>();
        this.forkliftList = this.forkliftList ?? new List<ForkliftView>();
        this.waitTruckList = this.waitTruckList ?? new List<TruckView>();
        // Entrances are gathered afresh on each Init, inactive ones included. Their list order
        // becomes the index each one gets below, and that index also picks its StationView in
        // stationList.
        this.entranceList = base.GetComponentsInChildren<MachineEntranceView>(true).ToList<MachineEntranceView>();
        this.m_arrow = base.GetComponentInChildren<ArrowProxy>(true);
        // These levels index machineModel and forkliftModel in the two refresh methods.
        this.machineLv = this.curMachineInfo.GetData(MachineDataType.MachineLv).Lv;
        this.forkliftLv = this.curMachineInfo.GetData(MachineDataType.ForkliftCount).Lv;
        // Model before forklifts: RefreshModel reads forkliftList.Count to decide whether the
        // crane starts frozen; the list is empty here (first build, or Recycle cleared it), so the
        // crane waits frozen until MachineCtrl.StartBattle sets it working.
        this.RefreshModel();
        this.RefreshForklift();
        // The entrances and the crane's event receiver come with the models just built.
        for (int i = 0; i < this.entranceList.Count; i++)
        {
            this.entranceList[i].ctrlView = this;
            this.entranceList[i].Init(i);
        }
        // animEvent is looked up only after the layout is spawned, and Recycle depends on it being
        // non-null.
        this.animEvent = base.GetComponentInChildren<ProduceAnimEvent>(true);
        this.animEvent.Init();
    }

    public void Recycle()
    {
        // Each child is recycled and its list emptied, so the next build starts from none.
        for (int i = 0; i < this.machineList.Count; i++)
        {
            this.machineList[i].Recycle();
        }
        this.machineList.Clear();
        for (int j = 0; j < this.stationList.Count; j++)
        {
            this.stationList[j].Recycle();
        }
        this.stationList.Clear();
        for (int k = 0; k < this.forkliftList.Count; k++)
        {
            this.forkliftList[k].Recycle();
        }
        this.forkliftList.Clear();
        // animEvent is set to null here; Init finds it again on the rebuilt crane.
        this.animEvent.Recycle();
        this.animEvent = null;
        // The models the layout spawned go too; Init spawns those of the new levels.
        EffectHandler.RecycleDynamic(base.transform);
    }

    private void RefreshModel()
    {
        // Stations of the previous build are recycled first; the loop below creates one per Skew
        // entry.
        for (int i = 0; i < this.stationList.Count; i++)
        {
            this.stationList[i].Recycle();
        }
        this.stationList.Clear();
        this.craneDummy = base.transform.Find("Prefab_Crane_001/Prefab_Dummy_001/DummyPoint");
        // The string for the current machineLv is decoded into entries, each with a prefab name, a
        // component name and a transform path (tfName). The list is local, so renaming entries
        // below affects only this pass.
        List<TransformData> list = GameMethodData.DeserializeTransformArray(this.curMachineInfo.machineModel[this.machineLv]);
        int num = 0;
        int count = this.curMachineInfo.machinePoint.Count;
        for (int j = 0; j < list.Count; j++)
        {
            // An entry is spawned only when this object has no component named by its
            // componentName. Each spawned copy gets the entry's transform applied.
            if (!(base.gameObject.GetComponent(list[j].componentName) != null))
            {
                GameObject gameObject = EffectHandler.SpawnDynamic(list[j].prefabName, base.transform, 0, default(Vector3));
                GameMethodData.ApplyTransform(gameObject.transform, list[j], "");
            }
            // num is shared by Point and Skew entries, so together they consume machinePoint in
            // list order and stop at its count. For example, with 3 points and entries Point,
            // Skew, Skew, Skew, the last Skew makes no station.
            if (list[j].prefabName.Contains("Prefab_Point"))
            {
                if (num < count)
                {
                    PointData targetPoint = this.curMachineInfo.machinePoint[num];
                    // Every entrance whose path ends on this point's id has its end moved to the
                    // Transform found at the point's path.
                    List<MachineEntranceView> list2 = this.entranceList.FindAll((MachineEntranceView _entrance) => _entrance.path.endPoint.data.id == targetPoint.id || _entrance.path.endPoint.data.id == targetPoint.id);
                    for (int k = 0; k < list2.Count; k++)
                    {
                        list2[k].path.SetEndPoint(base.transform.Find(targetPoint.path));
                    }
                    num++;
                }
                // Renaming to "1" matches none of the later name checks, so each entry is handled
                // by one branch at most.
                list[j].prefabName = "1";
            }
            if (list[j].prefabName.Contains("Prefab_Skew"))
            {
                if (num < count)
                {
                    Transform transform = base.transform.Find(list[j].tfName);
                    if (transform != null)
                    {
                        StationView stationView = ObjectHandler.CreateDynamicObject<StationView>("View/Maps/StationView");
                        stationView.Init(transform, base.gameObject, this.animCrane, this);
                        this.stationList.Add(stationView);
                        if (this.animCrane != null)
                        {
                            // animCrane here is whatever an earlier Crane entry or the previous
                            // build left. Each new station starts its Crane_Stop state at a random
                            // normalized time.
                            this.animCrane.Play("Crane_Stop", 0, UnityEngine.Random.Range(0f, 1f));
                        }
                    }
                    num++;
                }
                list[j].prefabName = "1";
            }
            if (list[j].prefabName.Contains("Prefab_Crane"))
            {
                // The crane Animator is the child, inactive ones included, whose object name
                // equals the entry's prefab name.
                this.animCrane = base.transform.GetComponentsInChildren<Animator>(true).ToList<Animator>().Find((Animator _anim) => _anim.name == list[j].prefabName);
                if (this.forkliftList.Count == 0)
                {
                    this.animCrane.Play("Crane_Stop");
                    // Update(0) applies the Crane_Stop pose at once, and speed 0 then holds it
                    // there.
                    this.animCrane.Update(0f);
                    this.animCrane.speed = 0f;
                }
                list[j].prefabName = "1";
            }
        }
        // A rebuild drops the target truck, so AnimatorEvent's Hide and Loop cases do nothing
        // until one is set again.
        this.targetTruck = null;
        // m_center falls back from Point_20 to Point_26 to the first station, and stays null when
        // none of them exists.
        this.m_center = base.transform.Find("Point_20");
        if (this.m_center == null)
        {
            this.m_center = base.transform.Find("Point_26");
        }
        if (this.m_center == null && this.stationList.Count > 0)
        {
            this.m_center = this.stationList[0].transform;
        }
        RegionView regionView = GoldData.regionList.Find((RegionView _region) => _region.worldID == this.worldID);
        ArrowProxy arrowProxy = this.m_arrow;
        bool temp;
        if (regionView == null)
        {
            temp = false;
        }
        else
        {
            RegionModel regionModel = regionView.model;
            // The arrow shows when the region has no model or is locked; with no region it is
            // hidden.
            temp = (regionModel == null || !regionModel.isUnlock);
        }
        arrowProxy.gameObject.SetActive(temp);
        // Arrow placement: an isOpen that is explicitly false puts the arrow on the region with
        // regionUnlockID 0. Otherwise, when the region lists tiles, it goes to a locked tile. With
        // neither, its position is left as it was.
        if (regionView != null && this.m_arrow != null)
        {
            RegionModel regionModel2 = regionView.model;
            bool? flag;
            if (regionModel2 == null)
            {
                flag = null;
            }
            else
            {
                bool? isOpen = regionModel2.isOpen;
                if (isOpen == null)
                {
                    flag = null;
                }
                else
                {
                    flag = new bool?(!isOpen.GetValueOrDefault());
                }
            }
            bool? flag2 = flag;
            // GetValueOrDefault makes a null model or a null isOpen count as false, so only isOpen
            // == false takes this branch.
            if (flag2.GetValueOrDefault())
            {
                this.curMachineInfo.regionUnlockID = 0;
                this.m_arrow.transform.position = regionView.transform.position;
                this.m_arrow.Init(this.worldID, 5);
            }
            else if (regionView.model.tile != null && regionView.model.tile.Count > 0)
            {
                // Of the region's tiles, the locked ones (isUnlock set and false) are ordered by
                // belongTileID, and the first with no belongTileID is taken.
                List<TileView> tiles = (from _tile in GoldData.tileList
                                        where regionView.model.tile.Contains(_tile.worldID)
                                        select _tile).ToList<TileView>();
                TileView firstTile = tiles.FindAll((TileView _tile) => _tile.model.isUnlock != null && !_tile.model.isUnlock.Value).OrderBy(delegate (TileView _tile)
                {
                    TileModel model = _tile.model;
                    return (model == null) ? null : model.belongTileID;
                }).FirstOrDefault((TileView _tile) => _tile.model.isUnlock != null && _tile.model.belongTileID == null);
                TileModel tileModel = (firstTile == null) ? null : firstTile.model;
                // No such tile, or no tile found by its id, falls back to the region position as
                // in the branch above.
                if (tileModel == null)
                {
                    this.m_arrow.transform.position = regionView.transform.position;
                    this.m_arrow.Init(this.worldID, 5);
                }
                else
                {
                    TileView tile = TileData.GetTile(tileModel.id, false);
                    if (tile == null)
                    {
                        this.m_arrow.transform.position = regionView.transform.position;
                        this.m_arrow.Init(this.worldID, 5);
                    }
                    else
                    {
                        // regionUnlockID records the tile, and the arrow's Init takes it with 4,
                        // where the region cases pass worldID with 5.
                        this.curMachineInfo.regionUnlockID = tile.worldID;
                        // Districts 8, 9 and 10 get fixed offsets and yaw from the tile, with
                        // district 9 split on whether the tile name contains "A". Any other
                        // district places the arrow on the tile unrotated.
                        if (tile.model.district == 8)
                        {
                            this.m_arrow.transform.position = tile.transform.position + new Vector3(-9f, 0f, 17f);
                            this.m_arrow.transform.rotation = Quaternion.Euler(0f, -60f, 0f);
                        }
                        else if (tile.model.district == 9)
                        {
                            if (tile.model.name.Contains("A"))
                            {
                                this.m_arrow.transform.position = tile.transform.position + new Vector3(18f, 0f, -5f);
                                this.m_arrow.transform.rotation = Quaternion.Euler(0f, -150f, 0f);
                            }
                            else
                            {
                                this.m_arrow.transform.position = tile.transform.position + new Vector3(-25f, 0f, -5f);
                                this.m_arrow.transform.rotation = Quaternion.Euler(0f, -150f, 0f);
                            }
                        }
                        else if (tile.model.district == 10)
                        {
                            this.m_arrow.transform.position = tile.transform.position + new Vector3(25f, 0f, 12f);
                            this.m_arrow.transform.rotation = Quaternion.Euler(0f, -120f, 0f);
                        }
                        else
                        {
                            this.m_arrow.transform.position = tile.transform.position;
                            this.m_arrow.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                        }
                        this.m_arrow.Init(this.curMachineInfo.regionUnlockID, 4);
                    }
                }
            }
        }
        // The NavMesh is rebaked after the layout changes, but only when the info asks for it.
        if (this.curMachineInfo.needRebake)
        {
            ObjectHandler.BakeMeshSurface(this.meshSurface, true);
        }
    }

    private void RefreshForklift()
    {
        for (int i = 0; i < this.forkliftList.Count; i++)
        {
            this.forkliftList[i].Recycle();
        }
        this.forkliftList.Clear();
        // First pass: spawn the pieces for forkliftLv and remember the Transform of the PointToast
        // entry as forkliftPoint. Every entry is renamed to "1".
        List<TransformData> list = GameMethodData.DeserializeTransformArray(this.curMachineInfo.forkliftModel[this.forkliftLv]);
        int num = 0;
        for (int j = 0; j < list.Count; j++)
        {
            if (!(base.gameObject.GetComponent(list[j].componentName) != null))
            {
                GameObject gameObject = EffectHandler.SpawnDynamic(list[j].prefabName, base.transform, 0, default(Vector3));
                GameMethodData.ApplyTransform(gameObject.transform, list[j], "");
            }
            if (list[j].prefabName.Contains("Prefab_PointToast"))
            {
                this.forkliftPoint = base.transform.Find(list[j].tfName);
            }
            list[j].prefabName = "1";
        }
        // The list is decoded again because the first pass overwrote every prefabName, and the
        // second pass needs the names to find ForkliftView entries.
        list = GameMethodData.DeserializeTransformArray(this.curMachineInfo.forkliftModel[this.forkliftLv]);
        // Each descendant named Prefab_Line_00 is one forklift line, taken in hierarchy order.
        this.forkliftLineList = base.transform.GetComponentsInChildren<Transform>(true).ToList<Transform>().FindAll((Transform _tf) => _tf.name == "Prefab_Line_00");
        List<ForkliftView> list2 = this.forkliftList;
        this.forkliftList = new List<ForkliftView>();
        for (int k = 0; k < list.Count; k++)
        {
            if (!(base.gameObject.GetComponent(list[k].componentName) != null))
            {
                if (list[k].prefabName.Contains("Prefab_ForkliftView"))
                {
                    if (num < this.forkliftLineList.Count)
                    {
                        ForkliftView forklift = ObjectHandler.CreateDynamicObject<ForkliftView>("View/Maps/ForkliftView");
                        forklift.Init(this.machineLv);
                        // When an old forklift with the same index is found, the new one takes its
                        // position and rotation, an effect plays on it and the old one is
                        // recycled.
                        ForkliftView forkliftView = list2.Find((ForkliftView _forklift) => _forklift.index == num);
                        if (forkliftView != null)
                        {
                            forklift.transform.position = forkliftView.transform.position;
                            forklift.transform.rotation = forkliftView.transform.rotation;
                            EffectHandler.SpawnDisappear("Prefab_Base_SmallLittleBit_Order_02", 5, 2f, -0.33f, null, forklift.transform, 1f, 0, 0, 0f, 0f, 0f, 0f, 0f, 0f);
                            forkliftView.Recycle();
                        }
                        // The forklift runs between the line's Prefab_Point0 and Prefab_Point1
                        // children.
                        forklift.SetPoint(this.forkliftLineList[num].Find("Prefab_Point0"), this.forkliftLineList[num].Find("Prefab_Point1"));
                        this.forkliftList.Add(forklift);
                    }
                    else
                    {
                        DebugTools.LogError("forklift Line Error Index");
                    }
                    num++;
                }
                // The other pieces were spawned in the first pass.
            }
        }
        // Trucks waiting for forklifts are dropped along with the old forklifts.
        this.waitTruckList.Clear();
    }

    /// <summary>
    /// Called with the crane animation's event type. Spawn starts models on idle entrances, Start
    /// restarts them on busy ones, Hide loads bricks into targetTruck, and Loop may add base
    /// bricks. Hide and Loop need a target truck.
    /// </summary>
    public void AnimatorEvent(ProductAnimType type)
    {
        switch (type)
        {
            case ProductAnimType.Spawn:
                this.StartSpawnBrick();
                return;
            case ProductAnimType.Start:
                {
                    for (int i = 0; i < this.entranceList.Count; i++)
                    {
                        if (this.entranceList[i].inProduct)
                        {
                            this.entranceList[i].SpawnModel();
                        }
                    }
                    return;
                }
            case ProductAnimType.Hide:
                {
                    if (this.targetTruck == null)
                    {
                        return;
                    }
                    for (int j = 0; j < this.entranceList.Count; j++)
                    {
                        if (this.entranceList[j].inProduct)
                        {
                            if (this.entranceList[j].brickTypeID == 0)
                            {
                                // Random.Range with ints excludes the upper bound, so type 0
                                // entrances add 3 or 4 bricks and type 2 entrances add 1 or 2.
                                this.targetTruck.TransferBricks(0, UnityEngine.Random.Range(3, 5));
                                continue;
                            }
                            if (this.entranceList[j].brickTypeID == 2)
                            {
                                this.targetTruck.TransferBricks(2, UnityEngine.Random.Range(1, 3));
                            }
                        }
                    }
                    return;
                }
            case ProductAnimType.Loop:
                {
                    if (this.targetTruck == null)
                    {
                        return;
                    }
                    // The draw offers only the outcome 1, weighted by this world's baseChance; a
                    // positive result produces one base brick.
                    int baseBrickCount = Tools.GetRandomIntByPercentage(1f, new int[]
                    {
                        1
                    }, new float[]
                    {
                        DataHandler.Instance.PlayerData.buildLevelPoint.baseChance[this.worldID]
                    }, null);
                    if (baseBrickCount > 0)
                    {
                        ProductBaseBrick();
                    }
                    // A second base brick needs the matching skill unlock and costs one
                    // modelAirCount.
                    if ((baseBrickCount == 1 && MachineData.skillUnlockID2 == 1) || (baseBrickCount == 2 && MachineData.skillUnlockID3 == 1))
                    {
                        EnergyData.modelAirCount--;
                        ProductBaseBrick();
                        return;
                    }
                    break;
                }
            default:
                return;
        }
    }

    public virtual void UnloadTruck(TruckView _truck)
    {
        // The work runs in the truck's callback, not now: gold is added, free forklift lines get
        // forklifts, then the truck joins waitTruckList and the task is counted.
        _truck.UnloadSeeSceneCallback(delegate ()
        {
            GoldData.AddGoldByOrder(_truck, this);
            if (this.forkliftLineList == null)
            {
                return;
            }
            for (int i = 0; i < this.forkliftLineList.Count; i++)
            {
                // A line gets a new forklift only if no forklift has its index and trucks are
                // already waiting. The check runs before this truck is added, so with an empty
                // list the first unload spawns none and the second fills the free lines.
                if (this.forkliftList.Find((ForkliftView _forklift) => _forklift.index == i) == null && this.waitTruckList.Count > 0)
                {
                    ForkliftView forkliftView = ObjectHandler.CreateDynamicObject<ForkliftView>("View/Maps/ForkliftView");
                    forkliftView.Init(this.machineLv);
                    forkliftView.SetPoint(this.forkliftLineList[i].Find("Prefab_Point0"), this.forkliftLineList[i].Find("Prefab_Point1"));
                    this.forkliftList.Add(forkliftView);
                }
            }
            this.waitTruckList.Add(_truck);
            TaskData.TaskCheck(TaskType.UnloadTruck, 1, -1, -1, this.curMachineInfo.worldID);
        });
    }

    /// <summary>
    /// Caches how many Point_Sand objects sit below this machine. AutoAreaAddSand reads the cached
    /// count before refreshing it.
    /// </summary>
    public void CheckSand()
    {
        this.m_sandCount = GameMethodData.GetGameObjectCountInChildren(base.transform, "Point_Sand");
    }

    private void StartSpawnBrick()
    {
        GameManager instance = GameManager.Instance;
        bool flag;
        if (instance == null)
        {
            flag = false;
        }
        else
        {
            TutorialHandler tutorialHandler = instance.TutorialHandler;
            bool? flag2;
            if (tutorialHandler == null)
            {
                flag2 = null;
            }
            else
            {
                TutorialModel curModel = tutorialHandler.curModel;
                flag2 = ((curModel != null) ? new bool?(curModel.isCoding) : null);
            }
            bool? flag3 = flag2;
            bool flag4 = true;
            // Spawning goes ahead only when a GameManager exists and the current tutorial model is
            // not coding. A missing tutorial handler or model counts as not coding.
            flag = !(flag3.GetValueOrDefault() == flag4 & flag3 != null);
        }
        if (flag)
        {
            // Only entrances not already producing start a new cycle.
            this.entranceList.FindAll((MachineEntranceView _entrance) => _entrance.inProduct == false).ForEach(delegate (MachineEntranceView _entrance)
            {
                _entrance.SpawnModel();
            });
        }
    }

    /// <summary>
    /// With a target truck, the first cached entrance of brick type 2 makes the base brick and
    /// landscape points are added.
    /// </summary>
    public void ProductBaseBrick()
    {
        if (this.targetTruck != null)
        {
            MachineEntranceView machineEntranceView = this.entranceList.Find((MachineEntranceView _entrance) => _entrance.brickTypeID == 2);
            if (machineEntranceView != null)
            {
                machineEntranceView.ProductBaseBrick();
                DataHandler.Instance.PlayerData.landscapePoints.AddPoint(this.worldID, "A1", 5);
            }
        }
    }

    /// <summary>
    /// Returns null past the end of forkliftList; index must not be negative.
    /// </summary>
    public ForkliftView GetForklift(int index = 0)
    {
        ForkliftView forklift;

        if (this.forkliftList.Count > index)
        {
            forklift = this.forkliftList[index];
        }
        else
        {
            forklift = null;
        }
        return forklift;
    }

    /// <summary>
    /// With three or fewer station views the hint is shown on every call. Beyond that it is shown
    /// once per world, recorded in playOtherArrow, and with 3 instead of 0 as its third argument.
    /// </summary>
    public void RefreshArrow()
    {
        if (StationData.GetStationViewNumber() <= 3)
        {
            NoticeHandler.Instance.AddArrowHint(this.m_center, ArrowProxy.ArrowType.OtherArrow, 0f, "");
        }
        else if (!DataHandler.Instance.PlayerData.playOtherArrow.Contains(this.worldID))
        {
            DataHandler.Instance.PlayerData.playOtherArrow.Add(this.worldID);
            NoticeHandler.Instance.AddArrowHint(this.m_center, ArrowProxy.ArrowType.OtherArrow, 3f, "");
        }
    }

    /// <summary>
    /// Sand accumulates per machine. At 8 or more the count resets to 0 without carrying the excess
    /// (6 plus 3 leaves 0), and only Prefab_Sand_020 stays enabled among the listed sand objects.
    /// </summary>
    public void AutoAreaAddSand(int count)
    {
        this.curMachineInfo.autoSandNum += count;
        if (this.curMachineInfo.autoSandNum >= 8)
        {
            this.curMachineInfo.autoSandNum = 0;
            ForklifttData.isSandUpgraded = true;
            MachineCtrlUIProxy machineCtrlUIProxy = ObjectHandler.FindDynamicObject<MachineCtrlUIProxy>(string.Format("View/Proxies/UIStationPaintingProxy_{0}", this.worldID));
            if (machineCtrlUIProxy != null)
            {
                // m_sandCount still holds the value from the last CheckSand here, since CheckSand
                // runs further down.
                machineCtrlUIProxy.RefreshSand(this.m_sandCount + 1);
            }
            GameMethodData.EnableShortcutsByGameObjectName(base.transform, "Prefab_Sand_020", true);
            GameMethodData.EnableShortcutsByGameObjectName(base.transform, "Prefab_Sand_021", false);
            GameMethodData.EnableShortcutsByGameObjectName(base.transform, "Prefab_Sand_030", false);
            GameMethodData.EnableShortcutsByGameObjectName(base.transform, "Prefab_Sand_031", false);
            GameMethodData.EnableShortcutsByGameObjectName(base.transform, "Prefab_Sand_040", false);
            GameMethodData.EnableShortcutsByGameObjectName(base.transform, "Prefab_Sand_041", false);
            GameMethodData.EnableShortcutsByGameObjectName(base.transform, "Prefab_Sand_030_A", false);
            GameMethodData.EnableShortcutsByGameObjectName(base.transform, "Prefab_Sand_031_A", false);
            GameMethodData.EnableShortcutsByGameObjectName(base.transform, "Prefab_Sand_040_A", false);
            GameMethodData.EnableShortcutsByGameObjectName(base.transform, "Prefab_Sand_041_A", false);
            GameMethodData.EnableShortcutsByGameObjectName(base.transform, "Prefab_Sand_030_B", false);
            GameMethodData.EnableShortcutsByGameObjectName(base.transform, "Prefab_Sand_031_B", false);
            GameMethodData.EnableShortcutsByGameObjectName(base.transform, "Prefab_Sand_040_B", false);
            GameMethodData.EnableShortcutsByGameObjectName(base.transform, "Prefab_Sand_041_B", false);
        }
        // The effects below are placed at m_center, so they rely on RefreshModel having found one.
        this.RefreshArrow();
        this.CheckSand();
        EffectHandler.SpawnFrozen(this.m_center, 0.3f, 0f, 0f, null);
        EffectHandler.SpawnEffect("Prefab_Paticle_Sc020_2_1", 5, 1f, 1f, null, this.m_center, 1f, 0, 0, 0f, 0f, 0f, 0f, 0f, 0f);
        EffectHandler.SpawnEffect("Prefab_Paticle_Sc020_2_2", 5, 1f, 1f, null, this.m_center, 1f, 0, 0, 0f, 0f, 0f, 0f, 0f, 0f);
    }

    public void PlayUpgradeEffect()
    {
        EffectHandler.SpawnEffect("Prefab_Paticle_UpgradeGood_01", 5, 1f, 1f, null, this.m_center, 1f, 0, 0, 0f, 0f, 0f, 0f, 0f, 0f);
        EffectHandler.SpawnEffect("Prefab_Paticle_UpgradeGood_02", 5, 2f, 1f, null, this.m_center, 1f, 0, 0, 0f, 0f, 0f, 0f, 0f, 0f);
        EffectHandler.SpawnEffect("Prefab_Paticle_UpgradeGood_03", 5, 3f, 1f, null, this.m_center, 1f, 0, 0, 0f, 0f, 0f, 0f, 0f, 0f);
        EffectHandler.SpawnEffect("Prefab_Paticle_UpgradeGood_04", 5, 3f, 1f, null, this.m_center, 1f, 0, 0, 0f, 0f, 0f, 0f, 0f, 0f);
    }

    /// <summary>
    /// The station chosen by FindForkliftTarget overrides the given stationID. With no candidate
    /// the given id is used, and an id matching no station produces nothing.
    /// </summary>
    public void ProductItem(int stationID, int lineID)
    {
        StationView stationView = this.FindForkliftTarget();
        if (stationView != null)
        {
            stationID = stationView.stationID;
        }
        StationView stationView2 = this.stationList.Find((StationView _station) => _station.stationID == stationID);
        if (stationView2 != null)
        {
            stationView2.ProductItem(lineID);
        }
    }

    /// <summary>
    /// init true skips Recycle for a first build, where there is nothing to tear down and animEvent
    /// is still null.
    /// </summary>
    public void RefreshMachine(bool init = false)
    {
        if (!init)
        {
            this.Recycle();
        }
        this.Init();
    }

    /// <summary>
    /// Scores each station that is not in use as 10 per entrance plus the bricks buffered at its
    /// entrances; in-use stations score 0. Only a strictly higher score replaces the best, so ties
    /// keep the earlier station and all-zero scores give null. For example, 2 entrances with 3
    /// bricks (23) beat 2 entrances with 1 brick (21).
    /// </summary>
    public StationView FindForkliftTarget()
    {
        StationView result = null;
        int num = 0;
        for (int i = 0; i < this.stationList.Count; i++)
        {
            int num2;
            if (this.stationList[i].isUse)
            {
                num2 = 0;
            }
            else
            {
                num2 = this.stationList[i].GetEntranceCount() * 10;
                for (int j = 0; j < this.stationList[i].entranceList.Count; j++)
                {
                    num2 += this.stationList[i].entranceList[j].bufferView.Count;
                }
            }
            if (num2 > num)
            {
                num = num2;
                result = this.stationList[i];
            }
        }
        return result;
    }

    /// <summary>
    /// The Machine upgrade window opens only while input is enabled.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        if (GameManager.Instance != null && GameManager.Instance.InputHandler != null && GameManager.Instance.InputHandler.inputEnable)
        {
            UIManager.Instance.Open(Path.MachineUpgradeWindow, LayerEnum.WindowLayer);
        }
    }

    public void RefreshResearchView()
    {
        // The station panel proxy is found by its scene path and only called while it is active.
        MachineCtrlUIProxy view = ObjectHandler.GetSingleObject<MachineCtrlUIProxy>("/UI/Default/PanelScene/PanelStationPaintingProxy", true);
        if (view != null && view.gameObject != null && view.gameObject.activeSelf)
        {
            view.RefreshResearchView();
        }
    }

    public void AcceptOrder()
    {
        MachineCtrlUIProxy view = ObjectHandler.GetSingleObject<MachineCtrlUIProxy>("/UI/Default/PanelScene/PanelStationPaintingProxy", true);
        if (view != null && view.gameObject != null && view.gameObject.activeSelf)
        {
            view.AcceptOrder();
        }
        // Forklifts are told about the order whether or not the panel is showing.
        foreach (ForkliftView forklift in forkliftList)
            forklift.AcceptOrder();
    }

    public void OrderCancel()
    {
        MachineCtrlUIProxy view = ObjectHandler.GetSingleObject<MachineCtrlUIProxy>("/UI/Default/PanelScene/PanelStationPaintingProxy", true);
        if (view != null && view.gameObject != null && view.gameObject.activeSelf)
        {
            view.OrderCancel();
        }
        foreach (ForkliftView forklift in forkliftList)
            forklift.OrderCancel();
    }

    /// <summary>
    /// Key matched against MachineInfo, regions, the sand UI proxy name and the player data tables.
    /// </summary>
    public int worldID;

    /// <summary>
    /// Set by RefreshModel from the Crane entry; entrances play states and set bools on it.
    /// </summary>
    public Animator animCrane;

    private float animCraneTime;

    private ProduceAnimEvent animEvent;

    private List<MachineView> machineList;

    /// <summary>
    /// Indexed by entrance index in MachineEntranceView.RefreshData, so it needs a station for each
    /// entrance.
    /// </summary>
    internal List<StationView> stationList;

    private UpgradeUnlockUI machineUnlockUI;

    public MachineView curMachine;

    /// <summary>
    /// Gates the Hide and Loop events and base brick production. RefreshModel and
    /// MachineView.Recycle set it to null.
    /// </summary>
    public TruckView targetTruck;

    private List<MachineEntranceView> entranceList;

    private Transform forkliftPoint;

    /// <summary>
    /// Null until the first RefreshForklift, which UnloadTruck checks for.
    /// </summary>
    private List<Transform> forkliftLineList;

    /// <summary>
    /// Rebuilt by RefreshForklift and grown by UnloadTruck. MachineEntranceView.RefreshData adds
    /// each forklift's level speed.
    /// </summary>
    public List<ForkliftView> forkliftList;

    private UpgradeUnlockUI forkliftUnlockUI;

    private int machineLv;

    private bool showPsSand;

    private Transform craneDummy;

    public Transform m_center;

    private ArrowProxy m_arrow;

    public MachineInfo curMachineInfo;

    private int m_sandCount;

    private float productSpeed;

    private NavMeshSurface meshSurface;

    private Vector3 machineUnlockUIOffset;

    private int forkliftLv;

    private Vector3 forkliftUnlockUIOffset;

    /// <summary>
    /// A non-empty list is what lets UnloadTruck add forklifts; RefreshForklift clears it.
    /// </summary>
    public List<TruckView> waitTruckList;
}
