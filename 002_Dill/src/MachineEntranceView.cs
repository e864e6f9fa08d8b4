/*
 * Runs one entrance of a machine. Init takes its path, resets its timer and model list, draws its
 * brick type, and RefreshData sets its production time and speed from the station at its index,
 * the forklifts and the sand. Once the crane event calls SpawnModel, inProduct is true and Update
 * advances the timer until ProductProgress ends the cycle, kills the model tweens and may play the
 * crane state for this index. Models rotate through modelList with DOTween scale and move tweens,
 * and pooled MachineBrickView objects are kept in brickList. ctrlView must be set before Init.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public partial class MachineEntranceView : MonoBehaviour
{
    public void Init(int _index)
    {
        this.maxType = 3;
        this.index = _index;
        // The entrance's path is the line proxy under it, which must have at least one point.
        this.path = base.GetComponentInChildren<LinePathProxy>();
        base.transform.position = this.path.points[0].position;
        this.inProduct = false;
        this.curTime = 0f;
        this.speedProfit = 1f;
        this.brickList = new List<MachineBrickView>();
        // modelList restarts with brickModel, hidden, as its only entry.
        this.modelList.Clear();
        this.brickModel.gameObject.SetActive(false);
        this.defaultModelPoint = null;
        this.modelList.Add(this.brickModel);
        // A draw of 0 from the two world chances gives brick type 3; any other result gives type
        // 2.
        this.brickTypeID = ((Tools.GetRandomIntByPercentage(1f, new int[]
        {
            0, 2
        }, new float[]
        {
            DataHandler.Instance.PlayerData.buildLevelPoint.whiteBaseChance[this.ctrlView.worldID],
            DataHandler.Instance.PlayerData.buildLevelPoint.blueBaseChance[this.ctrlView.worldID]
        }, null) == 0) ? 3 : 2);

        // RefreshData needs stationList[index] and the forklifts, so Init must come after the
        // controller's model and forklift refresh.
        RefreshData();
        
    }

    public void Recycle()
    {
        for (int i = 0; i < this.brickList.Count; i++)
        {
            this.brickList[i].Recycle();
        }
        this.brickList.Clear();
        if (this.tweenerMove != null)
        {
            this.tweenerMove.Kill(false);
            this.tweenerMove = null;
        }
        if (this.tweenerScale != null)
        {
            this.tweenerScale.Kill(false);
            this.tweenerScale = null;
        }
    }

    /// <summary>
    /// speedProfit is the station's speed-level value plus each forklift's level value, capped at
    /// machineSpeedMax, and only then plus each sand's level value, so sand can lift it past the
    /// cap. For example, 1 plus two forklifts at 0.5 is 2, capped to 1.5, and a 0.2 sand then gives
    /// 1.7.
    /// </summary>
    public void RefreshData()
    {
        this.sandCount = this.ctrlView.stationList[this.index].runSandList.Count;
        this.productTime = DataHandler.Instance.ConstantData.machineProductTime[this.ctrlView.worldID];
        this.speedProfit = DataHandler.Instance.ConstantData.machineSpeed[this.ctrlView.stationList[this.index].speedLv];
        for (int i = 0; i < this.ctrlView.forkliftList.Count; i++)
        {
            this.speedProfit += DataHandler.Instance.ConstantData.forkLiftSpeed[this.ctrlView.forkliftList[i].lv];
        }
        if (this.speedProfit > DataHandler.Instance.ConstantData.machineSpeedMax)
        {
            this.speedProfit = DataHandler.Instance.ConstantData.machineSpeedMax;
        }
        for (int j = 0; j < this.ctrlView.stationList[this.index].runSandList.Count; j++)
        {
            this.speedProfit += DataHandler.Instance.ConstantData.sandSpeed[this.ctrlView.stationList[this.index].runSandList[j].lvSand];
        }
        // The first sand entry with a positive cutTime clears it and the station's stationCutTime.
        // If that entry was not yet cut, it is marked cut, the station model is rebuilt and the
        // method returns, leaving later entries unchecked.
        for (int k = 0; k < this.ctrlView.stationList[this.index].runSandList.Count; k++)
        {
            if (this.ctrlView.stationList[this.index].runSandList[k].cutTime > 0f)
            {
                this.ctrlView.stationList[this.index].runSandList[k].cutTime = 0f;
                this.ctrlView.stationList[this.index].stationCutTime = null;
                if (!this.ctrlView.stationList[this.index].runSandList[k].isCut)
                {
                    this.ctrlView.stationList[this.index].runSandList[k].isCut = true;
                    this.ctrlView.stationList[this.index].RefreshModel();
                    return;
                }
            }
        }
    }

    private void Update()
    {
        if (this.inProduct)
        {
            // Rate is (maxTime + productTime/2 + speedProfit) / maxTime, so a higher speedProfit
            // makes the rate larger; with maxTime 4, productTime 2 and speed 1 the rate is 1.5.
            this.ProductProgress((DataHandler.Instance.ConstantData.machineProductMaxTime + this.productTime / 2f + this.speedProfit) / DataHandler.Instance.ConstantData.machineProductMaxTime);
        }
    }

    public void ProductProgress(float progress)
    {
        // curTime grows by the rate per second; for example, productTime 2 at rate 1.5 ends after
        // about 1.33 s.
        this.curTime += progress * Time.deltaTime;
        if (this.curTime >= this.productTime)
        {
            this.curTime = 0f;
            this.inProduct = false;
            // Killing the tweens fires their OnKill callbacks, so a cut-short move still sets the
            // crane bools and the scale tween still shows curModel.
            if (this.tweenerMove != null)
            {
                this.tweenerMove.Kill(false);
                this.tweenerMove = null;
            }
            if (this.tweenerScale != null)
            {
                this.tweenerScale.Kill(false);
                this.tweenerScale = null;
            }
            // MachineData.lastProductIndex is shared by all entrances, so the same entrance never
            // plays its state twice in a row, and nothing plays before 10 operateTimes.
            if (Tools.operateTimes >= 10 && MachineData.lastProductIndex != this.index)
            {
                MachineData.lastProductIndex = this.index;
                this.ctrlView.animCrane.Play(string.Format("Crane_03_{0}", this.index));
            }
        }
    }

    public void SpawnModel()
    {
        this.inProduct = true;
        // Bricks no longer in use are recycled as each cycle begins.
        this.brickList.FindAll((MachineBrickView _brick) => _brick.inUse == false).ForEach(delegate (MachineBrickView _brick)
        {
            _brick.Recycle();
        });
        // defaultModelPoint, when set, restores the front model's scale and position before it is
        // hidden.
        if (this.defaultModelPoint != null)
        {
            this.modelList[0].transform.localScale = new Vector3(this.defaultModelPoint.scaleX, this.defaultModelPoint.scaleY, this.defaultModelPoint.scaleZ);
            this.modelList[0].transform.localPosition = new Vector3(this.defaultModelPoint.posX, this.defaultModelPoint.posY, this.defaultModelPoint.posZ);
        }
        this.modelList[0].gameObject.SetActive(false);
        // curModel is used here before it is reassigned, so it must be set from an earlier cycle;
        // the shrink's end hides and rescales that old model, not the one current by then.
        Transform oldModel = this.curModel;
        this.curModel.DOScale(0f, 0.15f).SetLoops(1, LoopType.Restart).OnKill(delegate
        {
            oldModel.gameObject.SetActive(false);
            oldModel.transform.localScale = Vector3.one;
        });
        this.curModel = null;
        // The back model moves linearly to (0, 1.5, 1.2) over 0.38 of machineProductMaxTime. Its
        // OnKill sets this index's three BrickBool parameters once operateTimes reaches 10.
        this.tweenerMove = this.modelList[this.modelList.Count - 1].DOLocalMove(new Vector3(0f, 1.5f, 1.2f), DataHandler.Instance.ConstantData.machineProductMaxTime * 0.38f, false).SetEase(Ease.Linear).OnKill(delegate
        {
            if (Tools.operateTimes >= 10)
            {
                this.ctrlView.animCrane.SetBool(string.Format("BrickBool_0_{0}", this.index), true);
                this.ctrlView.animCrane.SetBool(string.Format("BrickBool_1_{0}", this.index), true);
                this.ctrlView.animCrane.SetBool(string.Format("BrickBool_2_{0}", this.index), true);
            }
            this.tweenerMove = null;
        });
        Transform lastModel = this.modelList[this.modelList.Count - 1];
        this.curModel = lastModel;
        this.modelList[this.modelList.Count - 1].gameObject.SetActive(false);
        // The back model moves to the front and becomes curModel, so [A, B, C] turns into [C, A,
        // B]; a one-entry list stays [A].
        this.modelList.Insert(0, lastModel);
        this.modelList.RemoveAt(this.modelList.Count - 1);
        // The new front grows to full scale over the same time, and curModel is shown when that
        // tween ends or is killed.
        this.tweenerScale = this.modelList[0].gameObject.transform.DOScale(1f, DataHandler.Instance.ConstantData.machineProductMaxTime * 0.38f).SetLoops(1, LoopType.Restart).OnKill(delegate
        {
            this.curModel.gameObject.SetActive(true);
            this.tweenerScale = null;
        });
    }

    /// <summary>
    /// Runs a new cycle, hides the back model under curModel's parent and recycles every brick
    /// still in use.
    /// </summary>
    public void RecycleModel()
    {
        this.SpawnModel();
        this.modelList[this.modelList.Count - 1].SetParent(this.curModel.parent);
        this.modelList[this.modelList.Count - 1].gameObject.SetActive(false);
        this.brickList.FindAll((MachineBrickView _brick) => _brick.inUse).ForEach(delegate (MachineBrickView _brick)
        {
            if (Tools.operateTimes >= 10)
            {
                Transform parent = base.transform.parent;
                // The effect's sign argument is 1 or -1 from the parent's z scale. The effect's UI
                // pieces are then moved under the controller, and the shared UIList is cleared.
                EffectHandler.SpawnDisappear("Prefab_Effect_Building_Var_02", 5, 0.95f, 0f, null, parent, 1f, (parent.localScale.z > 0f) ? 1 : -1, 0, 0f, 0f, 0f, 0f, 0f, 0f);
                for (int i = 0; i < EffectHandler.UIList.Count; i++)
                {
                    if (EffectHandler.UIList[i] != null)
                    {
                        EffectHandler.UIList[i].SetParent(this.ctrlView.transform);
                    }
                }
                EffectHandler.UIList.Clear();
            }
            _brick.Recycle();
        });
    }

    /// <summary>
    /// Only machineType 0 can return modelList[1], and only when the draw over brickTypeID yields
    /// 2; anything else gives modelList[0].
    /// </summary>
    private Transform GetBrickModel()
    {
        if (this.ctrlView.curMachineInfo.machineType == 0)
        {
            float num = DataHandler.Instance.PlayerData.buildLevelPoint.blueChance[this.ctrlView.worldID];
            float num2 = DataHandler.Instance.PlayerData.buildLevelPoint.purpleChance[this.ctrlView.worldID];
            switch (Tools.GetRandomIntByPercentage(1f, new int[]
            {

                    this.brickTypeID
       
            }, new float[]
            {
                    
                    (1f - num - num2)
                
            }, null))
            {
                case 2:
                    return this.modelList[1];
            }
        }
        return this.modelList[0];
    }

    /// <summary>
    /// Returns null while two or more idle bricks exist. Otherwise every brick in the list is
    /// recycled, and a fresh one bound to this entrance is added and returned.
    /// </summary>
    private MachineBrickView GetBrick()
    {
        MachineBrickView result;
        if (this.brickList.FindAll((MachineBrickView _brick) => _brick.inUse == false).Count >= 2)
        {
            result = null;
        }
        else
        {
            this.brickList.ForEach(delegate (MachineBrickView _brick)
            {
                _brick.Recycle();
            });
            MachineBrickView machineBrickView = ObjectHandler.CreateDynamicObject<MachineBrickView>("View/Maps/MachineBrickView");
            machineBrickView.Init(this);
            this.brickList.Add(machineBrickView);
            result = machineBrickView;
        }
        return result;
    }

    /// <summary>
    /// Makes a product on this entrance's path with model 0 and a disappearing gold icon, then
    /// resets the entrance's scale and shakes it briefly.
    /// </summary>
    public void ProductBaseBrick()
    {
        GameMethodData.SetGameObjectCapacityMax(1, this.go.transform);
        ProductView productView = ObjectHandler.CreateDynamicObject<ProductView>("View/Maps/ProductView_00");
        productView.Use(this.path.pathID, 0);
        DisappearProductView disappearProductView = ObjectHandler.CreateDynamicObject<DisappearProductView>("View/Maps/DisappearProductView");
        disappearProductView.Use(productView, Resources.Load<Sprite>("Loader/Resource/UI/GoldIcon"), Resources.Load<Sprite>("Loader/Resource/UI/GoldIcon"), 0f, 12, 1f, default(Vector3), Vector3.zero, 1f, true);
        base.transform.localScale = new Vector3(1f, 1f, 1f);
        ShakeTransformProxy shakeTransformProxy = ObjectHandler.CreateDynamicObject<ShakeTransformProxy>("Prefab/Tools/ShakeTransformProxy");
        shakeTransformProxy.Init(base.transform, 0.5f, 0.1f, null);
    }

    public int index;

    public int brickTypeID;

    private int maxType;

    public LinePathProxy path;

    private Transform brickModel;

    private PointData defaultModelPoint;

    private Transform curModel;

    private Tweener tweenerMove;

    private Tweener tweenerScale;

    private List<Transform> modelList = new List<Transform>();

    // The machine this entrance belongs to, and the object its products sit on.
    public MachineCtrlView ctrlView;

    public GameObject go;

    /// <summary>
    /// The bricks on their way from this entrance to its station.
    /// </summary>
    public List<MachineBrickView> bufferView
    {
        // A new list is built on each read; FindForkliftTarget uses its Count to score stations.
        get { return this.brickList.FindAll((MachineBrickView _brick) => _brick.inUse); }
    }

    private int sandCount;

    /// <summary>
    /// Set by SpawnModel and cleared by ProductProgress. Update only advances while it is true, and
    /// StartSpawnBrick skips entrances where it is set.
    /// </summary>
    public bool inProduct;

    private float curTime;

    /// <summary>
    /// Per-world target for curTime, set by RefreshData.
    /// </summary>
    private float productTime;

    private float speedProfit;

    private List<MachineBrickView> brickList;
}
