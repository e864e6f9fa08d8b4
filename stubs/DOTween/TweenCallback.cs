// Stand-in for DOTween's TweenCallback (namespace DG.Tweening): what OnComplete/OnUpdate/OnPlay call.
namespace DG.Tweening
{
    public delegate void TweenCallback();
}
