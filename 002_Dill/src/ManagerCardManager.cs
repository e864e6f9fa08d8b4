/*
 * Manages manager cards: their unlock state, level, collected pieces and the slot each card holds
 * in each world. Every value is written to PlayerPrefs as soon as it is set. ManagerCardMgr.Init
 * builds level tables per rarity, then one ManagerCardInfo per card row, then one
 * ManagerCardWorldGroup per world that sorts every card into per-type groups. A card's slot is
 * recorded twice: on the card, per world, and on the slot, as a card id. ManagerCardMgr.Assign
 * keeps both records in step. Skill effects are multipliers, so 1 means no effect.
 */
using System.Collections.Generic;

using Il2CppDummyDll;
using UnityEngine;

/// <summary>
/// One slot for a card type within one world. Its card id is read from PlayerPrefs when the slot is
/// built and written back on every set, under a key made from the world id, the type and the slot
/// index.
/// </summary>
[Token(Token = "0x20000C2")]
public class ManagerPosInfo
{
	[Token(Token = "0x4000454")]
	[FieldOffset(Offset = "0x8")]
	public int worldID;

	[Token(Token = "0x4000455")]
	[FieldOffset(Offset = "0xC")]
	public ManagerCardType type;

	[Token(Token = "0x4000456")]
	[FieldOffset(Offset = "0x10")]
	public int index;

	/// <summary>
	/// string.Format writes the enum type by its name, so each world, type and slot combination
	/// gets its own key.
	/// </summary>
	[Token(Token = "0x4000457")]
	private const string ASSIGN_MGR_CARD_ID_KEY = "{0}_{1}_{2}_AssignMgrCardID";

	[Token(Token = "0x4000458")]
	[FieldOffset(Offset = "0x14")]
	private int m_assignMgrCardID;

	/// <summary>
	/// The setter saves at once, even when the value is unchanged. A value of 0 marks the slot as
	/// empty.
	/// </summary>
	[Token(Token = "0x17000031")]
	public int AssignMgrCardID { [Token(Token = "0x6000523")] [Address(RVA = "0x73F43C", Offset = "0x73F43C", VA = "0x73F43C")] get { return m_assignMgrCardID; } [Token(Token = "0x6000524")] [Address(RVA = "0x73F444", Offset = "0x73F444", VA = "0x73F444")] set { m_assignMgrCardID = value; PlayerPrefs.SetInt(string.Format(ASSIGN_MGR_CARD_ID_KEY, worldID, type, index), value); } }

	/// <summary>
	/// Reads the card saved in this slot; 0 is an empty slot.
	/// </summary>
	public ManagerPosInfo(int _worldID, ManagerCardType _type, int _index)
	{
		worldID = _worldID;
		type = _type;
		index = _index;
		// A slot never saved reads as 0, so it starts empty.
		m_assignMgrCardID = PlayerPrefs.GetInt(string.Format(ASSIGN_MGR_CARD_ID_KEY, worldID, type, index), 0);
	}

	[Token(Token = "0x6000526")]
	[Address(RVA = "0x73F544", Offset = "0x73F544", VA = "0x73F544")]
	public void AssignMgr(int mgrCardID)
	{
		// Goes through the property so the new id is saved, not only held in memory.
		AssignMgrCardID = mgrCardID;
	}
}

/// <summary>
/// Runtime state for one card row, with saved keys built from refCard.Index. A single instance is
/// shared by every world; only the slot differs per world, through assignPosIDDic.
/// </summary>
[Token(Token = "0x20000C3")]
public class ManagerCardInfo
{
	[Token(Token = "0x4000459")]
	[FieldOffset(Offset = "0x8")]
	public RefManagerCard refCard;

	[Token(Token = "0x400045A")]
	[FieldOffset(Offset = "0xC")]
	public List<RefManagerCardSkill> skillList;

	[Token(Token = "0x400045B")]
	private const string MGR_CARD_IS_UNLOCK = "{0}_MgrCardIsUnlock";

	[Token(Token = "0x400045C")]
	[FieldOffset(Offset = "0x10")]
	private bool m_isUnlock;

	[Token(Token = "0x400045D")]
	private const string MGR_CARD_LV_KEY = "{0}_MgrCardLv";

	[Token(Token = "0x400045E")]
	[FieldOffset(Offset = "0x14")]
	private int m_lv;

	[Token(Token = "0x400045F")]
	private const string MGR_CARD_CUR_PIECE_KEY = "{0}_MgrCardCurPiece";

	[Token(Token = "0x4000460")]
	[FieldOffset(Offset = "0x18")]
	private int m_piece;

	/// <summary>
	/// Highest Level among the level rows that share this card's rarity, found in the constructor.
	/// It stays 0 if no row matches.
	/// </summary>
	[Token(Token = "0x4000461")]
	[FieldOffset(Offset = "0x1C")]
	private int maxLv;

	/// <summary>
	/// Level rows for Lv and Lv+1. nextRefLv is null once Lv+1 is past the last row for this
	/// rarity.
	/// </summary>
	[Token(Token = "0x4000462")]
	[FieldOffset(Offset = "0x20")]
	public RefManagerCardLv curRefLv;

	[Token(Token = "0x4000463")]
	[FieldOffset(Offset = "0x24")]
	public RefManagerCardLv nextRefLv;

	[Token(Token = "0x4000464")]
	private const string ASSIGN_POS_ID_KEY = "{0}_{1}_AssignPosID";

	/// <summary>
	/// Maps world id to slot index, with -1 meaning no slot. It gets an entry for every world in
	/// RefWorld.cacheMap when the card is built.
	/// </summary>
	[Token(Token = "0x4000465")]
	[FieldOffset(Offset = "0x28")]
	private Dictionary<int, int> assignPosIDDic;

	/// <summary>
	/// Saved as 1 or 0. Any other saved number reads back as locked.
	/// </summary>
	[Token(Token = "0x17000032")]
	public bool IsUnlock { [Token(Token = "0x6000527")] [Address(RVA = "0x738688", Offset = "0x738688", VA = "0x738688")] get { return m_isUnlock; } [Token(Token = "0x6000528")] [Address(RVA = "0x738690", Offset = "0x738690", VA = "0x738690")] set { m_isUnlock = value; PlayerPrefs.SetInt(string.Format(MGR_CARD_IS_UNLOCK, refCard.Index), value ? 1 : 0); } }

	[Token(Token = "0x17000033")]
	public int Lv { [Token(Token = "0x6000529")] [Address(RVA = "0x738748", Offset = "0x738748", VA = "0x738748")] get { return m_lv; } [Token(Token = "0x600052A")] [Address(RVA = "0x738750", Offset = "0x738750", VA = "0x738750")] set { m_lv = value; PlayerPrefs.SetInt(string.Format(MGR_CARD_LV_KEY, refCard.Index), value); } }

	[Token(Token = "0x17000034")]
	public int Piece { [Token(Token = "0x600052B")] [Address(RVA = "0x738808", Offset = "0x738808", VA = "0x738808")] get { return m_piece; } [Token(Token = "0x600052C")] [Address(RVA = "0x738810", Offset = "0x738810", VA = "0x738810")] set { m_piece = value; PlayerPrefs.SetInt(string.Format(MGR_CARD_CUR_PIECE_KEY, refCard.Index), value); } }

	/// <summary>
	/// Reads the card's saved state; a locked card starts at level 1 with no pieces and no post.
	/// </summary>
	public ManagerCardInfo(RefManagerCard _refCard)
	{
		refCard = _refCard;
		skillList = new List<RefManagerCardSkill>();
		// Skills is a comma-separated list of skill ids, so "4,9" gives two skill rows. Each entry
		// must parse as an int, or int.Parse throws and the card is not built.
		foreach (string skill in refCard.Skills.Split(','))
			skillList.Add(RefManagerCardSkill.GetRef(int.Parse(skill)));
		m_isUnlock = PlayerPrefs.GetInt(string.Format(MGR_CARD_IS_UNLOCK, refCard.Index), 0) == 1;
		m_lv = PlayerPrefs.GetInt(string.Format(MGR_CARD_LV_KEY, refCard.Index), 1);
		m_piece = PlayerPrefs.GetInt(string.Format(MGR_CARD_CUR_PIECE_KEY, refCard.Index), 0);
		assignPosIDDic = new Dictionary<int, int>();
		// Each world has its own key, so unsaved worlds read -1.
		foreach (int worldID in RefWorld.cacheMap.Keys)
			assignPosIDDic[worldID] = PlayerPrefs.GetInt(string.Format(ASSIGN_POS_ID_KEY, refCard.Index, worldID), -1);
		foreach (RefManagerCardLv refLv in RefManagerCardLv.cacheMap.Values)
		{
			if (refLv.Rarity == refCard.Rarity && refLv.Level > maxLv)
				maxLv = refLv.Level;
		}
		// RefreshRefLv reads ManagerCardMgr.Instance level tables. Those tables must already be
		// filled before any card is built, which InitDic ensures by building lvDic first.
		RefreshRefLv();
	}

	[Token(Token = "0x600052E")]
	[Address(RVA = "0x7390A8", Offset = "0x7390A8", VA = "0x7390A8")]
	public void Unlock()
	{
		IsUnlock = true;
	}

	[Token(Token = "0x600052F")]
	[Address(RVA = "0x7390E4", Offset = "0x7390E4", VA = "0x7390E4")]
	public void AddPiece(int count)
	{
		// Saved through the Piece setter. Nothing caps the total here.
		Piece += count;
	}

	/// <summary>
	/// The post of this card in the current world; -1 when it has none.
	/// </summary>
	[Token(Token = "0x6000530")]
	[Address(RVA = "0x739828", Offset = "0x739828", VA = "0x739828")]
	public int GetAssignID()
	{
		int posID;
		return assignPosIDDic.TryGetValue(MachineMgr.curWorldID, out posID) ? posID : -1;
	}

	[Token(Token = "0x6000531")]
	[Address(RVA = "0x739954", Offset = "0x739954", VA = "0x739954")]
	public bool CanAssign()
	{
		// Only the current world's slot is checked. A card placed in another world still counts as
		// free here.
		return IsUnlock && GetAssignID() < 0;
	}

	[Token(Token = "0x6000532")]
	[Address(RVA = "0x73997C", Offset = "0x73997C", VA = "0x73997C")]
	public void Assign(int posID)
	{
		// Changes only the current world's entry and saves it at once. Passing -1 stores the card
		// as unplaced.
		assignPosIDDic[MachineMgr.curWorldID] = posID;
		PlayerPrefs.SetInt(string.Format(ASSIGN_POS_ID_KEY, refCard.Index, MachineMgr.curWorldID), posID);
	}

	[Token(Token = "0x6000533")]
	[Address(RVA = "0x73848C", Offset = "0x73848C", VA = "0x73848C")]
	public float GetSkillEffect(ManagerCardSkill skill, bool checkAssign = true)
	{
		float effect = 1f;
		// A locked card gives the neutral 1. Passing checkAssign false gives the effect of an
		// unlocked card that holds no slot.
		if (!IsUnlock || (checkAssign && GetAssignID() < 0))
			return effect;
		// A multiplier: Value, times RarityMul for each rarity step above Common, raised by LvMul a level.
		foreach (RefManagerCardSkill refSkill in skillList)
		{
			// Matching skills multiply together. With Value 1.2, RarityMul 1.5, a rarity cast to 3
			// and LvMul 0.1 at Lv 4, the result is 1.2 × 2.25 × 1.3 = 3.51.
			if (refSkill.Skill == skill)
				effect *= refSkill.Value * Mathf.Pow(refSkill.RarityMul, (int)refCard.Rarity - 1) * (1 + refSkill.LvMul * (Lv - 1));
		}
		return effect;
	}

	[Token(Token = "0x6000534")]
	[Address(RVA = "0x738F64", Offset = "0x738F64", VA = "0x738F64")]
	private void RefreshRefLv()
	{
		// Lv 1 gives rows list[0] and list[1] of the card's rarity.
		curRefLv = ManagerCardMgr.Instance.GetRefLv(refCard.Rarity, Lv);
		nextRefLv = ManagerCardMgr.Instance.GetRefLv(refCard.Rarity, Lv + 1);
	}

	[Token(Token = "0x6000535")]
	[Address(RVA = "0x7394CC", Offset = "0x7394CC", VA = "0x7394CC")]
	public void Upgrade()
	{
		// Callers check CanUpgrade first, since nextRefLv must be non-null here. Leftover pieces
		// carry over: 25 pieces against Exp 20 leaves 5.
		Piece -= nextRefLv.Exp;
		Lv++;
		RefreshRefLv();
		// Listeners get the card type, the same message Assign sends. This lets effect totals for
		// that type be read again.
		Send.SendMsg(SendType.MgrCardAssignChange, refCard.ManagerCardType);
	}

	[Token(Token = "0x6000536")]
	[Address(RVA = "0x739800", Offset = "0x739800", VA = "0x739800")]
	public bool CanUpgrade()
	{
		return IsUnlock && !IsMax() && Piece >= nextRefLv.Exp;
	}

	[Token(Token = "0x6000537")]
	[Address(RVA = "0x739D0C", Offset = "0x739D0C", VA = "0x739D0C")]
	public bool IsMax()
	{
		// Levelling ends at whichever limit comes first: no next level row, or maxLv reached.
		return nextRefLv == null || Lv >= maxLv;
	}

	[Token(Token = "0x6000538")]
	[Address(RVA = "0x739D1C", Offset = "0x739D1C", VA = "0x739D1C")]
	public float GetPieceProgress()
	{
		// Not clamped. 30 pieces against Exp 20 gives 1.5.
		return IsMax() ? 1f : (float)Piece / nextRefLv.Exp;
	}
}

/// <summary>
/// Single owner of every ManagerCardInfo, with lookups by index, rarity, type and world.
/// </summary>
[Token(Token = "0x20000C4")]
public class ManagerCardMgr : Singleton<ManagerCardMgr>
{
	/// <summary>
	/// Number of unlocked cards. It changes only when MgrCardCountChange recounts.
	/// </summary>
	[Token(Token = "0x400046A")]
	[FieldOffset(Offset = "0x18")]
	public int curMgrCardCount;

	[Token(Token = "0x400046B")]
	[FieldOffset(Offset = "0x1C")]
	private Dictionary<int, ManagerCardWorldGroup> worldGroupDic;

	[Token(Token = "0x4000466")]
	[FieldOffset(Offset = "0x8")]
	public Dictionary<int, ManagerCardInfo> cardDic;

	/// <summary>
	/// Card indices per rarity, in the order the cache returns its rows.
	/// </summary>
	[Token(Token = "0x4000467")]
	[FieldOffset(Offset = "0xC")]
	public Dictionary<ManagerCardRarity, List<int>> rarityDic;

	/// <summary>
	/// Level rows per rarity, sorted by Level so GetRefLv can index by level minus one.
	/// </summary>
	[Token(Token = "0x4000469")]
	[FieldOffset(Offset = "0x14")]
	private Dictionary<ManagerCardRarity, List<RefManagerCardLv>> lvDic;

	/// <summary>
	/// The card most recently unlocked by GetCard, kept for ShowNewMgrCard. Clear resets it.
	/// </summary>
	[Token(Token = "0x4000468")]
	[FieldOffset(Offset = "0x10")]
	private ManagerCardInfo newMgrCard;

	[Token(Token = "0x6000539")]
	[Address(RVA = "0x739D50", Offset = "0x739D50", VA = "0x739D50")]
	public void Init()
	{
		// InitDic must run before MgrCardCountChange, which counts over cardDic.
		Clear();
		InitDic();
		MgrCardCountChange();
		InitMsg();
	}

	[Token(Token = "0x600053A")]
	[Address(RVA = "0x73A938", Offset = "0x73A938", VA = "0x73A938")]
	public void Clear()
	{
		ClearMsg();
		newMgrCard = null;
	}

	[Token(Token = "0x600053B")]
	[Address(RVA = "0x73A934", Offset = "0x73A934", VA = "0x73A934")]
	private void InitMsg()
	{
	}

	[Token(Token = "0x600053C")]
	[Address(RVA = "0x73A93C", Offset = "0x73A93C", VA = "0x73A93C")]
	private void ClearMsg()
	{
	}

	[Token(Token = "0x600053D")]
	[Address(RVA = "0x73A018", Offset = "0x73A018", VA = "0x73A018")]
	private void InitDic()
	{
		lvDic = new Dictionary<ManagerCardRarity, List<RefManagerCardLv>>();
		foreach (RefManagerCardLv refLv in RefManagerCardLv.cacheMap.Values)
		{
			if (!lvDic.ContainsKey(refLv.Rarity))
				lvDic[refLv.Rarity] = new List<RefManagerCardLv>();
			lvDic[refLv.Rarity].Add(refLv);
		}
		foreach (List<RefManagerCardLv> list in lvDic.Values)
			list.Sort((a, b) => a.Level.CompareTo(b.Level));
		cardDic = new Dictionary<int, ManagerCardInfo>();
		rarityDic = new Dictionary<ManagerCardRarity, List<int>>();
		foreach (RefManagerCard refCard in RefManagerCard.cacheMap.Values)
		{
			// Cards are built after lvDic is filled, because each constructor looks up its level
			// rows.
			cardDic[refCard.Index] = new ManagerCardInfo(refCard);
			if (!rarityDic.ContainsKey(refCard.Rarity))
				rarityDic[refCard.Rarity] = new List<int>();
			rarityDic[refCard.Rarity].Add(refCard.Index);
		}
		worldGroupDic = new Dictionary<int, ManagerCardWorldGroup>();
		foreach (int worldID in RefWorld.cacheMap.Keys)
		{
			ManagerCardWorldGroup worldGroup = new ManagerCardWorldGroup();
			worldGroup.worldID = worldID;
			foreach (ManagerCardInfo cardInfo in cardDic.Values)
				worldGroup.AddCard(cardInfo.refCard.ManagerCardType, cardInfo);
			worldGroupDic[worldID] = worldGroup;
		}
	}

	[Token(Token = "0x600053E")]
	[Address(RVA = "0x73AAB0", Offset = "0x73AAB0", VA = "0x73AAB0")]
	public ManagerCardWorldGroup GetWorldGroup(int worldID)
	{
		ManagerCardWorldGroup worldGroup;
		return worldGroupDic.TryGetValue(worldID, out worldGroup) ? worldGroup : null;
	}

	[Token(Token = "0x600053F")]
	[Address(RVA = "0x73AB6C", Offset = "0x73AB6C", VA = "0x73AB6C")]
	public ManagerCardGroup GetGroup(ManagerCardType type)
	{
		// GetWorldGroup returns null for a world not present at Init. The current world must
		// therefore be one of those seen at Init.
		return GetWorldGroup(MachineMgr.curWorldID).GetGroup(type);
	}

	[Token(Token = "0x6000540")]
	[Address(RVA = "0x7383D0", Offset = "0x7383D0", VA = "0x7383D0")]
	public ManagerCardInfo GetCardInfo(int index)
	{
		ManagerCardInfo cardInfo;
		// Returns null for an unknown index.
		return cardDic.TryGetValue(index, out cardInfo) ? cardInfo : null;
	}

	[Token(Token = "0x6000541")]
	[Address(RVA = "0x73ACF0", Offset = "0x73ACF0", VA = "0x73ACF0")]
	public List<ManagerCardInfo> CanUseCardList()
	{
		List<ManagerCardInfo> list = new List<ManagerCardInfo>();
		foreach (ManagerCardInfo cardInfo in cardDic.Values)
		{
			// Uses CanAssign, so the list depends on the current world.
			if (cardInfo.CanAssign())
				list.Add(cardInfo);
		}
		return list;
	}

	[Token(Token = "0x6000542")]
	[Address(RVA = "0x73B060", Offset = "0x73B060", VA = "0x73B060")]
	public List<int> GetRarityList(ManagerCardRarity rarity, bool includeSpin = true)
	{
		List<int> list = new List<int>();
		if (!rarityDic.ContainsKey(rarity))
			return list;
		foreach (int index in rarityDic[rarity])
		{
			// With includeSpin false, only cards whose SpinGet is 0 are kept.
			if (includeSpin || cardDic[index].refCard.SpinGet == 0)
				list.Add(index);
		}
		return list;
	}

	[Token(Token = "0x6000543")]
	[Address(RVA = "0x73B280", Offset = "0x73B280", VA = "0x73B280")]
	public List<ManagerCardInfo> GetTypeList(ManagerCardType type)
	{
		List<ManagerCardInfo> list = new List<ManagerCardInfo>();
		foreach (ManagerCardInfo cardInfo in cardDic.Values)
		{
			if (cardInfo.refCard.ManagerCardType == type)
				list.Add(cardInfo);
		}
		return list;
	}

	[Token(Token = "0x6000544")]
	[Address(RVA = "0x73B5C4", Offset = "0x73B5C4", VA = "0x73B5C4")]
	public List<ManagerCardInfo> GetAll()
	{
		// Returns a new list, so the caller can change it without touching cardDic.
		return new List<ManagerCardInfo>(cardDic.Values);
	}

	[Token(Token = "0x6000545")]
	[Address(RVA = "0x73B7C8", Offset = "0x73B7C8", VA = "0x73B7C8")]
	public void Assign(int index, int posID)
	{
		// posID is a slot of the card's type in the current world; -1 takes the card off its slot.
		ManagerCardInfo cardInfo = GetCardInfo(index);
		// The index must name a known card, since cardInfo is used without a null check.
		ManagerCardGroup group = GetGroup(cardInfo.refCard.ManagerCardType);
		// Empties the card's previous slot first, writing 0 so the slot reads as empty.
		if (cardInfo.GetAssignID() >= 0)
			group.mgrPosList[cardInfo.GetAssignID()].AssignMgr(0);
		if (posID >= 0)
		{
			// An empty slot holds 0, and GetCardInfo returns null for it unless some card has
			// index 0. In that case no other card is displaced.
			ManagerCardInfo oldCard = GetCardInfo(group.mgrPosList[posID].AssignMgrCardID);
			if (oldCard != null)
				oldCard.Assign(-1);
			group.mgrPosList[posID].AssignMgr(index);
		}
		// The card's own record is updated last. With posID -1 this leaves the card unplaced.
		cardInfo.Assign(posID);
		Send.SendMsg(SendType.MgrCardAssignChange, cardInfo.refCard.ManagerCardType);
	}

	[Token(Token = "0x6000546")]
	[Address(RVA = "0x73B9B4", Offset = "0x73B9B4", VA = "0x73B9B4")]
	public static string GetRarityBG(ManagerCardRarity rarity)
	{
		// A rarity member named Rare would give "mgr_bg_rare".
		return "mgr_bg_" + rarity.ToString().ToLower();
	}

	[Token(Token = "0x6000547")]
	[Address(RVA = "0x73BA54", Offset = "0x73BA54", VA = "0x73BA54")]
	public static Color GetBGRarityColor(ManagerCardRarity rarity)
	{
		return default(Color);
	}

	[Token(Token = "0x6000548")]
	[Address(RVA = "0x73BB88", Offset = "0x73BB88", VA = "0x73BB88")]
	public static Color GetRarityColor(ManagerCardRarity rarity)
	{
		return default(Color);
	}

	[Token(Token = "0x6000549")]
	[Address(RVA = "0x73BCBC", Offset = "0x73BCBC", VA = "0x73BCBC")]
	public float GetMgrCardEffect(int mgrCardID, ManagerCardSkill skill)
	{
		ManagerCardInfo cardInfo = GetCardInfo(mgrCardID);
		// An unknown card id gives the neutral multiplier 1.
		return cardInfo != null ? cardInfo.GetSkillEffect(skill) : 1f;
	}

	[Token(Token = "0x600054A")]
	[Address(RVA = "0x73BDB0", Offset = "0x73BDB0", VA = "0x73BDB0")]
	public ManagerCardInfo GetRandomCard(List<int> _list)
	{
		// Weighted by Prob.
		float total = 0;
		foreach (int index in _list)
			total += cardDic[index].refCard.Prob;
		// Unity's float Random.Range can return total itself. The fallback after the loop covers
		// that case.
		float value = Random.Range(0f, total);
		foreach (int index in _list)
		{
			value -= cardDic[index].refCard.Prob;
			// With Probs 1 and 3, total is 4. A roll of 2.5 becomes 1.5 after the first card, then
			// -1.5, which picks the second card.
			if (value < 0)
				return cardDic[index];
		}
		// An empty list returns null.
		return _list.Count > 0 ? cardDic[_list[_list.Count - 1]] : null;
	}

	[Token(Token = "0x600054B")]
	[Address(RVA = "0x73C000", Offset = "0x73C000", VA = "0x73C000")]
	public void GetCard(ManagerCardInfo cardInfo, bool delayShow = false)
	{
		// An already unlocked card changes nothing: no new-card record and no recount.
		if (cardInfo.IsUnlock)
			return;
		cardInfo.Unlock();
		newMgrCard = cardInfo;
		MgrCardCountChange();
		if (!delayShow)
			ShowNewMgrCard();
	}

	[Token(Token = "0x600054C")]
	[Address(RVA = "0x73C088", Offset = "0x73C088", VA = "0x73C088")]
	public void ShowNewMgrCard(bool showUpgrade = false)
	{
	}

	[Token(Token = "0x600054D")]
	[Address(RVA = "0x73C0A4", Offset = "0x73C0A4", VA = "0x73C0A4")]
	public bool CanGetCard(bool spin = false)
	{
		return default(bool);
	}

	[Token(Token = "0x600054E")]
	[Address(RVA = "0x73C24C", Offset = "0x73C24C", VA = "0x73C24C")]
	public bool CanGetCard(ManagerCardRarity rarity)
	{
		return default(bool);
	}

	[Token(Token = "0x600054F")]
	[Address(RVA = "0x73C3C4", Offset = "0x73C3C4", VA = "0x73C3C4")]
	public void UnlockAll()
	{
	}

	[Token(Token = "0x6000550")]
	[Address(RVA = "0x739B40", Offset = "0x739B40", VA = "0x739B40")]
	public RefManagerCardLv GetRefLv(ManagerCardRarity rarity, int lv)
	{
		List<RefManagerCardLv> list;
		// Levels are 1-based. For a rarity with five rows, lv 6 or lv 0 returns null, which is how
		// nextRefLv becomes null at the top level.
		if (!lvDic.TryGetValue(rarity, out list) || lv < 1 || lv > list.Count)
			return null;
		return list[lv - 1];
	}

	[Token(Token = "0x6000551")]
	[Address(RVA = "0x7391E0", Offset = "0x7391E0", VA = "0x7391E0")]
	public void MgrCardCountChange()
	{
		// Recounts from zero each time, so calling it more than once gives the same result.
		curMgrCardCount = 0;
		foreach (ManagerCardInfo cardInfo in cardDic.Values)
		{
			if (cardInfo.IsUnlock)
				curMgrCardCount++;
		}
	}

	[Token(Token = "0x6000552")]
	[Address(RVA = "0x733A88", Offset = "0x733A88", VA = "0x733A88")]
	public float GetSkillEffect(ManagerCardType type, ManagerCardSkill skill)
	{
		ManagerCardGroup group = GetGroup(type);
		// A type with no group in the current world gives the neutral 1.
		return group != null ? group.GetSkillEffect(skill) : 1f;
	}

	[Token(Token = "0x6000553")]
	[Address(RVA = "0x73C53C", Offset = "0x73C53C", VA = "0x73C53C")]
	public List<int> GetChestManagerCardList(Dictionary<ManagerCardRarity, int> countDic)
	{
		List<int> list = new List<int>();
		foreach (KeyValuePair<ManagerCardRarity, int> pair in countDic)
		{
			List<int> rarityList = GetRarityList(pair.Key);
			// Each draw picks from the full rarity list, spin cards included, so the same index
			// can appear more than once. A rarity with no cards adds nothing.
			for (int i = 0; i < pair.Value && rarityList.Count > 0; i++)
				list.Add(GetRandomCard(rarityList).refCard.Index);
		}
		return list;
	}

	[Token(Token = "0x6000554")]
	[Address(RVA = "0x73C870", Offset = "0x73C870", VA = "0x73C870")]
	public static string GetTypeIcon(ManagerCardType type)
	{
		return null;
	}
}

/// <summary>
/// The per-type card groups for one world. ManagerCardMgr.InitDic fills one of these for each
/// world.
/// </summary>
[Token(Token = "0x20000C9")]
public class ManagerCardWorldGroup
{
	[Token(Token = "0x600055B")]
	[Address(RVA = "0x73A940", Offset = "0x73A940", VA = "0x73A940")]
	public void AddCard(ManagerCardType type, ManagerCardInfo cardInfo)
	{
		// Created on first use, so GetGroup checks for null as well.
		if (groupDic == null)
			groupDic = new Dictionary<ManagerCardType, ManagerCardGroup>();
		if (!groupDic.ContainsKey(type))
			groupDic[type] = new ManagerCardGroup(worldID, type);
		// Cards are keyed by refCard.Index inside their type's group.
		groupDic[type].AddMgrCard(cardInfo.refCard.Index, cardInfo);
	}

	[Token(Token = "0x600055C")]
	[Address(RVA = "0x73AC34", Offset = "0x73AC34", VA = "0x73AC34")]
	public ManagerCardGroup GetGroup(ManagerCardType type)
	{
		ManagerCardGroup group;
		// Returns null when no card of that type was added to this world.
		return groupDic != null && groupDic.TryGetValue(type, out group) ? group : null;
	}

	[Token(Token = "0x400048C")]
	[FieldOffset(Offset = "0x8")]
	public int worldID;

	[Token(Token = "0x400048D")]
	[FieldOffset(Offset = "0xC")]
	private Dictionary<ManagerCardType, ManagerCardGroup> groupDic;
}
