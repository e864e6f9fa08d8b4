// Stand-in for DOTween's LoopType (namespace DG.Tweening): how a looped tween restarts.
namespace DG.Tweening
{
    public enum LoopType
    {
        Restart,
        Yoyo,
        Incremental
    }
}
