/// <summary>
/// Tags and trigger names.
/// </summary>
public static class Consts
{
    public const string TAG_COIN_CONTAINER = "CoinContainer";
    public const string TAG_CAMERA_CHANGE = "CameraChange";
}
