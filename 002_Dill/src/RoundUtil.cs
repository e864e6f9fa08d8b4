using System;

/// <summary>
/// Rounding of path lengths and progress to a number of decimals (up or down).
/// </summary>
public static class RoundUtil
{
    public static float RoundUp(float value, int digits)
    {
        double p = Math.Pow(10, digits);
        return (float)(Math.Ceiling(Math.Round(value * p, 4)) / p);
    }

    public static float RoundDown(float value, int digits)
    {
        double p = Math.Pow(10, digits);
        return (float)(Math.Floor(Math.Round(value * p, 4)) / p);
    }

    /// <summary>
    /// Up to two decimals.
    /// </summary>
    public static float RoundUpDecimal(float value)
    {
        return RoundUp(value, 2);
    }
}
