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
        scrollRect = GetComponent<ScrollRect>();
        srSize = new Vector2(scrollRect.viewport.rect.width, scrollRect.viewport.rect.height);
        dragAction = ScrollRectDrag;
    }

    /// <summary>
    /// Every row object goes back to the pool and the cells are destroyed.
    /// </summary>
    public void Clear()
    {
        foreach (HWUILoopListCellView cell in cellList)
        {
            ReleaseChild(cell);
            Destroy(cell.cell.gameObject);
        }
        cellList.Clear();
        scrollRect.content.sizeDelta = Vector2.zero;
    }

    /// <summary>
    /// updateAction(cell, child) fills a row object that comes to stand in a cell.
    /// </summary>
    public void InitMsg(Action<Transform, Transform> _updateAction)
    {
        updateAction = _updateAction;
        scrollRect.onValueChanged.AddListener(dragAction.Invoke);
    }

    public void ClearMsg()
    {
        updateAction = null;
        scrollRect.onValueChanged.RemoveListener(dragAction.Invoke);
    }

    private void ScrollRectDrag(Vector2 pos)
    {
        RefreshList(false);
    }

    /// <summary>
    /// Whether the cell is within the viewport, widened by offsetRange of its size on each side.
    /// Cells hang from the top-left of the content.
    /// </summary>
    public bool InRange(HWUILoopListCellView cell)
    {
        RectTransform rt = cell.cell.GetComponent<RectTransform>();
        Vector2 pos = scrollRect.content.anchoredPosition + rt.anchoredPosition;
        Vector2 range = srSize * offsetRange;
        return pos.y - rt.sizeDelta.y < range.y && pos.y > -srSize.y - range.y
            && pos.x + rt.sizeDelta.x > -range.x && pos.x < srSize.x + range.x;
    }

    /// <summary>
    /// This parameter shadows the prefab field, so inside this method prefab means the argument.
    /// </summary>
    /// <summary>
    /// An empty cell the size of the prefab, after the last one; the content grows to hold it.
    /// </summary>
    public Transform AddCell(Transform prefab)
    {
        RectTransform content = scrollRect.content;
        Vector2 size = prefab.GetComponent<RectTransform>().sizeDelta;
        RectTransform rt = new GameObject(prefab.name).AddComponent<RectTransform>();
        rt.transform.SetParent(content.transform, false);
        rt.sizeDelta = size;
        if (scrollRect.vertical)
        {
            rt.anchoredPosition = new Vector2(0, -content.sizeDelta.y);
            content.sizeDelta = new Vector2(Mathf.Max(content.sizeDelta.x, size.x), content.sizeDelta.y + size.y);
        }
        else
        {
            rt.anchoredPosition = new Vector2(content.sizeDelta.x, 0);
            content.sizeDelta = new Vector2(content.sizeDelta.x + size.x, Mathf.Max(content.sizeDelta.y, size.y));
        }
        cellList.Add(new HWUILoopListCellView { cell = rt.transform });
        return rt.transform;
    }

    public void SetCell(Transform cell)
    {
        SetCell(cellList.Find(c => c.cell == cell));
    }

    /// <summary>
    /// A cell in range takes a row object from the pool (or a new one) and has it filled; one
    /// out of range gives its row object back. refreshData refills rows already in place.
    /// </summary>
    public void SetCell(HWUILoopListCellView cell, bool refreshData = true)
    {
        if (!InRange(cell))
        {
            ReleaseChild(cell);
            return;
        }
        if (cell.child == null)
        {
            Transform child;
            if (prefabList.Count > 0)
            {
                child = prefabList[prefabList.Count - 1];
                prefabList.RemoveAt(prefabList.Count - 1);
            }
            else
            {
                child = Instantiate(prefab);
            }
            cell.SetChild(child);
        }
        else if (!refreshData)
        {
            return;
        }
        if (updateAction != null)
            updateAction(cell.cell, cell.child);
    }

    /// <summary>
    /// The cell's row object, if it has one, goes back to the pool.
    /// </summary>
    private void ReleaseChild(HWUILoopListCellView cell)
    {
        if (cell.child != null)
        {
            prefabList.Add(cell.child);
            cell.Clear();
        }
    }

    public void RefreshList(bool refreshData = true)
    {
        foreach (HWUILoopListCellView cell in cellList)
            SetCell(cell, refreshData);
    }
}
