/*
 * Moves one brick of a pile with DOTween: Fly tweens it to a world position, and when the tween
 * completes the brick hides and Reset puts it back at defaultPoint's local position, killing any
 * tween still running.
 */
using DG.Tweening;
using UnityEngine;

public class BrickPileBrickView
{
    public Transform tr;

    public PointData defaultPoint;

    private GameObject trailGo;

    private Tweener tweener;

    public GameObject gameObject
    {
        get { return tr.gameObject; }
    }

    public void Reset()
    {
        if (tweener != null)
            tweener.Kill();
        tweener = null;
        tr.localPosition = defaultPoint.pos;
    }

    public void Show(bool show)
    {
        tr.gameObject.SetActive(show);
    }

    public void Fly(Vector3 targetPos, float flyTime)
    {
        tweener = tr.DOMove(targetPos, flyTime).OnComplete(delegate
        {
            Show(false);
            Reset();
        });
    }

    /// <summary>
    /// Flies to the building after delay, carrying count of its bricks.
    /// </summary>
    public void Fly(BuildingView building, int count, float delay, float flyTime)
    {
        Fly(building.transform.position, flyTime);
        // Applied to the tween Fly just created, so the flight waits delay seconds before it
        // starts.
        tweener.SetDelay(delay);
    }
}
