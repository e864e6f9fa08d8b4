using System.Collections.Generic;

/// <summary>
/// Static design record for a manager card skill and its rarity and level multipliers.
/// </summary>
public class RefManagerCardSkill : RefBase
{
	public static Dictionary<int, RefManagerCardSkill> cacheMap;

	public int Index;

	public ManagerCardSkill Skill;

	public string IconStr;

	public float Value;

	public float RarityMul;

	public float LvMul;

	public string Desc;
}
