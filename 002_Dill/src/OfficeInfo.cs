using System.Collections.Generic;

public class OfficeInfo : BaseAreaInfo
{
	/// <summary>
	/// The office look the truck layout shows: its type and the fill colour of its radial bars.
	/// </summary>
	public int type;
	public UnityEngine.Color fillcolor = UnityEngine.Color.white;

	public override string GetSaveKey(string key)
	{
		return string.Format(key, worldID + "_Office");
	}

	/// <summary>
	/// Builds one OfficeData per RefOffice row, each at its saved level (or DefaultLv).
	/// </summary>
	public void InitData()
	{
		dataDic = new Dictionary<OfficeDataType, OfficeData>();
		dataList = new List<BaseDataInfo>();
		foreach (RefOffice refOffice in RefOffice.cacheMap.Values)
		{
			OfficeData data = new OfficeData();
			data.SetData(this, refOffice);
			data.dataType = (int)ManagerCardType.Office;
			data.Init(worldID, GetSaveKey("{0}_" + refOffice.OfficeDataType), refOffice.DefaultLv);
			dataDic[refOffice.OfficeDataType] = data;
			dataList.Add(data);
		}
		RefreshMgrSkillEffect();
		RefreshResearch();
	}

	public OfficeData GetData(OfficeDataType type)
	{
		if (this.dataDic.ContainsKey(type))
		{
			return this.dataDic[type];
		}
		return null;
	}

	/// <summary>
	/// The first item that can be upgraded now, or null if none can.
	/// </summary>
	public OfficeData GetCanUpgradeData()
	{
		foreach (OfficeData office in dataDic.Values)
		{
			if (office.CanUpgrade())
			{
				return office;
			}
		}
		return null;
	}

	public override void RefreshMgrSkillEffect()
	{
		skillMulDic = new Dictionary<ManagerCardSkill, float>();
		using (Dictionary<OfficeDataType, OfficeData>.ValueCollection.Enumerator enumerator = this.dataDic.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				OfficeData officeData = enumerator.Current;
				officeData.RefreshMgrSkillEffect();
			}
		}
	}

	/// <summary>
	/// Each item reads its own research skill, which lies in the sand or the factory area.
	/// </summary>
	public override void RefreshResearch()
	{
		researchMulDic = new Dictionary<ResearchSkillType, float>();
		using (Dictionary<OfficeDataType, OfficeData>.ValueCollection.Enumerator enumerator = this.dataDic.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				OfficeData officeData = enumerator.Current;
				officeData.RefreshResearchEffect();
			}
		}
	}

	public Dictionary<OfficeDataType, OfficeData> dataDic;
}
