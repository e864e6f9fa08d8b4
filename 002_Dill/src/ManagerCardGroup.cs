using System.Collections.Generic;
using UnityEngine;


public class ManagerCardGroup
{
	public int worldID;
	public ManagerCardType cardType;
	public Dictionary<int,ManagerCardInfo> cardDic;
	/// <summary>
	/// Both placeholders must stay filled so each pair of values gets its own saved count.
	/// </summary>
	private const string MGR_CARD_POS_COUNT_KEY = "{0}_{1}_MgrCardPosCount";
	private int m_mgrCardPosCount = 0;
	/// <summary>
	/// Fixed cap of 4 positions, set in this class.
	/// </summary>
	private int maxPosCount = 4;
	public List<ManagerPosInfo> mgrPosList;

	public int MgrCardPosCount
	{
		get;set;
	}

	public void AddMgrCard(int index,ManagerCardInfo cardInfo)
	{
	}

	public double GetPosCost()
	{
		return default;
	}

	public bool CanAddPos()
	{
		return default;
	}

	public bool IsMaxPos()
	{
		return default;
	}

	public void AddPos()
	{
	}

	public float GetSkillEffect(ManagerCardSkill skill)
	{
		return default;
	}
}
