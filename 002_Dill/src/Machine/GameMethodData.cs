using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Helpers over a machine's models: the layout list read from its JSON text, placing a spawned
/// model, and finding, counting or switching children by name.
/// </summary>
public static class GameMethodData
{
    public static List<TransformData> DeserializeTransformArray(string json)
    {
        return string.IsNullOrEmpty(json) ? new List<TransformData>() : JsonConvert.DeserializeObject<List<TransformData>>(json);
    }

    public static void ApplyTransform(Transform tf, TransformData data, string suffix)
    {
        tf.name = data.tfName + suffix;
        tf.localPosition = new Vector3(data.posX, data.posY, data.posZ);
    }

    public static int GetGameObjectCountInChildren(Transform root, string name)
    {
        return root.GetComponentsInChildren<Transform>(true).Count(t => t.name == name);
    }

    public static void EnableShortcutsByGameObjectName(Transform root, string name, bool enable)
    {
        foreach (Transform t in root.GetComponentsInChildren<Transform>(true).Where(t => t.name == name))
            t.gameObject.SetActive(enable);
    }

    public static T GetGameObjectByName<T>(Transform root, string name) where T : Component
    {
        Transform tf = root.GetComponentsInChildren<Transform>(true).FirstOrDefault(t => t.name == name);
        return tf != null ? tf.GetComponent<T>() : null;
    }

    /// <summary>
    /// Keeps at most max children under root, removing the oldest.
    /// </summary>
    public static void SetGameObjectCapacityMax(int max, Transform root)
    {
        while (root.childCount > max)
        {
            Transform child = root.GetChild(0);
            child.SetParent(null);
            Object.Destroy(child.gameObject);
        }
    }
}
