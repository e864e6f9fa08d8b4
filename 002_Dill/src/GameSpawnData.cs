using UnityEngine;

/// <summary>
/// Where parked (hidden) objects wait, out of view.
/// </summary>
public static class GameSpawnData
{
    public static Vector3 hideVec = new Vector3(0, -100f, 0);
}
