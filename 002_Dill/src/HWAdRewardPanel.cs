using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Picks the reward panel's look from dataList by HWAdRewardType.
/// </summary>
public class HWAdRewardPanel : MonoBehaviour
{
	public HWAdRewardTypeData GetData(HWAdRewardType type)
	{
		return null;
	}

	public T GetObj<T>(HWAdRewardType type, string objName) where T : UnityEngine.Object
	{
		return default(T);
	}

	public void ShowType(HWAdRewardType type)
	{
	}

	public HWAdRewardType windowType;

	public Text txtTitle;

	public Text txtDesc;

	public Image imgIcon;

	[SerializeField]
	public List<HWAdRewardTypeData> dataList;
}
