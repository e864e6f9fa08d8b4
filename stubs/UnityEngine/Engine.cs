// Stand-in for the Unity player loop: it keeps the scene's objects, sends the messages Unity
// sends (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit,
// OnApplicationFocus), runs coroutines and Invoke timers, and steps frames at a fixed 1/30 s.
// A host (the example, the tests) calls Start, LoadScene, Step and Quit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;

        private static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly HashSet<Component> awoken = new HashSet<Component>();
        private static readonly HashSet<Component> started = new HashSet<Component>();
        private static readonly List<Timer> timers = new List<Timer>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        private static string pendingScene;
        internal static string activeScene = "";

        private class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public Action action;
            public float due;
            public float repeat;
        }

        /// <summary>Starts a fresh engine: no objects (those of a previous start get OnDestroy), time at zero, PlayerPrefs read from dataPath.</summary>
        public static void Start(string dataPath, string resourcesPath = null)
        {
            // What a previous start left is destroyed, as at the end of an application.
            foreach (GameObject root in roots.ToArray()) root.DestroyNow();
            roots.Clear();
            awoken.Clear();
            started.Clear();
            timers.Clear();
            operations.Clear();
            pendingScene = null;
            activeScene = "";
            Time.Reset();
            Application.persistentDataPath = dataPath;
            Directory.CreateDirectory(dataPath);
            Resources.root = resourcesPath ?? Path.Combine(AppContext.BaseDirectory, "Resources");
            PlayerPrefs.Load();
            DG.Tweening.DOTween.Clear();
            Input.EndFrame();
        }

        /// <summary>Builds the scene file Resources/Scenes/&lt;name&gt;.scene.json now.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject root in roots.ToArray())
                if (!root.keepOnLoad) root.DestroyNow();
            activeScene = name;
            Prefab.BuildScene(name);
        }

        internal static void RequestScene(string name)
        {
            pendingScene = name;
        }

        /// <summary>Runs frames: Start, Update, coroutines, timers, LateUpdate.</summary>
        public static void Step(int frames = 1)
        {
            // No FixedUpdate or physics step runs in these frames, unlike Unity's player loop.
            for (int i = 0; i < frames; i++)
            {
                if (pendingScene != null)
                {
                    string s = pendingScene;
                    pendingScene = null;
                    LoadScene(s);
                }
                Time.Advance();
                foreach (AsyncOperation op in operations.ToArray()) op.Update();
                foreach (MonoBehaviour b in Live().ToArray()) if (b.isActiveAndEnabled) EnsureStarted(b);
                foreach (MonoBehaviour b in Live().ToArray()) if (b.isActiveAndEnabled) Call(b, "Update");
                DG.Tweening.DOTween.Step(Time.deltaTime);
                foreach (MonoBehaviour b in Live().ToArray())
                    foreach (Coroutine co in b.coroutines.ToArray()) if (b.isActiveAndEnabled) co.Step();
                foreach (Timer t in timers.ToArray()) RunTimer(t);
                foreach (MonoBehaviour b in Live().ToArray()) if (b.isActiveAndEnabled) Call(b, "LateUpdate");
                Input.EndFrame();
            }
        }

        /// <summary>Runs frames until the given game time has passed.</summary>
        public static void Run(float seconds)
        {
            Step(Math.Max(1, (int)Math.Round(seconds / FrameTime)));
        }

        /// <summary>Ends the application: OnApplicationQuit goes to every live component.</summary>
        public static void Quit()
        {
            // Nothing is destroyed and frames can still be stepped afterwards, whereas Unity ends
            // the player outside the editor.
            foreach (MonoBehaviour b in Live().ToArray()) Call(b, "OnApplicationQuit");
        }

        /// <summary>The application gains or loses focus (a phone going to the background).</summary>
        public static void Focus(bool focus)
        {
            foreach (MonoBehaviour b in Live().ToArray()) Call(b, "OnApplicationFocus", focus);
        }

        /// <summary>Taps an object the way a player does: UI click handlers, then the mouse messages.</summary>
        public static bool Click(GameObject go)
        {
            if (!go || !go.activeInHierarchy) return false;
            // Handlers get an empty PointerEventData and the mouse messages go out whatever
            // colliders the object has; Unity raycasts the pointer and sends OnMouse messages only
            // to objects with a collider.
            foreach (EventSystems.IPointerClickHandler h in go.GetComponents<EventSystems.IPointerClickHandler>())
                h.OnPointerClick(new EventSystems.PointerEventData());
            go.SendMessage("OnMouseDown");
            go.SendMessage("OnMouseUp");
            go.SendMessage("OnMouseUpAsButton");
            return true;
        }

        /// <summary>The live hierarchy as indented text, for the example's "show".</summary>
        public static string Describe()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (GameObject r in roots.ToArray()) Describe(r, 0, sb);
            return sb.ToString();
        }

        private static void Describe(GameObject go, int depth, System.Text.StringBuilder sb)
        {
            if (!go.activeSelf) return;
            string text = string.Join(" ", go.components.Select(c => c.Describe()).Where(d => d != null));
            sb.Append(new string(' ', depth * 2)).Append(go.name);
            if (text.Length > 0) sb.Append(": ").Append(text);
            sb.AppendLine();
            foreach (Transform c in go.transform.children.ToArray()) Describe(c.gameObject, depth + 1, sb);
        }

        internal static void After(float seconds, Action action)
        {
            timers.Add(new Timer { action = action, due = Time.time + seconds, repeat = -1f });
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            timers.Add(new Timer { owner = owner, method = method, due = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            timers.RemoveAll(t => t.owner == owner && (method == null || t.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return timers.Any(t => t.owner == owner && t.method == method);
        }

        private static void RunTimer(Timer t)
        {
            if (!timers.Contains(t) || Time.time + 1e-4f < t.due) return;
            if (t.owner != null && !t.owner) { timers.Remove(t); return; }
            if (t.repeat > 0f) t.due += t.repeat;
            else timers.Remove(t);
            if (t.action != null) t.action();
            else Call(t.owner, t.method);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject r in roots.ToArray())
                foreach (GameObject g in All(r)) yield return g;
        }

        private static IEnumerable<GameObject> All(GameObject go)
        {
            yield return go;
            foreach (Transform c in go.transform.children.ToArray())
                foreach (GameObject g in All(c.gameObject)) yield return g;
        }

        private static IEnumerable<MonoBehaviour> Live()
        {
            return SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>();
        }

        internal static bool IsLive(GameObject root)
        {
            return roots.Contains(root);
        }

        internal static void AddRoot(GameObject go)
        {
            if (!roots.Contains(go)) roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go)
        {
            roots.Remove(go);
        }

        /// <summary>Sends Awake and OnEnable to what became active, OnDisable to what stopped being.</summary>
        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            if (now) Activate(go);
            else Deactivate(go, false);
        }

        private static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) Awaken(c);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activate(child.gameObject);
        }

        /// <summary>OnDisable to what was active; on a destroy, OnDestroy to all that was ever awoken.</summary>
        internal static void Deactivate(GameObject go, bool destroy, bool active = true)
        {
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf || destroy) Deactivate(child.gameObject, destroy, active && child.gameObject.activeSelf);
            foreach (Component c in go.components.ToArray()) Disable(c, destroy, active);
        }

        internal static void Awaken(Component c)
        {
            if (awoken.Add(c)) Call(c, "Awake");
            if (c.destroyed || !c.gameObject.activeInHierarchy) return;
            if (c is Behaviour b && !b.enabled) return;
            Enable(c);
        }

        internal static void Enable(Component c)
        {
            Call(c, "OnEnable");
        }

        internal static void Disable(Component c, bool destroy, bool active = true)
        {
            if (c is MonoBehaviour mb) mb.coroutines.ToList().ForEach(co => co.Stop());
            if (active && (!(c is Behaviour b) || b.enabled)) Call(c, "OnDisable");
            if (destroy && awoken.Contains(c)) Call(c, "OnDestroy");
        }

        private static void EnsureStarted(MonoBehaviour b)
        {
            if (started.Add(b)) Call(b, "Start");
        }

        /// <summary>Calls the most derived method of that name, public or not, as Unity does.</summary>
        internal static void Call(Component c, string name, object arg = null)
        {
            if (c == null || c.destroyed) return;
            Type type = c.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                m = null;
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= 1)
                        .OrderBy(x => x.GetParameters().Length).FirstOrDefault(); // a message without a value first (Animator.Update)
                methods[(type, name)] = m;
            }
            if (m == null) return;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
            object result;
            try
            {
                result = m.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                // An exception from a message stops the rest of the frame here; Unity logs it and
                // goes on with the other scripts.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (result is System.Collections.IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
        }
    }
}
