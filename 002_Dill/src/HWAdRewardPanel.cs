/*
 * Panel that switches between reward layouts held in dataList. ShowType shows only the entry
 * matching the type, hides the rest, and copies that entry's title, description and icon onto the
 * shared UI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HWAdRewardPanel : MonoBehaviour
{
	public HWAdRewardTypeData GetData(HWAdRewardType type)
	{
		return dataList.Find(data => data.type == type);
	}

	public T GetObj<T>(HWAdRewardType type, string objName) where T : UnityEngine.Object
	{
		HWAdRewardTypeData data = GetData(type);
		GameObject go = data != null ? data.showList.Find(obj => obj.name == objName) : null;
		return go != null ? go.GetComponent<T>() : default(T);
	}

	public void ShowType(HWAdRewardType type)
	{
		windowType = type;
		foreach (HWAdRewardTypeData data in dataList)
			data.Show(data.type == type);
		HWAdRewardTypeData chosen = GetData(type);
		// A type with no entry leaves every layout hidden and the texts unchanged.
		if (chosen == null)
			return;
		chosen.SetTitle(txtTitle);
		chosen.SetDesc(txtDesc);
		chosen.SetIcon(imgIcon);
	}

	public HWAdRewardType windowType;

	public Text txtTitle;

	public Text txtDesc;

	public Image imgIcon;

	[SerializeField]
	public List<HWAdRewardTypeData> dataList;
}
