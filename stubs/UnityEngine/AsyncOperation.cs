// Stand-in for Unity's AsyncOperation: progress climbs to 0.9 over a few frames; with
// allowSceneActivation the work is done and isDone turns true.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        private const int Frames = 5;
        private readonly Action onDone;
        private readonly int startFrame;
        public bool allowSceneActivation = true;
        private bool m_isDone;

        internal AsyncOperation(Action onDone)
        {
            this.onDone = onDone;
            startFrame = Time.frameCount;
        }

        public float progress
        {
            get
            {
                Update();
                return m_isDone ? 1f : Math.Min(0.9f, 0.9f * (Time.frameCount - startFrame) / Frames);
            }
        }

        public bool isDone
        {
            get
            {
                Update();
                return m_isDone;
            }
        }

        private void Update()
        {
            if (m_isDone || !allowSceneActivation || Time.frameCount - startFrame < Frames) return;
            m_isDone = true;
            onDone();
        }

        internal override bool Waiting()
        {
            return !isDone;
        }
    }
}
