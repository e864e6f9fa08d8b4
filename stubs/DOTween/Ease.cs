// Stand-in for DOTween's Ease (namespace DG.Tweening): the easing curves the game names.
namespace DG.Tweening
{
    public enum Ease
    {
        Unset,
        Linear,
        OutQuad,
        OutCubic,
        OutBack
    }
}
