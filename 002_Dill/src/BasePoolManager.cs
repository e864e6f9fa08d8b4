using UnityEngine;

/// <summary>
/// Spawns a pooled effect under a parent; it goes away when its clip time is over.
/// </summary>
public static class BasePoolManager
{
    public static ParticleSystem Spawn(PoolManagerType type, float clip, Transform parent)
    {
        GameObject go = Object.Instantiate(Resources.Load<GameObject>("Pool/" + type), parent);
        Object.Destroy(go, clip);
        ParticleSystem ps = go.GetComponent<ParticleSystem>();
        ps.Play();
        return ps;
    }
}
