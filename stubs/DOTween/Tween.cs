// Stand-in for DOTween's Tween (namespace DG.Tweening): a value that moves from its start to its
// end over a duration (or at a speed), eased, on the engine's frame loop; it then calls OnComplete.
// The ad-boost panel holds a Tweener.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        internal object target;
        internal float duration;
        internal float delay;
        internal float elapsed;
        internal bool speedBased;
        internal bool paused;
        internal bool started;
        internal bool killed;
        internal Ease ease = Ease.OutQuad;
        internal Action capture;
        internal Func<float> distance;
        internal Action<float> apply;
        public TweenCallback onComplete;
        internal TweenCallback onUpdate, onPlay, onKill;

        public bool IsActive() { return !killed; }
        public bool IsPlaying() { return !killed && !paused; }

        public void Kill(bool complete = false)
        {
            if (killed) return;
            if (complete) { Finish(); return; }
            killed = true;
            onKill?.Invoke();
        }

        public void Play() { paused = false; }
        public void Pause() { paused = true; }

        internal void Step(float dt)
        {
            if (killed || paused) return;
            if (target is UnityEngine.Object o && !o) { killed = true; return; }
            if (delay > 0f) { delay -= dt; if (delay > 0f) return; dt = -delay; delay = 0f; }
            if (!started)
            {
                started = true;
                capture();
                if (speedBased) duration = duration > 0f ? distance() / duration : 0f;
                onPlay?.Invoke();
            }
            elapsed += dt;
            float t = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
            apply(Evaluate(t));
            onUpdate?.Invoke();
            if (t >= 1f) Finish();
        }

        private void Finish()
        {
            if (!started) { started = true; capture(); }
            apply(1f);
            killed = true;
            onComplete?.Invoke();
            onKill?.Invoke();
        }

        private float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
                case Ease.OutBack:
                    float c1 = 1.70158f, c3 = c1 + 1f;
                    return 1f + c3 * (t - 1f) * (t - 1f) * (t - 1f) + c1 * (t - 1f) * (t - 1f);
                // Every other ease falls back to OutQuad here; DOTween gives each ease its own
                // curve.
                default: return 1f - (1f - t) * (1f - t);
            }
        }
    }

    public class Tweener : Tween
    {
    }
}
