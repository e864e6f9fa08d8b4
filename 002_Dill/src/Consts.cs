using UnityEngine;

/// <summary>
/// Tags and trigger names.
/// </summary>
public static class Consts
{
    public const string TAG_COIN_CONTAINER = "CoinContainer";
    public const string TAG_CAMERA_CHANGE = "CameraChange";
    public const string TAG_BUILDING = "Building";
    /// <summary>
    /// The manager card window of an overdue build (no such window is in the build; its button
    /// shows only for a finished or overdue order, which ends at once here).
    /// </summary>
    public const string F_Panel_ManagerCardView = "UI/ManagerCardView";
    public const string F_UIPanel_ManagerCardView = F_Panel_ManagerCardView;
    /// <summary>
    /// An order's time states (OrderInfo.timeType): 0 running, then out of time, then done.
    /// </summary>
    public const int TIME_SMALL = 1;
    public const int TIME_OUT = 2;
    public const int TIME_MAX = 3;
    /// <summary>
    /// Seconds of the building's scale bounce.
    /// </summary>
    public const float TIME_SCALE = 0.3f;

    /// <summary>
    /// The colour of an order's rarity.
    /// </summary>
    public static Color GetColor(int kind)
    {
        string hex = OrderMgr.GetColorStr((OrderRarity)kind);
        return new Color(System.Convert.ToInt32(hex.Substring(1, 2), 16) / 255f, System.Convert.ToInt32(hex.Substring(3, 2), 16) / 255f, System.Convert.ToInt32(hex.Substring(5, 2), 16) / 255f);
    }
}
