// Stand-in for DOTween's UI module (DG.Tweening): DOFade moves an Image's alpha over the frame
// loop, then calls the tween's onComplete.
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            Tweener tween = new Tweener();
            target.StartCoroutine(Fade(target, endValue, duration, tween));
            return tween;
        }

        private static IEnumerator Fade(Image target, float endValue, float duration, Tweener tween)
        {
            float start = target.color.a;
            float time = 0f;
            do
            {
                yield return null;
                time += Time.deltaTime;
                Color color = target.color;
                color.a = duration > 0f ? Mathf.Lerp(start, endValue, time / duration) : endValue;
                target.color = color;
            } while (time < duration);
            if (tween.onComplete != null)
                tween.onComplete();
        }
    }
}
