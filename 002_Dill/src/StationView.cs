using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Brick station that counts finished items and shows them as an animated brick stack plus a count
/// label.
/// </summary>
public class StationView : MonoBehaviour
{
    public int index;
    public int brickTypeID;

    [SerializeField]
    private int maxType;
    [SerializeField]
    private TMPro.TextMeshPro txtCount;

    private List<Animator> animTrackList;

    private List<LinePathProxy> pathList;
    private List<ProductView> productList;
    public StationInfo stationInfo;
    /// <summary>
    /// 产量
    /// </summary>
    public int curItemCount;

    public Transform bricksParent;
    private Animator animBrick;


    private List<Transform> brickList;
    private int modelID;
    /// <summary>
    /// 模型种类最大值
    /// </summary>
    private int maxModelID;

    // A forklift is on its way to or loading at this station.
    public bool isUse;

    // As the machine's station: its id, the entrances feeding it, the sand running through it,
    // its speed level and the cut in progress.
    public int stationID;
    public List<MachineEntranceView> entranceList = new List<MachineEntranceView>();
    public List<RunSandData> runSandList = new List<RunSandData>();
    public int speedLv;
    public float? stationCutTime;
    private MachineCtrlView ctrlView;
    public float productSpeed;
    private PointData curPoint;
    /// <summary>
    /// Sets the station up at its place tf of the machine; its id is its order among the machine's
    /// stations.
    /// </summary>
    public void Init(Transform tf, GameObject machine, Animator crane, MachineCtrlView _ctrlView)
    {
        ctrlView = _ctrlView;
        stationID = ctrlView.stationList.Count;
        transform.SetParent(tf, false);
        transform.localPosition = Vector3.zero;
        stationInfo = MachineMgr.Instance.GetInfo(ctrlView.worldID).GetStation(stationID);
        speedLv = MachineMgr.Instance.GetInfo(ctrlView.worldID).GetData(MachineDataType.ProductSpeed).Lv;
        entranceList = machine.GetComponentsInChildren<MachineEntranceView>(true).Where(_entrance => _entrance.path != null && _entrance.path.startPoint != null && _entrance.path.startPoint.stationID == stationID).ToList();
        Init(stationID);
    }

    public int GetEntranceCount()
    {
        return entranceList.Count;
    }

    public void RefreshModel()
    {
        RefreshData(true);
    }

    public void Init(int _index)
    {
        index = _index;
        isUse = false;
        brickList = bricksParent.Cast<Transform>().ToList();
        maxModelID = maxType;
        pathList = GetComponentsInChildren<LinePathProxy>(true).ToList();
        productList = new List<ProductView>();
        RefreshData(true);
    }

    // Stations are made through ObjectHandler, so they go back to its pool.
    public void Recycle()
    {
        isUse = false;
        ObjectHandler.RecycleDynamicObject("View/Maps/StationView", this);
    }

    public void RefreshData(bool init = false)
    {
        RefreshItemCount(init);
    }

    void Update()
    {
        for (int i = 0; i < productList.Count; i++)
        {
            productList[i].m_Update();
        }
    }

    public void ProductItem(int lineID)
    {
        AddToStation();
        RefreshData();
    }

    public void AddToStation()
    {
        curItemCount++;
    }

    /// <summary>
    /// Takes up to count items; outCount is what was actually taken, so a short stock yields the
    /// remainder and leaves zero.
    /// </summary>
    public void ReduceItem(int count, out int outCount)
    {
        outCount = 0;
        if (count <= curItemCount)
        {
            //库存足够
            curItemCount -= count;
            outCount += count;
        }
        else
        {
            //库存不足
            outCount = curItemCount;
            curItemCount = 0;
        }
        // Keeps the stack animation in step with the new count; skipped when no stack model is
        // active yet.
        animBrick?.SetFloat("itemCount", curItemCount);
    }

    public PointData GetPoint(int pathID, float progress)
    {
        return pathList[pathID].GetPoint(progress);
    }

    public ProductView GetProduct()
    {
        ProductView product = ObjectHandler.CreateDynamicObject<ProductView>("View/Maps/ProductView_00");
        productList.Add(product);
        return product;
    }
    private void RefreshItemCount(bool init = false)
    {
        txtCount.text = curItemCount.ToString();
        // A new stack model is picked on init or when the animator's count has drifted from
        // curItemCount; a station with no stack models (brickList empty) shows its label alone.
        if (brickList.Count > 0 && (init
        || Mathf.FloorToInt(animBrick.GetFloat("itemCount")) != curItemCount))
        {
            // Each station owns a block of ten model slots starting at 10 + index*10; index 1 with
            // maxModelID 3 picks slot 20, 21 or 22.
            modelID = 10 + index * 10 + UnityEngine.Random.Range(0, maxModelID);
            animBrick?.gameObject.SetActive(false);
            animBrick = brickList[modelID].GetComponent<Animator>();
            animBrick.gameObject.SetActive(true);
        }
        // Always pushed after the possible model swap so the newly shown model starts at the
        // current count.
        animBrick?.SetFloat("itemCount", curItemCount);
    }
}
