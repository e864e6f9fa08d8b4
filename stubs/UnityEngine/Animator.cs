// Stand-in for UnityEngine.Animator: plays named states taken from the prefab file
// ("states": [{ "name", "length", "loop", "events": [{ "time", "function", "intParameter" }] }]),
// advancing by Time.deltaTime × speed each frame, and fires a state's animation events at their
// time by sending the function to the components of its object, as Unity does; a trigger set is
// kept, and so are its float and bool parameters. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : MonoBehaviour
    {
        public class State
        {
            public string name;
            public float length = 1f;
            public bool loop;
            public List<AnimationEvent> events = new List<AnimationEvent>();
        }

        public class AnimationEvent
        {
            public float time;
            public string functionName;
            public int intParameter;
        }

        public List<State> states = new List<State>();
        public float speed = 1f;
        public string lastTrigger;
        private State current;
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        private RuntimeAnimatorController controller;
        private float time;

        public void Play(string stateName)
        {
            current = states.Find(s => s.name == stateName);
            time = 0f;
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            Play(stateName);
            if (current != null)
                time = normalizedTime * current.length;
        }

        public void Update(float deltaTime)
        {
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out float value) ? value : 0f;
        }

        public void SetBool(string name, bool value)
        {
            floats[name] = value ? 1f : 0f;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
        {
            return new AnimatorStateInfo { name = current != null ? current.name : null, speedMultiplier = 1f };
        }

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return states.Count > 0 ? controller ?? (controller = new RuntimeAnimatorController()) : null; }
        }

        public void SetTrigger(string name)
        {
            lastTrigger = name;
        }

        /// <summary>By id: the id is kept as the trigger's name.</summary>
        public void SetTrigger(int id)
        {
            lastTrigger = id.ToString();
        }

        public bool IsPlaying(string stateName)
        {
            return current != null && current.name == stateName;
        }

        private void Update()
        {
            if (current == null)
                return;
            State state = current;
            float from = time;
            time += Time.deltaTime * speed;
            while (true)
            {
                float to = state.loop ? Math.Min(time, state.length) : time;
                foreach (AnimationEvent e in state.events)
                    if (e.time > from && e.time <= to && current == state)
                        SendMessage(e.functionName, e.intParameter);
                if (!state.loop || time < state.length || current != state)
                    break;
                time -= state.length;
                from = 0f;
            }
        }

        internal override string Describe()
        {
            return current != null ? "[anim " + current.name + "]" : null;
        }
    }
}
