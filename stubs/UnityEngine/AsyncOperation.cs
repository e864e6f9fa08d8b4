// Stand-in for Unity's AsyncOperation: progress climbs to 0.9 over a few frames; with
// allowSceneActivation the work is done (at the start of a frame, or when asked) and isDone turns true.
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
            Engine.operations.Add(this);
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

        /// <summary>Runs each frame and when asked: the work is done once activation is allowed.</summary>
        internal void Update()
        {
            if (m_isDone || !allowSceneActivation || Time.frameCount - startFrame < Frames) return;
            m_isDone = true;
            Engine.operations.Remove(this);
            onDone();
        }

        internal override bool Waiting()
        {
            return !isDone;
        }
    }
}
