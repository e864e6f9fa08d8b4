using UnityEngine;

/// <summary>
/// Hints on the world: an arrow over a target, gone after its time (0 keeps it).
/// </summary>
public class NoticeHandler : Singleton<NoticeHandler>
{
    public GameObject AddArrowHint(Transform target, ArrowProxy.ArrowType type, float time, string text)
    {
        GameObject go = new GameObject("ArrowHint_" + type);
        go.transform.SetParent(target, false);
        if (time > 0f)
            Object.Destroy(go, time);
        return go;
    }
}
