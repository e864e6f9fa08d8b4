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

	/// <summary>
	/// The level under the world views' name.
	/// </summary>
	public int level
	{
		get { return Lv; }
	}

	public override void Init (int _worldID, string _key, int defaultLv)
	{
		base.Init(_worldID, _key, defaultLv);

		refSandLvCost = RefSandLvCost.GetRef(Lv + 1);
	}

	/// <summary>
	/// Upgrades by one level (paid unless isFree), then loads the next level's cost row and sends
	/// SandUpgrade; refused at max or without the coins.
	/// </summary>
	public override void LvUp (bool isFree = false)
	{
		if (!RaiseLv(isFree))
			return;

		refSandLvCost = RefSandLvCost.GetRef(Lv + 1);

		Send.SendMsg(SendType.SandUpgrade, this);
	}

	public void SetData(SandInfo _sandInfo, RefSand _refSand)
	{
		sandInfo = _sandInfo;

		refSand = _refSand;
	}

	/// <summary>
	/// The next level's cost; zero past the last level.
	/// </summary>
	public override double GetCost ()
	{
		return refSandLvCost != null ? refSandLvCost.cost * GetUpgradeCostMul() : 0;
	}

	public override bool CanUpgrade ()
	{
		return !IsMax() && !ResearchLimit() && CurrencyMgr.Instance.GetCoin() >= GetCost();
	}

	/// <summary>
	/// True while the research that unlocks this item (GetLimitType) is not done.
	/// </summary>
	public bool ResearchLimit()
	{
		return ResearchMgr.Instance.GetLockInfoWithSkill(worldID, ResearchArea.Sand, GetLimitType()) != null;
	}

	public ResearchSkillType GetLimitType()
	{
		switch (refSand.SandDataType)
		{
			case SandDataType.ExcavatorCount:
				return ResearchSkillType.UnlockExcavator;
			case SandDataType.TruckCount:
				return ResearchSkillType.UnlockTruck;
		}
		return ResearchSkillType.None;
	}

	public override void CheckMax ()
	{
		maxLv = refSand.MaxLv;
		if (Lv > maxLv)
			Lv = maxLv;
	}

	public override int GetTotalLv ()
	{
		return Lv;
	}

	/// <summary>
	/// includeMgr defaults to true, so callers must pass false explicitly to leave it out.
	/// The RefSandLvCost column named after the type at Lv, times the research multiplier and the
	/// manager-card one.
	/// </summary>
	public float GetValue(bool includeMgr=true)
	{
		RefSandLvCost row = RefSandLvCost.GetRef(Lv);
		if (row == null)
			return 0;
		double value = 0;
		string skill = null;
		switch (refSand.SandDataType)
		{
			case SandDataType.ExcavatorCount:
				value = row.ExcavatorCount;
				break;
			case SandDataType.ExcavatorSpeed:
				value = row.ExcavatorSpeed;
				// The Sand card's Efficient skill speeds the excavators.
				skill = ManagerCardSkill.Efficient.ToString();
				break;
			case SandDataType.ExcavatorCapacity:
				value = row.ExcavatorCapacity;
				break;
			case SandDataType.TruckCount:
				value = row.TruckCount;
				break;
		}
		string name = refSand.SandDataType.ToString();
		return (float)(value * sandInfo.GetResearchMul(name) * (includeMgr ? sandInfo.GetSkillMul(skill ?? name) : 1));
	}

	public bool IsTutorial()
	{
		return default;
	}

	public override string GetIconStr ()
	{
		return refSand.IconStr;
	}
}
