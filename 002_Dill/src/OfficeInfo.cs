using System.Collections.Generic;

public class OfficeInfo : BaseAreaInfo
{
	public override string GetSaveKey(string key)
	{
		return string.Format(key, "Office");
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
	/// Picks the first unlocked office among A, B and C, in that order, that has any upgrade
	/// available, or null if none does.
	/// </summary>
	public OfficeData GetCanUpgradeData()
	{
		// For a new player in stage 1, office A is returned without checking unlock or upgrade
		// state.
		if (GlobalSingleton<DHG>.GetInstance().IsNewPlayer && GlobalSingleton<DHG>.GetInstance().NewPlayer == 1)
		{
			return this.GetData(OfficeDataType.A);
		}
		OfficeData office = this.GetData(OfficeDataType.A);
		if (office != null && base.IsUnlock(office.unlockType, 0))
		{
			UpgradeType[] upgradeTypes = Data.GetUpgradeTypes(office.unlockType);
			for (int i = 0; i < upgradeTypes.Length; i++)
			{
				if (UpgradeMgr.CanBeUpgrade(upgradeTypes[i], base.baseSceneType, (int)office.dataType))
				{
					return office;
				}
			}
		}
		office = this.GetData(OfficeDataType.B);
		if (office != null)
		{
			// Office B is skipped while officeFlash is set or the global data has a "Disable"
			// entry.
			if (!Singleton<OfficeMgr>.GetInstance().officeFlash)
			{
				if (!StaticData.GetGlobalData().DataDic.ContainsKey("Disable"))
				{
					if (base.IsUnlock(office.unlockType, 0))
					{
						UpgradeType[] upgradeTypes2 = Data.GetUpgradeTypes(office.unlockType);
						for (int j = 0; j < upgradeTypes2.Length; j++)
						{
							if (UpgradeMgr.CanBeUpgrade(upgradeTypes2[j], base.baseSceneType, (int)office.dataType))
							{
								return office;
							}
						}
					}
				}
			}
		}
		office = this.GetData(OfficeDataType.C);
		if (office != null)
		{
			if (base.IsUnlock(office.unlockType, 0))
			{
				UpgradeType[] upgradeTypes3 = Data.GetUpgradeTypes(office.unlockType);
				for (int k = 0; k < upgradeTypes3.Length; k++)
				{
					if (UpgradeMgr.CanBeUpgrade(upgradeTypes3[k], base.baseSceneType, (int)office.dataType))
					{
						return office;
					}
				}
			}
		}
		return null;
	}

	public override void RefreshMgrSkillEffect()
	{
		using (Dictionary<OfficeDataType, OfficeData>.ValueCollection.Enumerator enumerator = this.dataDic.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				OfficeData officeData = enumerator.Current;
				// The "Disable" entry turns off furniture manager effects for all offices.
				if (!StaticData.GetGlobalData().DataDic.ContainsKey("Disable"))
				{
					officeData.RefreshFurnitureMgrEffect();
				}
			}
		}
	}

	public override void RefreshResearch()
	{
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
