using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Objects made by path and kept for reuse: a component or GameObject comes from the prefab at
/// that path, any other class is made new; a recycled one is handed out again for the same path.
/// </summary>
public static class ObjectHandler
{
    private static readonly Dictionary<string, List<object>> freeDic = new Dictionary<string, List<object>>();
    private static readonly Dictionary<string, List<object>> useDic = new Dictionary<string, List<object>>();
    private static readonly Dictionary<string, object> cacheDic = new Dictionary<string, object>();

    public static T CreateDynamicObject<T>(string path)
    {
        object obj = null;
        List<object> free;
        if (freeDic.TryGetValue(path, out free))
        {
            free.RemoveAll(o => o is UnityEngine.Object u && !u);
            obj = free.FirstOrDefault();
            free.Remove(obj);
        }
        if (obj == null)
        {
            if (typeof(Component).IsAssignableFrom(typeof(T)) || typeof(T) == typeof(GameObject))
            {
                GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(path));
                obj = typeof(T) == typeof(GameObject) ? go : (object)go.GetComponent(typeof(T));
            }
            else
            {
                obj = Activator.CreateInstance(typeof(T), true);
            }
        }
        GameObject live = obj is Component c ? c.gameObject : obj as GameObject;
        if (live != null)
            live.SetActive(true);
        if (!useDic.ContainsKey(path))
            useDic[path] = new List<object>();
        useDic[path].Add(obj);
        return (T)obj;
    }

    public static void RecycleDynamicObject<T>(string path, T obj)
    {
        GameObject live = obj is Component c ? c.gameObject : obj as GameObject;
        if (live != null)
        {
            live.SetActive(false);
            live.transform.SetParent(null);
        }
        if (useDic.ContainsKey(path))
            useDic[path].Remove(obj);
        if (!freeDic.ContainsKey(path))
            freeDic[path] = new List<object>();
        if (!freeDic[path].Contains(obj))
            freeDic[path].Add(obj);
    }

    /// <summary>
    /// The first object of that path now in use, or null.
    /// </summary>
    public static T FindDynamicObject<T>(string path) where T : class
    {
        List<object> list;
        return useDic.TryGetValue(path, out list) ? list.OfType<T>().FirstOrDefault() : null;
    }

    public static IEnumerable<T> FindAllDynamicObjectGroup<T>(string group)
    {
        List<object> list;
        return useDic.TryGetValue(group, out list) ? list.OfType<T>() : Enumerable.Empty<T>();
    }

    /// <summary>
    /// The object at that scene path, made from the prefab of that path when create is set and
    /// there is one.
    /// </summary>
    public static T GetSingleObject<T>(string path, bool create) where T : Component
    {
        GameObject go = GameObject.Find(path);
        GameObject prefab = go == null && create ? Resources.Load<GameObject>(path.TrimStart('/')) : null;
        if (prefab != null)
            go = UnityEngine.Object.Instantiate(prefab);
        return go != null ? go.GetComponent<T>() : null;
    }

    /// <summary>
    /// One shared object of that type per key, for callers that fill and clear it at once.
    /// </summary>
    public static T FindCachePrefab<T>(string key) where T : new()
    {
        object obj;
        if (!cacheDic.TryGetValue(key, out obj))
            cacheDic[key] = obj = new T();
        return (T)obj;
    }

    public static void BakeMeshSurface(NavMeshSurface surface, bool async)
    {
        if (surface != null)
            surface.BuildNavMesh();
    }
}
