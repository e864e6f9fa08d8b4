// Stand-in for DOTween's UI module (DG.Tweening): DOFade tweens an Image's alpha over the frame
// loop, then calls the tween's onComplete.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            float start = 0f;
            return DOTween.Add(new Tweener(), target, duration, () => start = target.color.a, () => Mathf.Abs(endValue - start),
                t => { Color c = target.color; c.a = start + (endValue - start) * t; target.color = c; });
        }
    }
}
