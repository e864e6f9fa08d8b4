/// <summary>
/// Pooled effects; each is the prefab Resources/Pool/&lt;name&gt;.
/// </summary>
public enum PoolManagerType
{
    DriftTrail,
    TruckSpawnParticle
}
