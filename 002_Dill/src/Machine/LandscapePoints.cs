using System.Collections.Generic;

/// <summary>
/// Points earned per world and key ("A1" a base brick, "A2" a brick reaching its station).
/// </summary>
public class LandscapePoints
{
    public Dictionary<string, int> pointDic = new Dictionary<string, int>();

    public void AddPoint(int worldID, string key, int count)
    {
        string id = worldID + "_" + key;
        int cur;
        pointDic.TryGetValue(id, out cur);
        pointDic[id] = cur + count;
    }
}
