/// <summary>
/// Asset folders and the names of world objects looked up by name.
/// </summary>
public static class AppConst
{
    public const string BundleFolder = "Bundle";

    public const string ThirdConveyorLine = "ThirdConveyorLine_";
}
