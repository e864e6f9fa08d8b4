// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour. Messages (Awake, OnEnable, Start, Update ...) are found by name
// as Unity does and are called by Engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string m_name;
        internal bool destroyed;

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed;
            bool bn = ReferenceEquals(b, null) || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : (other == null && !this);
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            // Gives the name alone; Unity appends the type name in parentheses.
            return name;
        }

        internal Object ShallowCopy()
        {
            return (Object)MemberwiseClone();
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (!obj) return;
            // With no delay the object goes at once in this stub, while Unity's Destroy waits
            // until the end of the current frame; DestroyImmediate is therefore the same call
            // here.
            if (t > 0f) { Engine.After(t, () => Destroy(obj)); return; }
            if (obj is GameObject go) go.DestroyNow();
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }

        public static void DestroyImmediate(Object obj)
        {
            Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            // The root of whatever object is passed is kept; Unity applies DontDestroyOnLoad only
            // to root objects and warns for a child.
            if (go) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Instantiate(original, parent, false);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            // worldPositionStays is never passed on, so the flag has no effect in this stub; Unity
            // keeps the world pose when it is true.
            if (original is GameObject go) return Prefab.Clone(go, parent) as T;
            if (original is Component c)
            {
                GameObject copy = Prefab.Clone(c.gameObject, parent);
                int index = c.gameObject.components.IndexOf(c);
                return copy.components[index] as T;
            }
            return (T)original.ShallowCopy();
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, position, rotation, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            T copy = Instantiate(original, parent);
            Transform t = copy is GameObject g ? g.transform : (copy as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.SceneObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        internal bool isAsset;
        internal bool destroying;
        private bool m_active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.AddRoot(this);
            foreach (Type t in types) AddComponent(t);
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            AddComponent<Transform>();
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !m_active) return false;
                Transform p = transform.parent;
                return p == null ? !isAsset && Engine.IsLive(this) : p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_active == value) return;
            bool was = activeInHierarchy;
            m_active = value;
            Engine.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.Attach(this);
            components.Add(c);
            if (activeInHierarchy) Engine.Awaken(c);
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            Engine.Disable(c, true, activeInHierarchy);
            components.Remove(c);
            c.destroyed = true;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => c.GetType().Name == type);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        private static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeSelf) return;
            list.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform.children.ToArray()) Collect(child.gameObject, includeInactive, list);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray()) Engine.Call(c, methodName, value);
        }

        /// <summary>Finds an active object by name, or by a slash path from a root.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject root in Engine.SceneObjects().Where(g => g.transform.parent == null).ToArray())
            {
                if (!root.activeSelf) continue;
                string path = name.TrimStart('/');
                if (path == root.name) return root;
                if (path.StartsWith(root.name + "/"))
                {
                    Transform t = root.transform.Find(path.Substring(root.name.Length + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            if (name.Contains("/")) return null;
            return Engine.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        private static void MarkDestroying(GameObject go)
        {
            go.destroying = true;
            foreach (Transform child in go.transform.children) MarkDestroying(child.gameObject);
        }

        internal void DestroyNow()
        {
            if (destroyed) return;
            // The object destroyed first tells its whole subtree, active or not, as Unity does.
            if (!destroying)
            {
                MarkDestroying(this);
                Engine.Deactivate(this, true, activeInHierarchy);
            }
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
            if (transform.parent != null) transform.parent.children.Remove(transform);
            Engine.RemoveRoot(this);
            foreach (Component c in components) c.destroyed = true;
            destroyed = true;
        }
    }

    public class Component : Object
    {
        private GameObject m_gameObject;

        internal void Attach(GameObject go)
        {
            m_gameObject = go;
        }

        public GameObject gameObject
        {
            get { return m_gameObject; }
        }

        public Transform transform
        {
            get { return m_gameObject.transform; }
        }

        public override string name
        {
            get { return m_gameObject.name; }
            set { m_gameObject.name = value; }
        }

        public string tag
        {
            get { return m_gameObject.tag; }
            set { m_gameObject.tag = value; }
        }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return m_gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
        public void GetComponentsInChildren<T>(bool includeInactive, System.Collections.Generic.List<T> result) { result.Clear(); result.AddRange(GetComponentsInChildren<T>(includeInactive)); }
        public T GetComponentInParent<T>() { return m_gameObject.GetComponentInParent<T>(); }
        public bool CompareTag(string tag) { return m_gameObject.CompareTag(tag); }
        public void SendMessage(string methodName, object value = null) { m_gameObject.SendMessage(methodName, value); }

        /// <summary>Text the example's "show" prints beside the object, if any.</summary>
        internal virtual string Describe()
        {
            return null;
        }

        /// <summary>Called on the copy after Instantiate, before references are remapped.</summary>
        internal virtual void OnCloned()
        {
        }
    }

    public class Behaviour : Component
    {
        private bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (gameObject.activeInHierarchy)
                {
                    if (value) Engine.Enable(this);
                    else Engine.Disable(this, false);
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return m_enabled && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Step();
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public void StopCoroutine(IEnumerator routine)
        {
            coroutines.Where(c => c.root == routine).ToList().ForEach(c => c.Stop());
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine?.Stop();
        }

        public void StopCoroutine(string methodName)
        {
            coroutines.Where(c => c.methodName == methodName).ToList().ForEach(c => c.Stop());
        }

        public void StopAllCoroutines()
        {
            coroutines.ToList().ForEach(c => c.Stop());
        }

        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Engine.CancelInvoke(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.CancelInvoke(this, methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return Engine.IsInvoking(this, methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform m_parent;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return m_parent; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get { return m_parent == null ? this : m_parent.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Vector3 position
        {
            // World position is the parents' offsets summed; parent rotation and scale are ignored
            // here, unlike Unity, which applies both.
            get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
            set { localPosition = m_parent == null ? value : value - m_parent.position; }
        }

        public Quaternion rotation
        {
            // rotation is the local rotation alone; Unity's world rotation includes every parent's
            // rotation.
            get { return localRotation; }
            set { localRotation = value; }
        }

        public Vector3 eulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 forward
        {
            get { return rotation.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            // relativeTo is ignored, so the move always uses world axes, while Unity's default
            // Space.Self moves along the object's own axes.
            position += translation;
        }

        public void Rotate(Vector3 eulers)
        {
            // Adding Euler angles matches Unity only for turns about a single axis; Unity composes
            // the new rotation in local space.
            localEulerAngles += eulers;
        }

        /// <summary>A world direction in this transform's own frame: its rotation (z, x, then y, as Unity
        /// turns) undone, y first.</summary>
        public Vector3 InverseTransformDirection(Vector3 v)
        {
            // Only this transform's own rotation is undone; Unity uses the world rotation, parents
            // included, so the results differ under a rotated parent.
            Vector3 e = localEulerAngles;
            Func<float, float, float, (float, float)> turn = (deg, a, b) =>
            {
                double r = -deg * Math.PI / 180.0;
                return ((float)(a * Math.Cos(r) - b * Math.Sin(r)), (float)(a * Math.Sin(r) + b * Math.Cos(r)));
            };
            (v.z, v.x) = turn(e.y, v.z, v.x);
            (v.y, v.z) = turn(e.x, v.y, v.z);
            (v.x, v.y) = turn(e.z, v.x, v.y);
            return v;
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        /// <summary>
        /// worldPositionStays is ignored: localPosition is left as is, so the world position shifts
        /// by the difference between the old and new parents' positions, whereas Unity keeps it
        /// when the flag is true.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_parent) return;
            // As in Unity, an object being destroyed keeps its place.
            if (gameObject.destroying) return;
            bool was = gameObject.activeInHierarchy;
            if (m_parent != null) m_parent.children.Remove(this);
            else Engine.RemoveRoot(gameObject);
            m_parent = p;
            if (p != null) p.children.Add(this);
            else if (!gameObject.isAsset) Engine.AddRoot(gameObject);
            Engine.ActiveChanged(gameObject, was);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public int GetSiblingIndex()
        {
            // A root reports index 0, and SetSiblingIndex leaves roots where they are; Unity
            // orders root objects within the scene.
            return m_parent == null ? 0 : m_parent.children.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            if (m_parent == null) return;
            m_parent.children.Remove(this);
            m_parent.children.Insert(Math.Min(index, m_parent.children.Count), this);
        }

        public void SetAsLastSibling()
        {
            SetSiblingIndex(int.MaxValue);
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        /// <summary>Finds a child by name or by a slash path below this transform.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }
}
