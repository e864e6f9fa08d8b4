/*
 * Keeps the trains of one world's conveyor line in slots whose positions come from the parent
 * ConveyorCtrlView's points, with spare trains in a pool and active ones in an ordered in-use
 * list. Init must run first: it records the slot positions, creates the trains through
 * RefreshTrain and then assigns slots through RefreshTrainPos. When the user model reports an
 * order, ShowOrderTrain sets one train aside as the order train, outside the slot order, and puts
 * it back at the end of the list when the order ends; RefreshOrder rewrites the recipes of the
 * line's points to match. Other code asks for a train with room through GetCanUseTrainView and for
 * the next free slot through GetTrainNextPos.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;


public class TrainCtrlView : MonoBehaviour
{
    /// <summary>
    /// World key for every user-model and config lookup here; each TrainView also reads it through
    /// its controller.
    /// </summary>
    public int worldID;
    /// <summary>
    /// Spare trains; RefreshTrain hides them all and takes from the front of the list when it needs
    /// more trains than are in use.
    /// </summary>
    private List<TrainView> trainPool;
    /// <summary>
    /// Trains on the line; their order, with order trains skipped, gives the slot index each one
    /// gets in RefreshTrainPos.
    /// </summary>
    private List<TrainView> inUseTrainList;
    /// <summary>
    /// One position per slot, filled in Init; a train's curPosID indexes this list.
    /// </summary>
    private List<Vector3> defaultPosList;
    /// <summary>
    /// The train set aside for the running order, or null when there is none.
    /// </summary>
    private TrainView orderTrain;

    /// <summary>
    /// Office level that selects the TruckCapacity used to scale carriage fill in RefreshTrain.
    /// </summary>
    private int machineLv;
    /// <summary>
    /// Order flag copied from the user model in ShowOrderTrain; RefreshOrder chooses its branch
    /// from it.
    /// </summary>
    public bool inOrder;

    /// <summary>
    /// Creates the lists that Recycle, Refresh and the order methods all rely on, so it must run
    /// before any of them.
    /// </summary>
    public void Init()
    {
        ResMgr.INS.LoadAssetAsync<GameObject>(AppConst.BundleFolder + "/Prefabs/Game/train/model/max.prefab");
        trainPool = new List<TrainView>();
        inUseTrainList = new List<TrainView>();
        defaultPosList = new List<Vector3>();
        var converyorView = GetComponentInParent<ConveyorCtrlView>();
        // maxTrainCount slots, e.g. 4 gives the positions of conveyor points 0, 1, 2 and 3.
        var count = converyorView.config.maxTrainCount;
        for (int i = 0; i < count; i++)
        {
            defaultPosList.Add(converyorView.GetPoint(i).position);
        }

        // Read before RefreshTrain, which looks up TruckCapacity by this level.
        machineLv = TrackAnchorMgr.INS.UserModel.GetMachineLv(worldID);
        RefreshTrain();
        // Runs once RefreshTrain has created the trains, so each takes its slot.
        RefreshTrainPos();
        // An order still running from the last session sets its order train aside at once.
        if (TrackAnchorMgr.INS.UserModel.IsOrder(worldID))
            OrderStateChange();
    }

    /// <summary>
    /// Destroys the GameObject of each in-use train and empties the list; the pool and the order
    /// train are left as they are.
    /// </summary>
    public void Recycle()
    {
        foreach (var tv in inUseTrainList)
        {
            tv.Recycle();   
        }
        inUseTrainList.Clear();
    }

    /// <summary>
    /// Rereads the level and reruns RefreshTrain, which adds trains up to the new count and
    /// re-inits their carriages; slots are not reassigned here.
    /// </summary>
    public void Refresh()
    {
        machineLv = TrackAnchorMgr.INS.UserModel.GetMachineLv(worldID);
        RefreshTrain();
    }

    /// <summary>
    /// Returns the in-use train at that list position, or null when the index is past the end.
    /// </summary>
    public TrainView GetTrainView(int index)
    {
        if (index < inUseTrainList.Count)
        {
            return inUseTrainList[index];
        }

        return null;
    }
    
    /// <summary>
    /// Looks for a train that can take a brick of the given type. Only the first in-use train whose
    /// type matches (type 1 matches any) and that is not full is examined; its outcome, train or
    /// null, ends the search. It qualifies when a slot right of forkliftPos (larger x) has an index
    /// of at least its curPosID and the train has a free carriage. Example: slots at x 0, 2, 4, 6
    /// and forkliftPos.x 3: a train in slots 0 to 2 is checked at slot 2, one in slot 3 at slot 3;
    /// with forkliftPos.x 7 the result is null.
    /// </summary>
    public TrainView GetCanUseTrainView(Vector3 forkliftPos, int brickTypeID)
    {
        foreach (var tv in inUseTrainList)
        {
            if (tv.brickTypeID==brickTypeID  || brickTypeID == 1)
            {
                // IsFull compares the carriage count with brickTypeID.
                if (tv.IsFull() == false)
                {
                    var returnPos = false;
                    var index = 0;
                    TrainCarriageView carriage = null;
                    foreach (var point in defaultPosList)
                    {
                        if (point.x - forkliftPos.x > 0)
                        {
                            // True for the first right-hand slot whose index is not below the
                            // train's slot; the break then stops the scan whether or not a
                            // carriage was found.
                            if (tv.curPosID < index + 1)
                            {
                                carriage = tv.GetCanUseCarriage(brickTypeID);
                                if (carriage != null)
                                {
                                    returnPos = true;
                                }

                                break;
                            }
                        }

                        index++;
                    }

                    return returnPos ? tv : null;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// With posID 0, returns the slot after the curPosID of the first in-use train of brick type 0,
    /// else of the first of type -1, else slot 0; newPosID gets that slot's index. Any other posID
    /// gets the slot right after the non-order trains, e.g. three in-use trains of which one is an
    /// order train give slot 2.
    /// </summary>
    public Vector3 GetTrainNextPos(int posID, out int newPosID)
    {
        if (posID == 0)
        {
            foreach (var tv in inUseTrainList)
            {
                if (tv.brickTypeID==0)
                {
                    newPosID = tv.curPosID + 1;
                    return defaultPosList[newPosID];
                    
                }
            }

            foreach (var tv in inUseTrainList)
            {
                if (tv.brickTypeID==-1)
                {
                    newPosID = tv.curPosID+1;
                    return defaultPosList[newPosID];
                }
            }

            newPosID = 0;
            return defaultPosList[0];
        }

        // Counts the trains RefreshTrainPos would place, which is also the first slot it leaves
        // free.
        var index = 0;
        foreach (var tv in inUseTrainList)
        {
            if (tv.isOrderTrain)
            {
                continue;
            }

            index++;
        }

        newPosID = index;
        return defaultPosList[index];
    }

    /// <summary>
    /// Gives non-order trains consecutive slots in list order, e.g. [A, B(order), C] puts A in slot
    /// 0 and C in slot 1 and leaves B where it is; TrainView.RefreshPos decides whether each one
    /// snaps or lets its tween finish.
    /// </summary>
    public void RefreshTrainPos()
    {
        var index = 0;
        foreach (var tv in inUseTrainList)
        {
            if (tv.isOrderTrain == false)
            {
                tv.curPosID = index;
                tv.RefreshPos(defaultPosList[index], index);
                index++;
            }
        }
    }

    /// <summary>
    /// Returns a train's carriages, inactive ones included, that are not nested inside another
    /// carriage, so the copies ShowOrderTrain creates under each carriage are left out.
    /// </summary>
    private static List<TrainCarriageView> GetCarriageList(TrainView trainView)
    {
        var carriageList = new List<TrainCarriageView>();
        foreach (var carriage in trainView.go.GetComponentsInChildren<TrainCarriageView>(true))
        {
            var parent = carriage.transform.parent;
            if (parent == null || parent.GetComponent<TrainCarriageView>() == null)
            {
                carriageList.Add(carriage);
            }
        }

        return carriageList;
    }

    /// <summary>
    /// Shows the controller only when the world is open, grows the in-use list to the stack-unit
    /// count and gives each active carriage a fill ratio. The cap maxCost is TruckCapacity times
    /// the UnlockCapacity of the truck config whose TypeID is the line's lineID, or times 1 when
    /// none matches. Example: capacity 4 and rate 1.5 give 6, so a train's active carriages get
    /// 1/6, 2/6, 3/6 in order, with inactive ones skipped and not counted.
    /// </summary>
    private void RefreshTrain()
    {
        var isOpen = WorldMapCtrl.INS.IsWorldOpen(worldID);
        var truckCapacity = TrackAnchorMgr.INS.OfficeConfigMgr.GetModel(machineLv).TruckCapacity;
        var configPointList = TrackAnchorMgr.INS.TruckConfigMgr;
        var converyorView = GetComponentInParent<ConveyorCtrlView>();
        float maxRate = 1;
        foreach (var pointData in configPointList.modelList)
        {
            if (pointData.TypeID == converyorView.config.lineID)
            {
                maxRate = pointData.UnlockCapacity;
                break;
            }
        }

        gameObject.SetActive(isOpen);
        // The sandwich world counts stack types on its conveyor instead of the user model's stack
        // units.
        var count = TrackAnchorMgr.INS.UserModel.GetWorldStackUnit(worldID);
        if (worldID==(int)E_MachineType.T2_Sandwich)
        {
            count = converyorView.GetStackTypeCount();
        }


        // Every pooled train is hidden; the ones taken below are shown again in the last loop.
        foreach (var trainView in trainPool)
        {
            trainView.go.SetActive(false);
        }

        // Existing trains are kept, so the list only grows: a count below the current size leaves
        // the extra trains in place. A new TrainView instantiates the train prefab under this
        // object.
        for (int i = 0; i < count; i++)
        {
            if (i < inUseTrainList.Count)
            {
                continue;
            }

            TrainView view = null;
            if (trainPool.Count == 0)
            {
                view = new TrainView(this);
            }
            else
            {
                view = trainPool[0];
                trainPool.RemoveAt(0);
            }

            inUseTrainList.Add(view);
        }

        foreach (var trainView in inUseTrainList)
        {
            trainView.go.SetActive(true);
            float cost = 1;
            float maxCost = truckCapacity * maxRate;
            // Trains of brick type 0 keep their carriages as they are.
            if (trainView.brickTypeID != 0)
            {
                var carriageList = GetCarriageList(trainView);
                for (int j = 0; j < carriageList.Count; j++)
                {
                    if (carriageList[j].gameObject.activeSelf == false)
                        continue;
                    var conveyorCtrlView = carriageList[j].GetComponent<TrainCarriageView>();
                    float costMaxCost = cost / maxCost;
                    conveyorCtrlView.Init(trainView.brickTypeID, costMaxCost);
                    cost++;
                }
            }
        }
    }

    /// <summary>
    /// Selects, creates or returns the order train, then lays out carriages for every in-use train
    /// whether or not an order runs. With init true the order train snaps into place instead of
    /// tweening.
    /// </summary>
    private void ShowOrderTrain(bool init = false)
    {
        // This capacity comes from ConveyorCtrl and is used unscaled, unlike the one in
        // RefreshTrain.
        var truckCapacity = ConveyorCtrl.INS.GetTruckCapacity(worldID);
        inOrder = TrackAnchorMgr.INS.UserModel.IsOrder(worldID);
        if (inOrder)
        {
            // A train already flagged as order train is reused, searched in the in-use list first
            // and then in the pool.
            if (orderTrain == null)
            {
                foreach (var trainView in inUseTrainList)
                {
                    if (trainView.isOrderTrain)
                    {
                        orderTrain = trainView;
                        break;
                    }
                }

                if (orderTrain==null)
                {
                    foreach (var trainView in trainPool)
                    {
                        if (trainView.isOrderTrain)
                        {
                            orderTrain = trainView;
                            break;
                        }
                    }
                }
            }

            // Otherwise asks for any non-full train (type 1), measured from the last slot's
            // position.
            if (orderTrain == null)
            {
                orderTrain = GetCanUseTrainView(defaultPosList[defaultPosList.Count - 1], 1);
                // A found train already in order is kept as it stands; one that is not is flagged
                // and removed from the in-use list, and when none is found the last in-use train
                // is destroyed and a new order train is made in its place.
                if (orderTrain == null || orderTrain.inOrder == false)
                {
                    if (orderTrain != null)
                    {
                        orderTrain.isOrderTrain = true;
                        inUseTrainList.Remove(orderTrain);
                    }
                    else //满仓
                    {
                        var tv = inUseTrainList[inUseTrainList.Count - 1];
                        inUseTrainList.RemoveAt(inUseTrainList.Count - 1);
                        tv.Recycle();
                        orderTrain = new TrainView(this, true);
                    }

                    // Moves the train aside and, unless init, tweens it there and scales it up.
                    orderTrain.InOrder(true, init);
                }
            }
        }
        else
        {
            // The order is over: the train returns to the end of the in-use list and every train
            // is re-slotted.
            if (orderTrain != null)
            {
                orderTrain.InOrder(false, init);
                inUseTrainList.Add(orderTrain);
                RefreshTrainPos();
                orderTrain = null;
            }
        }

        RefreshOrder();
        foreach (var trainView in inUseTrainList)
        {
            float cost = 1;
            float maxCost = truckCapacity;
            var carriageList = GetCarriageList(trainView);
            var maxType = carriageList.Count;
            // Carriage j uses cost j + 1 and stays active only while cost + 1 is within
            // truckCapacity, e.g. capacity 4 keeps carriages 0, 1 and 2.
            for (int j = 0; j < carriageList.Count; j++)
            {
                carriageList[j].gameObject.SetActive(cost + 1 <= maxCost);
                if (maxType > 0 && trainView.brickTypeID > 0)
                {
                    // Every carriage but the last gets a nested copy, reused when its first child
                    // is a carriage and cloned under it otherwise, set up with progress cost /
                    // truckCapacity; e.g. 5 carriages and capacity 4 give 0.25, 0.5, 0.75 and 1.0,
                    // and the fifth hides its copy.
                    if (maxType > cost)
                    {
                        GameObject go = null;
                        if (carriageList[j].transform.childCount > 0 &&
                            carriageList[j].transform.GetChild(0).gameObject.GetComponent<TrainCarriageView>() !=
                            null)
                        {
                            go = carriageList[j].transform.GetChild(0).gameObject;
                        }
                        else
                        {
                            go = GameObject.Instantiate(carriageList[j].gameObject,
                                carriageList[j].transform);
                        }

                        var conveyorCtrlView = go.GetComponent<TrainCarriageView>();
                        var progress = cost / maxCost;
                        conveyorCtrlView.InitOrder(maxType, 1.0f, progress);
                        conveyorCtrlView.initOrder = true;
                    }
                    else
                    {
                        GameObject go = null;
                        if (carriageList[j].transform.childCount > 0 &&
                            carriageList[j].transform.GetChild(0).gameObject.GetComponent<TrainCarriageView>() !=
                            null)
                        {
                            go = carriageList[j].transform.GetChild(0).gameObject;
                            go.SetActive(false);
                        }
                    }
                }

                cost++;
            }

            // The conveyor registered under this world's ID in PlayerTf rechecks its carriages,
            // once per in-use train.
            ConveyorCtrlView conveyorView =
                TrackAnchorMgr.INS.PlayerTf[worldID.ToString()].GetComponent<ConveyorCtrlView>();
            conveyorView.CheckCarriageView();

            // Clearing inOrder first gets past InOrder's early return, so the move aside runs
            // again, once for each in-use train, while an order is active outside Init.
            if (orderTrain != null && init == false && GetCarriageList(orderTrain).Count > 0)
            {
                orderTrain.inOrder = false;
                orderTrain.InOrder(inOrder, false);
            }
        }
    }

    /// <summary>
    /// Empties the pool, so only the in-use list is searched for an earlier order train, then runs
    /// the tweened order switch and re-slots the trains.
    /// </summary>
    public void AcceptOrder()
    {
        trainPool.Clear();
        ShowOrderTrain();
        RefreshTrainPos();
    }

    /// <summary>
    /// In an order, the end point whose TypeID is the order's TargetPoint takes the order box's
    /// product, cost and output and the equipment's material; only the first such point changes,
    /// and a missing box config changes nothing. Otherwise points with EquipID "10001" and TypeID
    /// 10000 get the fixed recipe of the machine type, e.g. T3_Tablet costs 35 for one output;
    /// unlisted machine types leave them unchanged.
    /// </summary>
    public void RefreshOrder()
    {
        if (inOrder)
        {
            var config = TrackAnchorMgr.INS.OrderDataMgr.GetModel(worldID);
            var updateView = GetComponentInParent<ConveyorCtrlView>();
            foreach (var point in updateView.endPointList)
            {
                if (point.TypeID == config.TargetPoint)
                {
                    var orderBoxConfig = TrackAnchorMgr.INS.OrderBoxDataMgr.GetModel(config.BoxID);
                    if (null != orderBoxConfig)
                    {
                        var equipConfig = TrackAnchorMgr.INS.EquipDataMgr.GetModel(point.EquipID);
                        point.FromTypeID = equipConfig.Material;
                        point.InTypeID = config.BoxID;
                        point.ToTypeID = orderBoxConfig.Product;
                        point.CostTypeID = CostType.Brick;
                        point.CostNum = orderBoxConfig.CostNum;
                        point.OutputNum = orderBoxConfig.OutputNum;
                        updateView.RefreshEquipState();
                    }

                    break;
                }
            }
        }
        else
        {
            var updateView = GetComponentInParent<ConveyorCtrlView>();
            foreach (var point in updateView.pointList)
            {
                if (point.EquipID == "10001")
                {
                    if (point.TypeID == 10000)
                    {
                        switch (updateView.machineType)
                        {
                            case E_MachineType.T1:
                                point.FromTypeID = 1;
                                point.ToTypeID = 10;
                                point.CostTypeID = CostType.Brick;
                                point.CostNum = 1;
                                point.OutputNum = 1;
                                break;
                            case E_MachineType.T2_Sandwich:
                                point.FromTypeID = 10;
                                point.ToTypeID = 20;
                                point.CostTypeID = CostType.Brick;
                                point.CostNum = 1;
                                point.OutputNum = 1;
                                break;
                            case E_MachineType.T3_Tablet:
                                point.FromTypeID = 20;
                                point.ToTypeID = 30;
                                point.CostTypeID = CostType.Brick;
                                point.CostNum = 35;
                                point.OutputNum = 1;
                                break;
                            case E_MachineType.T4_Square:
                                point.FromTypeID = 30;
                                point.ToTypeID = 40;
                                point.CostTypeID = CostType.Brick;
                                point.CostNum = 1;
                                point.OutputNum = 1;
                                break;
                            case E_MachineType.T5_Segmentation:
                                point.FromTypeID = 40;
                                point.ToTypeID = 0;
                                point.CostTypeID = CostType.Brick;
                                point.CostNum = 3;
                                point.OutputNum = 3;
                                break;
                        }
                    }
                }
            }

            updateView.RefreshEquipState();
        }
    }

    /// <summary>
    /// Runs the order switch with init true, so the order train snaps into place without a tween.
    /// </summary>
    public void OrderStateChange()
    {
        ShowOrderTrain(true);
    }

    /// <summary>
    /// Lets each in-use train pass its load on when it can; see TrainView.CheckFull.
    /// </summary>
    public void CheckFull()
    {
        foreach (var trainView in inUseTrainList)
        {
            trainView.CheckFull();
        }
    }
}
