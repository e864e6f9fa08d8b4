using UnityEngine;

/// <summary>
/// Loads assets by path (bundles are the Resources folder here).
/// </summary>
public class ResMgr : Singleton<ResMgr>
{
    public static ResMgr INS
    {
        get { return Instance; }
    }

    public T LoadAssetAsync<T>(string path) where T : Object
    {
        return Resources.Load<T>(path);
    }
}
