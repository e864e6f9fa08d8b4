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
            return DOTween.Float(target, duration, () => target.color.a, a => { Color c = target.color; c.a = a; target.color = c; }, endValue);
        }
    }
}
