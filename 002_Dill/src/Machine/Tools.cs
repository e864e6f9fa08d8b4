using UnityEngine;

/// <summary>
/// Small game helpers: a weighted draw and the count of player operations.
/// </summary>
public static class Tools
{
    public static int operateTimes;

    /// <summary>
    /// Draws values[i] with chance chances[i] out of total; 0 when the draw falls past them all.
    /// </summary>
    public static int GetRandomIntByPercentage(float total, int[] values, float[] chances, System.Action callback)
    {
        float roll = Random.Range(0f, total);
        for (int i = 0; i < values.Length; i++)
        {
            if (roll < chances[i])
                return values[i];
            roll -= chances[i];
        }
        return 0;
    }

}
