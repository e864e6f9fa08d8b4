/*
 * One reward layout in the panel's list, holding its type, text, icon and the objects toggled
 * together for it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class HWAdRewardTypeData
{
	public void Show(bool show)
	{
		// An object listed in two entries ends up in the state set by the later entry.
		foreach (GameObject go in showList)
			go.SetActive(show);
	}

	public void SetTitle(Text title)
	{
		title.text = titleStr;
	}

	public void SetDesc(Text desc)
	{
		desc.text = descStr;
	}

	public void SetIcon(Image imgIcon)
	{
		imgIcon.sprite = spIcon;
	}

	[SerializeField]
	public HWAdRewardType type;

	[SerializeField]
	public string titleStr;

	[SerializeField]
	public string descStr;

	[SerializeField]
	public Sprite spIcon;

	[SerializeField]
	public List<GameObject> showList;
}
