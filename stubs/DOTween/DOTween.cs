// Stand-in for DOTween (namespace DG.Tweening): the running tweens, stepped once a frame by the
// engine after Update; To() tweens any float or Vector3 through a getter and a setter.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return Float(null, duration, getter, setter, endValue);
        }

        public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            return Vector(null, duration, getter, setter, endValue);
        }

        /// <summary>A tween of a float from its value at the start to end, on a target.</summary>
        internal static Tweener Float(object target, float duration, Func<float> get, Action<float> set, float end)
        {
            float start = 0f;
            return Add(new Tweener(), target, duration, () => start = get(), () => Math.Abs(end - start),
                t => set(start + (end - start) * t));
        }

        /// <summary>A tween of a Vector3 from its value at the start to end, on a target.</summary>
        internal static Tweener Vector(object target, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 end)
        {
            Vector3 start = Vector3.zero;
            return Add(new Tweener(), target, duration, () => start = get(), () => (end - start).magnitude,
                t => set(start + (end - start) * t));
        }

        public static bool IsTweening(object target)
        {
            return tweens.Exists(t => !t.killed && !t.paused && Equals(t.target, target));
        }

        public static int Pause(object target)
        {
            List<Tween> list = tweens.FindAll(t => !t.killed && Equals(t.target, target));
            list.ForEach(t => t.paused = true);
            return list.Count;
        }

        public static int Kill(object target, bool complete = false)
        {
            List<Tween> list = tweens.FindAll(t => !t.killed && Equals(t.target, target));
            list.ForEach(t => t.Kill(complete));
            return list.Count;
        }

        internal static T Add<T>(T tween, object target, float duration, Action capture, Func<float> distance, Action<float> apply) where T : Tween
        {
            tween.target = target;
            tween.duration = duration;
            tween.capture = capture;
            tween.distance = distance;
            tween.apply = apply;
            tweens.Add(tween);
            return tween;
        }

        /// <summary>Engine side: advances every tween by one frame.</summary>
        internal static void Step(float dt)
        {
            foreach (Tween t in tweens.ToArray()) t.Step(dt);
            tweens.RemoveAll(t => t.killed);
        }

        internal static void Clear()
        {
            tweens.Clear();
        }
    }
}
