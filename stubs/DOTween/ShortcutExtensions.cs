// Stand-in for DOTween's ShortcutExtensions (namespace DG.Tweening): tweens of a Transform's
// position, rotation and scale and of a Material's float, targeting the transform (or material).
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform tr, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector(tr, duration, () => tr.position, v => tr.position = v, endValue);
        }

        public static Tweener DOMoveX(this Transform tr, float endValue, float duration, bool snapping = false)
        {
            float start = 0f;
            return DOTween.Add(new Tweener(), tr, duration, () => start = tr.position.x, () => Mathf.Abs(endValue - start),
                t => { Vector3 p = tr.position; p.x = start + (endValue - start) * t; tr.position = p; });
        }

        public static Tweener DOLocalMove(this Transform tr, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector(tr, duration, () => tr.localPosition, v => tr.localPosition = v, endValue);
        }

        public static Tweener DOLocalRotateQuaternion(this Transform tr, Quaternion endValue, float duration)
        {
            return Vector(tr, duration, () => tr.localEulerAngles, v => tr.localEulerAngles = v, endValue.eulerAngles);
        }

        public static Tweener DORotateQuaternion(this Transform tr, Quaternion endValue, float duration)
        {
            return Vector(tr, duration, () => tr.eulerAngles, v => tr.eulerAngles = v, endValue.eulerAngles);
        }

        public static Tweener DOScaleX(this Transform tr, float endValue, float duration)
        {
            float start = 0f;
            return DOTween.Add(new Tweener(), tr, duration, () => start = tr.localScale.x, () => Mathf.Abs(endValue - start),
                t => { Vector3 s = tr.localScale; s.x = start + (endValue - start) * t; tr.localScale = s; });
        }

        public static Tweener DOScale(this Transform tr, float endValue, float duration)
        {
            return Vector(tr, duration, () => tr.localScale, v => tr.localScale = v, Vector3.one * endValue);
        }

        public static Tweener DOScale(this Transform tr, Vector3 endValue, float duration)
        {
            return Vector(tr, duration, () => tr.localScale, v => tr.localScale = v, endValue);
        }

        public static Tweener DOFloat(this Material mat, float endValue, string property, float duration)
        {
            float start = 0f;
            return DOTween.Add(new Tweener(), mat, duration, () => start = mat.GetFloat(property), () => Mathf.Abs(endValue - start),
                t => mat.SetFloat(property, start + (endValue - start) * t));
        }

        private static Tweener Vector(object target, float duration, System.Func<Vector3> get, System.Action<Vector3> set, Vector3 end)
        {
            Vector3 start = Vector3.zero;
            return DOTween.Add(new Tweener(), target, duration, () => start = get(), () => (end - start).magnitude,
                t => set(start + (end - start) * t));
        }
    }
}
