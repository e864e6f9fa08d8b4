using DG.Tweening;
using MTAssets.SkinnedMeshCombiner.Demo;
using UnityEngine;

public class BrickPileBrickView
{
    public Transform tr;

    public PointData defaultPoint;

    private GameObject trailGo;

    private Tweener tweener;

    /// <summary>
    /// Not a MonoBehaviour, so Unity never invokes this Reset itself; it runs only when called.
    /// </summary>
    public void Reset()
    {
    }

    public void Show(bool show)
    {
    }

    public void Fly(Vector3 targetPos, float flyTime)
    {
    }
}
