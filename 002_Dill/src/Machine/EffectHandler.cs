/*
 * Spawned models are remembered per parent in one dictionary, so RecycleDynamic can later destroy
 * exactly the set SpawnDynamic put under that parent. Effects are not remembered; a delayed
 * Destroy removes them. SpawnDisappear and SpawnFrozen both build their object through
 * SpawnEffect.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns models by prefab name (from Prefab/&lt;name&gt;, or an empty object of that name) and short
/// particle effects that remove themselves after their time.
/// </summary>
public static class EffectHandler
{
    /// <summary>
    /// The objects the last disappear effect handed out.
    /// </summary>
    public static List<Transform> UIList = new List<Transform>();

    private static readonly Dictionary<Transform, List<GameObject>> dynamicDic = new Dictionary<Transform, List<GameObject>>();

    public static GameObject SpawnDynamic(string prefabName, Transform parent, int layer, Vector3 pos)
    {
        GameObject prefab = Resources.Load<GameObject>("Prefab/" + prefabName);
        // Without a prefab under Resources at that path, an empty object named after it is made
        // instead, so a GameObject comes back either way.
        GameObject go = prefab != null ? Object.Instantiate(prefab, parent) : new GameObject(prefabName);
        go.name = prefabName;
        // SetParent with false keeps local values, so the localPosition set next is measured in
        // the parent's space.
        go.transform.SetParent(parent, false);
        go.transform.localPosition = pos;
        // The first spawn under a parent creates its list; later spawns append to it.
        if (!dynamicDic.ContainsKey(parent))
            dynamicDic[parent] = new List<GameObject>();
        dynamicDic[parent].Add(go);
        return go;
    }

    /// <summary>
    /// Removes the models SpawnDynamic put under parent.
    /// </summary>
    public static void RecycleDynamic(Transform parent)
    {
        List<GameObject> list;
        if (!dynamicDic.TryGetValue(parent, out list))
            return;
        foreach (GameObject go in list)
        {
            // Objects already destroyed elsewhere compare equal to null under Unity's equality and
            // are skipped.
            if (go == null)
                continue;
            // Detaching takes the object out of the parent's children at once, since Destroy only
            // takes effect at the end of the frame.
            go.transform.SetParent(null);
            Object.Destroy(go);
        }
        // The list is emptied but its key stays, so a later spawn under the same parent reuses it.
        list.Clear();
    }

    public static GameObject SpawnEffect(string name, int layer, float time, float scale, object callback, Transform parent, float speed, int dirX, int dirY, float x, float y, float z, float rx, float ry, float rz)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, z);
        go.AddComponent<ParticleSystem>().Play();
        // The effect removes itself after time seconds.
        Object.Destroy(go, time);
        return go;
    }

    public static GameObject SpawnDisappear(string name, int layer, float time, float scale, object callback, Transform parent, float speed, int dirX, int dirY, float x, float y, float z, float rx, float ry, float rz)
    {
        GameObject go = SpawnEffect(name, layer, time, scale, callback, parent, speed, dirX, dirY, x, y, z, rx, ry, rz);
        // After this call UIList holds just this effect's transform; any earlier entry is dropped.
        UIList.Clear();
        UIList.Add(go.transform);
        return go;
    }

    public static GameObject SpawnFrozen(Transform parent, float time, float x, float y, object callback)
    {
        // Frozen effects sit at z 0 with no rotation, at scale 1 and speed 1.
        return SpawnEffect("Frozen", 0, time, 1f, callback, parent, 1f, 0, 0, x, y, 0f, 0f, 0f, 0f);
    }
}
