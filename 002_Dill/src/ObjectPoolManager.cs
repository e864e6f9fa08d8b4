using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools of prefab copies by path: PopObj reuses a pushed copy (or makes one) under a parent,
/// PushObj gives one back (hidden).
/// </summary>
public class ObjectPoolManager : Singleton<ObjectPoolManager>
{
    private readonly Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();
    private readonly Dictionary<GameObject, string> paths = new Dictionary<GameObject, string>();

    public T PopObj<T>(string path, Transform parent)
    {
        if (!pools.TryGetValue(path, out List<GameObject> pool))
            pools[path] = pool = new List<GameObject>();
        pool.RemoveAll(g => !g);
        GameObject go;
        if (pool.Count > 0)
        {
            go = pool[pool.Count - 1];
            pool.RemoveAt(pool.Count - 1);
            go.transform.SetParent(parent, false);
            go.SetActive(true);
        }
        else
        {
            go = Object.Instantiate(Resources.Load<GameObject>(path), parent);
            paths[go] = path;
        }
        return go.GetComponent<T>();
    }

    public void PushObj(GameObject go)
    {
        go.SetActive(false);
        pools[paths[go]].Add(go);
    }
}
