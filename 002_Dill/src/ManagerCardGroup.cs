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
		get { return m_mgrCardPosCount; }
		set
		{
			m_mgrCardPosCount = value;
			PlayerPrefs.SetInt(string.Format(MGR_CARD_POS_COUNT_KEY, worldID, cardType), value);
		}
	}

	/// <summary>
	/// Reads the saved slot count; the first slot comes free.
	/// </summary>
	public ManagerCardGroup(int _worldID, ManagerCardType _cardType)
	{
		worldID = _worldID;
		cardType = _cardType;
		cardDic = new Dictionary<int, ManagerCardInfo>();
		m_mgrCardPosCount = PlayerPrefs.GetInt(string.Format(MGR_CARD_POS_COUNT_KEY, worldID, cardType), 1);
		mgrPosList = new List<ManagerPosInfo>();
		for (int i = 0; i < m_mgrCardPosCount; i++)
			mgrPosList.Add(new ManagerPosInfo(worldID, cardType, i));
	}

	public void AddMgrCard(int index,ManagerCardInfo cardInfo)
	{
		cardDic[index] = cardInfo;
	}

	/// <summary>
	/// Coins for the next slot: 1000, then ten times more for each slot bought.
	/// </summary>
	public double GetPosCost()
	{
		return 100 * System.Math.Pow(10, MgrCardPosCount);
	}

	public bool CanAddPos()
	{
		return !IsMaxPos() && CurrencyMgr.Instance.GetCoin() >= GetPosCost();
	}

	public bool IsMaxPos()
	{
		return MgrCardPosCount >= maxPosCount;
	}

	public void AddPos()
	{
		mgrPosList.Add(new ManagerPosInfo(worldID, cardType, MgrCardPosCount));
		MgrCardPosCount++;
	}

	/// <summary>
	/// The product of the assigned cards' effects; 1 with none.
	/// </summary>
	public float GetSkillEffect(ManagerCardSkill skill)
	{
		float effect = 1f;
		foreach (ManagerPosInfo posInfo in mgrPosList)
		{
			if (posInfo.AssignMgrCardID > 0)
				effect *= ManagerCardMgr.Instance.GetMgrCardEffect(posInfo.AssignMgrCardID, skill);
		}
		return effect;
	}
}
