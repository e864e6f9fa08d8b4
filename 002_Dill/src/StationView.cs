using System.Collections.Generic;
using System.IO.Compression;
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

    public bool inUse;
    public float productSpeed;
    private PointData curPoint;
    public void Init(int _index)
    {
    }

    public void Recycle()
    {
        StationMgr.Ins.Recycle(this);
    }

    public void RefreshData(bool init = false)
    {
        RefreshItemCount(init);
    }

    void Update()
    {

    }

    public void ProductItem(int lineID)
    {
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
        return null;
    }

    public ProductView GetProduct()
    {
        return null;
    }
    private void RefreshItemCount(bool init = false)
    {
        txtCount.text = curItemCount.ToString();
        // A new stack model is picked on init, when the animator's count has drifted from
        // curItemCount, or when brickList is empty.
        if (init
        || Mathf.FloorToInt(animBrick.GetFloat("itemCount")) != curItemCount
        || brickList.Count == 0)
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
        animBrick.SetFloat("itemCount", curItemCount);
    }
}
