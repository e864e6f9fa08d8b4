/*
 * Represents one train: its GameObject made from the train prefab, its carriages, the slot it
 * holds and the DOTween tween that moves it. TrainCtrlView creates these, places them with
 * RefreshPos and moves them in and out of an order with InOrder. CheckFull passes a loaded train's
 * brick type to a train on the world's third conveyor line once the line's last point can start
 * and the food cost is paid, then empties this train. brickTypeID is 0 for an empty train and is
 * also the count IsFull compares with.
 */
using System.Collections.Generic;
using DG.Tweening;
using MoreMountains.NiceVibrations;
using UnityEngine;


public class TrainView
{
    /// <summary>
    /// Owner; supplies the parent transform, the world ID and the conveyor points.
    /// </summary>
    private TrainCtrlView ctrlView;
    public GameObject go;
    /// <summary>
    /// True from a MoveX tween's start to its completion.
    /// </summary>
    public bool inMove;
    public int brickTypeID;
    /// <summary>
    /// Number of active carriages found by SetModel.
    /// </summary>
    private int maxType;
    /// <summary>
    /// Active carriages found in SetModel; GetCanUseCarriage, IsFull and Reset work on these.
    /// </summary>
    private List<TrainCarriageView> carriageList;
    /// <summary>
    /// Target position from the last RefreshPos or InOrder.
    /// </summary>
    public Vector3 pos;
    public int curPosID;
    /// <summary>
    /// Set while a MoveX tween runs and cleared in its OnComplete; RefreshPos checks it to choose
    /// between snapping and waiting.
    /// </summary>
    private Tweener tweener;
    private float speed = 6.8f;
    public bool isOrderTrain;

    public bool inOrder;

    /// <summary>
    /// A new train of the controller's line, from the train prefab, placed under the controller;
    /// an order train starts as one.
    /// </summary>
    public TrainView(TrainCtrlView _ctrlView, bool _isOrderTrain = false)
    {
        ctrlView = _ctrlView;
        SetModel(Object.Instantiate(Resources.Load<GameObject>("View/Maps/TrainView"), ctrlView.transform));
        isOrderTrain = _isOrderTrain;
    }

    /// <summary>
    /// Takes the object as this train's model, resets its active carriages and starts with brick
    /// type 0. GetComponentsInChildren without includeInactive skips inactive carriages, so they
    /// are neither reset nor listed.
    /// </summary>
    public void SetModel(GameObject _go)
    {
        go=_go;
        
        TrainCarriageView[] list = go.transform.GetComponentsInChildren<TrainCarriageView>();
        foreach (var trainCarriageView in list)
        {
            if (trainCarriageView.gameObject.activeSelf == false)
                continue;
            TrainCarriageView tcv = trainCarriageView.gameObject.GetComponent<TrainCarriageView>();
            if (tcv != null)
                tcv.Reset();
        }

        if (list != null)
        {
            carriageList = new List<TrainCarriageView>(list);
            maxType = list.Length;
            brickTypeID = 0;
        }
    }

    /// <summary>
    /// Destroys only the GameObject; lists that hold this TrainView still hold it.
    /// </summary>
    public void Recycle()
    {
        GameObject.Destroy(go);
    }

    public TrainCarriageView GetTrainCarriage(int index)
    {
        return carriageList[index].GetComponent<TrainCarriageView>();
    }

    /// <summary>
    /// Stops a running tween where it is, clears the brick type and destroys every child of each
    /// carriage, which removes the nested copies ShowOrderTrain adds. Destroy takes effect at frame
    /// end, so childCount stays the same during the loop.
    /// </summary>
    public void Reset()
    {
        if (tweener != null)
        {
            tweener.Kill();
            tweener = null;
        }

        brickTypeID = 0;
        foreach (var trainCarriageView in carriageList)
        {
            if (trainCarriageView.transform.childCount > 0)
            {
                for (int i = 0; i < trainCarriageView.transform.childCount; i++)
                {
                    var child = trainCarriageView.transform.GetChild(i);
                    GameObject.Destroy(child.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Full means the carriage count equals brickTypeID, e.g. 4 carriages and type 4.
    /// </summary>
    public bool IsFull()
    {
        var ret = carriageList.Count == brickTypeID;
        return ret;
    }

    /// <summary>
    /// Only a train not in an order with a positive brick type passes its load on, and only when
    /// that type equals the FromTypeID of the parent line's last point and that point can start.
    /// The third conveyor line is found by name (ThirdConveyorLine plus the world ID) and asked for
    /// a train near this one. The food cost is the brick type when carriage data exists for it,
    /// else 1; on success the target is emptied, one of its free carriages is filled with this
    /// type, and this train is emptied.
    /// </summary>
    public void CheckFull()
    {
        if (inOrder == false && brickTypeID > 0)
        {
            var line = ctrlView.GetComponentInParent<ConveyorLine3DView>();
            if (line.pointList[line.pointList.Count - 1] != null && (brickTypeID == line.pointList[line.pointList.Count - 1].FromTypeID))
            {
                var point = line.pointList[line.pointList.Count - 1];
                if (line.CanStart(point))
                {
                    var thirdLine = GameObject.Find(AppConst.ThirdConveyorLine + ctrlView.worldID)
                        .GetComponent<ThirdConveyorLineView>();
                    var tv = thirdLine.GetCanUseTrainView(go.transform.position, brickTypeID);
                    if (tv != null)
                    {
                        var cost = brickTypeID;
                        if (TrackAnchorMgr.INS.CarriageConfigMgr.GetCarriageData(ctrlView.worldID, cost) ==
                            null)
                        {
                            cost = 1;
                        }
                        if (ConveyorCtrl.INS.ReduceFoodNum(cost))
                        {
                            tv.Reset();
                            var tcv = tv.GetCanUseCarriage(brickTypeID);
                            tcv.Init(brickTypeID, 1.0f);
                            Reset();
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Snaps into place when no tween runs, or when the train is more than 0.1 right of the target
    /// (the running tween is completed first, so its end still runs); a running tween toward the
    /// left is left to finish.
    /// </summary>
    public void RefreshPos(Vector3 _pos, int _posID)
    {
        pos = _pos;
        curPosID = _posID;
        if (tweener == null)
        {
            go.transform.position = pos;
        }
        else if (go.transform.position.x - 0.1f > pos.x)
        {
            tweener.Kill(true);
            tweener = null;
            go.transform.position = pos;
        }
    }

    /// <summary>
    /// First carriage whose curTypeID is 0, or null when every carriage holds something.
    /// </summary>
    public TrainCarriageView GetCanUseCarriage(int _typeID)
    {
        foreach (var carriageView in carriageList)
        {
            if (carriageView.curTypeID == 0)
            {
                return carriageView;
            }
        }

        return null;
    }

    /// <summary>
    /// Maps a carriage index to a brick type by the world's machine type: type 5 gives 40, 30, 20,
    /// 10 for indexes 1 to 4, type 6 gives 60, 30, 20, 10, 50 for indexes 0 to 4, type 11 gives 10
    /// for any index, and other types give 10, 20, 30, 40 for indexes 1 to 4; unlisted indexes give
    /// 0.
    /// </summary>
    private int GetBrickTypeID(int index)
    {
        switch (ConveyorCtrl.INS.GetMachineType(ctrlView.worldID))
        {
            case 5:
            {
                switch (index)
                {
                    case 4:
                    {
                        return 10;
                    }
                    case 3:
                    {
                        return 20;
                    }
                    case 2:
                    {
                        return 30;
                    }
                    case 1:
                    {
                        return 40;
                    }

                    default:
                    {
                        return 0;
                    }
                }
            }


            case 6:
            {
                switch (index)
                {
                    case 4:
                    {
                        return 50;
                    }
                    case 3:
                    {
                        return 10;
                    }
                    case 2:
                    {
                        return 20;
                    }
                    case 1:
                    {
                        return 30;
                    }
                    case 0:
                    {
                        return 60;
                    }

                    default:
                    {
                        return 0;
                    }
                }
            }
            case 11:
            {
                switch (index)
                {
                    default:
                    {
                        return 10;
                    }
                }
            }

            default:
            {
                switch (index)
                {
                    case 4:
                    {
                        return 40;
                    }
                    case 3:
                    {
                        return 30;
                    }
                    case 2:
                    {
                        return 20;
                    }
                    case 1:
                    {
                        return 10;
                    }
                    default:
                    {
                        return 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns at once when inOrder and isOrderTrain both already equal the request. Otherwise both
    /// flags change, the target x becomes pos.x plus the controller's x minus 1 (e.g. 3 + 2 − 1 =
    /// 4) at the height of conveyor point 1, and curPosID becomes 0. With _init the train snaps
    /// there at scale 1; otherwise a 0.1 s move runs and then sets scale 1.2 in an order or 0.8 out
    /// of one.
    /// </summary>
    public void InOrder(bool _inOrder, bool _init)
    {
        if (inOrder == _inOrder && isOrderTrain == _inOrder)
        {
            return;
        }

        inOrder = _inOrder;
        isOrderTrain = _inOrder;
        pos = new Vector3(pos.x + ctrlView.transform.position.x - 1,
            ctrlView.GetComponentInParent<ConveyorCtrlView>().GetPoint(1).position.y,
            pos.z);
        curPosID = 0;
        if (_init)
        {
            go.transform.position = pos;
            go.transform.localScale = Vector3.one;
        }
        else
        {
            var col = go.GetComponent<BoxCollider2D>();
            // Leaving an order, the collider is off during the move and turned back on when it
            // ends.
            if (inOrder == false && col != null)
            {
                col.enabled = false;
            }

            MoveX(0, 0.1f, () =>
            {
                go.transform.localScale = inOrder ? Vector3.one * 1.2f : Vector3.one * 0.8f;
                if (inOrder == false)
                {
                    if (col != null)
                    {
                        col.enabled = true;
                    }
                }
            });
        }
    }

    /// <summary>
    /// Tweens x linearly to pos.x + posX and stores the tween so RefreshPos can see it; completion
    /// clears it and inMove and then runs the callback.
    /// </summary>
    private void MoveX(float posX, float time, System.Action _action = null)
    {
        tweener= go.transform.DOMoveX(pos.x + posX, time).SetEase(Ease.Linear).OnPlay(() =>
        {
            inMove = true;
        }).OnComplete(() =>
        {
            tweener = null;
            inMove = false;
            _action?.Invoke();
        });
    }
}
