// Stand-in for DOTween's tween (DG.Tweening): a running tween calls onComplete when it ends;
// the ad-boost panel holds a Tweener.
namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        public TweenCallback onComplete;
    }

    public class Tweener : Tween
    {
    }
}
