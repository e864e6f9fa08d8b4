using System.Collections.Generic;

/// <summary>
/// Mission definition: a condition to reach and the reward granted for reaching it.
/// </summary>
public class RefMission : RefBase
{
	public static Dictionary<int, RefMission> cacheMap;

	public int MissionId;

	public MissionType MissionType;

	public string IconStr;

	public MissionMethod MissionMethod;

	public int FactorId;

	public int Condition;

	public string Desc;

	public RewardType RewardType;

	public int RewardValue;
}
