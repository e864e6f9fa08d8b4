using UnityEngine;


/// <summary>
/// Bundles the sand's own info with its RefSand and RefSandLvCost rows; SetData takes only the
/// first two.
/// </summary>
public class SandData:BaseDataInfo
{
	public SandInfo sandInfo;
	public RefSand refSand;
	public RefSandLvCost refSandLvCost;

	public override void Init (int _worldID, string _key, int defaultLv)
	{
	}

	public override void LvUp (bool isFree = false)
	{
	}

	public void SetData(SandInfo _sandInfo, RefSand _refSand)
	{
	}

	public override double GetCost ()
	{
		return default;
	}

	public override bool CanUpgrade ()
	{
		return default;
	}

	public bool ResearchLimit()
	{
		return default;
	}

	public ResearchSkillType GetLimitType()
	{
		return default;
	}

	public override void CheckMax ()
	{
	}

	public override int GetTotalLv ()
	{
		return default;
	}

	/// <summary>
	/// includeMgr defaults to true, so callers must pass false explicitly to leave it out.
	/// </summary>
	public float GetValue(bool includeMgr=true)
	{
		return default;
	}

	public bool IsTutorial()
	{
		return default;
	}

	public override string GetIconStr ()
	{
		return default;
	}
}
