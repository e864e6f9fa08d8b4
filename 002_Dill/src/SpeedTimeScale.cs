using System.Collections.Generic;

/// <summary>
/// Speed multipliers of moving things (trucks): each runs at its own factor.
/// </summary>
public static class SpeedTimeScale
{
    private static readonly Dictionary<object, float> speeds = new Dictionary<object, float>();

    public static void AddEntity(object entity, float speed)
    {
        speeds[entity] = speed;
    }

    public static void RemoveEntity(object entity)
    {
        speeds.Remove(entity);
    }

    public static void ChangeSpeed(object entity, float speed)
    {
        if (speeds.ContainsKey(entity))
            speeds[entity] = speed;
    }

    /// <summary>
    /// An entity not added runs at 1.
    /// </summary>
    public static float GetSpeed(object entity)
    {
        return speeds.TryGetValue(entity, out float speed) ? speed : 1f;
    }
}
