/*
 * Turns the direct children of its transform into a list of pieces and shows a leading share of
 * them according to a progress fraction, with -2 meaning hide all. GetLastBrickPos reports where
 * the newest shown piece sits, so new bricks can be placed there. BuildingModelPiece wraps one
 * child transform, and its Show toggles that child on or off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 建造的层级排序(订单完成后的建造-根据建造等级进行排序)
/// </summary>
public class BuildingModelView : MonoBehaviour
{
    public List<BuildingModelPiece> pieceList;//建筑中的建筑板块分组列表
    public int extraLength;//除第一个模型外需要增加的长度
    public List<BuildingModelPiece> idleList;//建筑中的建筑板块备用列表
    public int idleLength;//闲置长度
    Coroutine coDelay;
    /// <summary>
    /// An other-type model takes its pieces from outside.
    /// </summary>
    public bool isOther;
    //初始化
    public virtual void Init()
    {
        // Creating new lists means a second Init starts over instead of adding every child again.
        this.pieceList = new List<BuildingModelPiece>();
        this.idleList = new List<BuildingModelPiece>();
        foreach (Transform child in transform)
            AddPiece(child);
    }

    //排序子物体
    public void SortPiece(Dictionary<float, List<Transform>> yDic)
    {
    }

    //添加板块
    public virtual void AddPiece(Transform pieceTr)
    {
        // Pieces keep child order, and that order decides which pieces RefreshPiece reveals first.
        pieceList.Add(new BuildingModelPiece { tr = pieceTr });
    }

    public float ExactValue(float value)
    {
        return 0f;
    }
    //回收
    public void Recycle()
    {
        // Hides every piece by taking the -2 path in RefreshPiece.
        RefreshPiece(-2);
    }
    //重置
    public void Reset()
    {
    }

    //刷新完成的板块
    //progress百分比 -2 => 清除
    public void RefreshPiece(float progress, float delayTime = 0f)
    {
        // With 10 pieces, progress 0.34 gives RoundToInt(3.4) = 3, so pieces 0–2 show. 1.5 clamps
        // to 1 and shows all 10. 0.25 gives 2.5, which rounds to the even value 2. Only exactly -2
        // takes the clear branch; other negative values clamp to 0.
        int count = progress == -2 ? 0 : Mathf.RoundToInt(Mathf.Clamp01(progress) * pieceList.Count);
        for (int i = 0; i < pieceList.Count; i++)
            pieceList[i].Show(i < count, delayTime);
    }
    //获取最后一个砖块的位置
    public Vector3 GetLastBrickPos()
    {
        // Searches from the end for a piece whose own active flag is set; because shown pieces
        // form a prefix, this is the last one revealed.
        BuildingModelPiece last = pieceList.FindLast(piece => piece.tr.gameObject.activeSelf);
        // With nothing shown, the view's own position is returned instead.
        return last != null ? last.tr.position : transform.position;
    }
    //建筑超时
	public virtual void BuildingOutTime()
	{
    }
    IEnumerator Delay(Dictionary<float, List<BuildingModelPiece>> dic)
    {
        yield return null;
    }
}
public class BuildingModelPiece : MonoBehaviour
{
    public Transform tr;//板块
    public PointData defaultPoint;//默认位置点

    public bool changeLength;//长度是否发生变化
    public int lengthCount;//长度的增加次数-默认原始1个长度
    float perCountLength;//每增加一次长度增加的大小
    float perCountPosZ;//每增加一次长度 Z轴的位置变化
    public int curLastLength;//当前最后一块长方形的长度

    //重置
    public virtual void Reset()
    {
    }
    //显示
    public virtual void Show(bool show, float delayTime = 0f)
    {
        // The delay argument is not used in this base version; only the active flag changes.
        tr.gameObject.SetActive(show);
    }
    //增加长度
    public void AddLength()
    {
    }

    //打乱
    public virtual void Broken(Vector3 center)
    {
    }
    //击飞完成
    public virtual void BrokenFlyComplete()
    {
    }
    //获取中心的位置(用于破碎击飞时的坐标)
    public Vector3 GetCenterPos()
    {
        return Vector3.zero;
    }
}
