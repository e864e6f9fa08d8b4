using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HWUILoopList : MonoBehaviour
{
    private ScrollRect scrollRect;

    private Vector2 srSize = Vector2.zero;

    /// <summary>
    /// Public, so Unity serializes it; the Inspector value replaces 0.3 on existing components.
    /// </summary>
    public float offsetRange = 0.3f;

    private Action<Vector2> dragAction;

    private Action<Transform, Transform> updateAction;

    public Transform prefab;

    /// <summary>
    /// Initialized with the object, so both lists are non-null before Init runs.
    /// </summary>
    private List<Transform> prefabList = new List<Transform>();

    private List<HWUILoopListCellView> cellList = new List<HWUILoopListCellView>();

    public void Init()
    {
    }

    public void Clear()
    {
    }

    public void InitMsg(Action<Transform, Transform> _updateAction)
    {
    }

    public void ClearMsg()
    {
    }

    private void ScrollRectDrag(Vector2 pos)
    {
    }

    public bool InRange(HWUILoopListCellView cell)
    {
        return default(bool);
    }

    /// <summary>
    /// This parameter shadows the prefab field, so inside this method prefab means the argument.
    /// </summary>
    public Transform AddCell(Transform prefab)
    {
        return default(Transform);
    }

    public void SetCell(Transform cell)
    {
    }

    public void SetCell(HWUILoopListCellView cell, bool refreshData = true)
    {
    }

    public void RefreshList(bool refreshData = true)
    {
    }
}
