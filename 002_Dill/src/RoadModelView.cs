/*
 * Builds a road from its tile transforms. AddPiece collects each tile once, calls ReadyToBuild
 * when curMaxPiece is reached, then sorts the tiles and hangs the rest under the last one.
 * BuildingOutTime turns the tiles into road-piece orders, either in place or stacked toward
 * nextArea while that area is not open, marking the run of closed sibling areas as opening.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RoadModelView : BuildingModelView
{
    /// <summary>
    /// The road's pieces are the tiles themselves (each carries a RoadModelPiece).
    /// </summary>
    public new List<Transform> pieceList;
    public bool integritys;//路是否完整
    public int curMaxPiece;//拼满时的板块数
    public OrderInfo orderInfo;
    public BuildingArea nextArea;

    public override void Init()
    {
        integritys = false;
    }

    public override void AddPiece(Transform pieceTr)
    {
        if (pieceList == null)
        {
            pieceList = new List<Transform>();
        }

        if (pieceList.Contains(pieceTr))
        {
            return;
        }

        pieceList.Add(pieceTr);
        if (pieceList.Count >= curMaxPiece)
        {
            ReadyToBuild();
        }

        // Tiles with no children sort last; the rest go by falling z.
        pieceList.Sort(delegate(Transform a, Transform b)
        {
            if (a.transform.childCount == 0)
            {
                return 1;
            }

            if (b.transform.childCount == 0)
            {
                return -1;
            }

            return a.position.z > b.position.z ? -1 : 1;
        });
        // pieceCount ends as lastPiece's index, the final one, cnt - 1.
        Transform lastPiece = pieceList[pieceList.Count - 1];
        int pieceCount = 0;
        for (int i = 0; i < pieceList.Count; i++)
        {
            if (pieceList[i] == lastPiece)
            {
                pieceCount = i;
            }
        }

        int cnt = pieceList.Count;
        for (int i = 0; i < cnt; i++)
        {
            Transform targetPos = pieceList[i];
            if (i == pieceCount)
            {
                targetPos.SetParent(null);
                targetPos.SetAsLastSibling();
                pieceList.RemoveAt(i);
                break;
            }
        }

        // Every earlier tile has i < pieceCount and is parented to lastPiece; the loop stops at
        // cnt - 1 before indexing, since the list is one shorter after the removal, and passes
        // lastPiece to ResetLocal.
        for (int i = 0; i < cnt; i++)
        {
            if (i == cnt - 1)
            {
                GaldavelUtils.ResetLocal(lastPiece);
                break;
            }

            Transform targetPos = pieceList[i];
            if (i < pieceCount)
            {
                targetPos.SetParent(lastPiece);
                continue;
            }

            targetPos.SetParent(pieceList[i + 1]);
        }
    }

    public void ReadyToBuild()
    {
        for (int i = 0; i < pieceList.Count; i++)
        {
            pieceList[i].GetComponent<RoadModelPiece>().ReadyBuild();
        }
    }

    public override void BuildingOutTime()
    {
        Debug.LogError("BuildingOutTime " + orderInfo.timeType);
        int offsetCnt = 0;
        if (nextArea != null && !nextArea.isOpen)
        {
            offsetCnt = 2;
            // Collects nextArea's siblings in order up to the first open or opening one and marks
            // each as opening; offsetCnt becomes 6 - 2(n + 1), so 4 for none, 2 for one and 0 for
            // two.
            List<BuildingArea> nextAreaList = new List<BuildingArea>();
            for (int j = 0; j < nextArea.tr.parent.childCount; j++)
            {
                BuildingArea tempArea = nextArea.tr.parent.GetChild(j).GetComponent<BuildingArea>();
                if (tempArea.isOpen || tempArea.opening)
                {
                    break;
                }

                nextAreaList.Add(tempArea);
                tempArea.opening = true;
            }

            offsetCnt = 6 - 2 * (nextAreaList.Count + 1);
        }

        orderInfo.target = nextArea;
        for (int i = 0; i < pieceList.Count; i++)
        {
            // Once offsetCnt reaches 6, later tiles take this plain path; for example, starting at
            // 4, tiles 0 and 1 stack in slots 5 and 6, and from tile 2 on each gets an order with
            // its list index.
            if (nextArea == null || nextArea.isOpen || offsetCnt >= 6)
            {
                pieceList[i].SetParent(null);
                pieceList[i].SetAsLastSibling();
                OrderData.Instance.CreateRoadPieceOrder(pieceList[i].GetComponent<RoadModelPiece>(), i);
                continue;
            }

            // Each stacked piece takes the next slot, 0.75 higher. For example, offsetCnt 3 gives
            // y 2.5 and z 1.5.
            offsetCnt++;
            // The position is set while the tile is still parented, then SetParent(null) keeps its
            // world position.
            pieceList[i].localPosition = new Vector3(0f, 0.25f + offsetCnt * 0.75f,
                offsetCnt * 0.75f - 0.75f);
            pieceList[i].SetParent(null);
            OrderData.Instance.CreateRoadPieceOrder(pieceList[i].GetComponent<RoadModelPiece>(), offsetCnt);
            if (nextArea != null)
            {
                nextArea.AddPiece(pieceList[i].GetComponent<RoadModelPiece>(), offsetCnt);
            }
        }
    }
}
