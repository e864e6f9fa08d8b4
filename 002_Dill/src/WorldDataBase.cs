using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One world's settings (the sand level that offers an unlock), and the list of all worlds.
/// </summary>
public class WorldDataBase
{
    public int minSandNumLv;
    public List<WorldDataBase> DataList = new List<WorldDataBase>();

    public WorldDataBase GetAsset(int worldLv)
    {
        return DataList[Mathf.Clamp(worldLv, 0, DataList.Count - 1)];
    }
}
