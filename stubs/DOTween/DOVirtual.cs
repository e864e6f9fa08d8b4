// Stand-in for DOTween's DOVirtual (namespace DG.Tweening): a call made after a delay on the
// engine's frame loop (an empty tween of that length whose OnComplete is the call).
namespace DG.Tweening
{
    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback)
        {
            return DOTween.To(() => 0f, v => { }, 1f, delay).OnComplete(callback);
        }
    }
}
