using System.Collections.Generic;

/// <summary>
/// Counts what the player's tasks count, per world and type.
/// </summary>
public static class TaskData
{
    public static Dictionary<string, int> taskDic = new Dictionary<string, int>();

    public static void TaskCheck(TaskType type, int count, int id, int subID, int worldID)
    {
        string key = worldID + "_" + type;
        int cur;
        taskDic.TryGetValue(key, out cur);
        taskDic[key] = cur + count;
    }
}
