// Stand-in for DOTween's ShortcutExtensions (namespace DG.Tweening): tweens of a Transform's
// position, rotation and scale and of a Material's float, targeting the transform (or material).
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Here snapping is ignored; DOTween rounds the tweened values to whole numbers when it is
        /// true.
        /// </summary>
        public static Tweener DOMove(this Transform tr, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Vector(tr, duration, () => tr.position, v => tr.position = v, endValue);
        }

        public static Tweener DOMoveX(this Transform tr, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Float(tr, duration, () => tr.position.x, x => { Vector3 p = tr.position; p.x = x; tr.position = p; }, endValue);
        }

        public static Tweener DOLocalMove(this Transform tr, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.Vector(tr, duration, () => tr.localPosition, v => tr.localPosition = v, endValue);
        }

        /// <summary>
        /// Tweens the Euler angles one by one (as DORotateQuaternion does), which may turn the long
        /// way round; DOTween tweens the quaternion itself.
        /// </summary>
        public static Tweener DOLocalRotateQuaternion(this Transform tr, Quaternion endValue, float duration)
        {
            return DOTween.Vector(tr, duration, () => tr.localEulerAngles, v => tr.localEulerAngles = v, endValue.eulerAngles);
        }

        public static Tweener DORotateQuaternion(this Transform tr, Quaternion endValue, float duration)
        {
            return DOTween.Vector(tr, duration, () => tr.eulerAngles, v => tr.eulerAngles = v, endValue.eulerAngles);
        }

        public static Tweener DOScaleX(this Transform tr, float endValue, float duration)
        {
            return DOTween.Float(tr, duration, () => tr.localScale.x, x => { Vector3 s = tr.localScale; s.x = x; tr.localScale = s; }, endValue);
        }

        public static Tweener DOScale(this Transform tr, float endValue, float duration)
        {
            return DOTween.Vector(tr, duration, () => tr.localScale, v => tr.localScale = v, Vector3.one * endValue);
        }

        public static Tweener DOScale(this Transform tr, Vector3 endValue, float duration)
        {
            return DOTween.Vector(tr, duration, () => tr.localScale, v => tr.localScale = v, endValue);
        }

        public static Tweener DOFloat(this Material mat, float endValue, string property, float duration)
        {
            return DOTween.Float(mat, duration, () => mat.GetFloat(property), v => mat.SetFloat(property, v), endValue);
        }
    }
}
