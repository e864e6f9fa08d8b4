/*
 * Builds a shop section. The panel creates one item object from the prefab for each view already
 * in viewList and hands it to that view. RefreshList then sets the localized title and asks each
 * view to redraw. GroupItemView binds its children and button and keeps the item info on SetData.
 * Its Refresh and OnClick are empty here, left for subclasses to fill.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopGroupPanel : MonoBehaviour
{
	public Text txtTitle;

	public GameObject itemPrefab;

	public List<GroupItemView> viewList;

	/// <summary>
	/// viewList must be filled before this runs; an empty list creates no items.
	/// </summary>
	public virtual void Init()
	{
		for (int i = 0; i < viewList.Count; i++)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(itemPrefab, base.transform);
			GroupItemView groupItemView = viewList[i];
			groupItemView.Init(gameObject);
		}
	}

	public virtual void RefreshList()
	{
		MonoSingleton<LocalizationManager>.Instance.SetLanguage(txtTitle, "item_shop_32");
		for (int i = 0; i < viewList.Count; i++)
		{
			viewList[i].Refresh();
		}
	}
}
public class GroupItemView
{
	public GameObject go;

	public Text txtTitle;

	public Image imgIcon;

	public Text txtMul;

	public Button button;

	public Text txtCost;

	public ShopItemInfo info;

	public virtual void Init(GameObject _go)
	{
		go = _go;
		txtTitle = go.transform.Find("TxtName").GetComponent<Text>();
		imgIcon = go.transform.Find("ImgIcon").GetComponent<Image>();
		txtMul = go.transform.Find("ImgIcon/TxtMul").GetComponent<Text>();
		button = go.transform.Find("ImgShop").GetComponent<Button>();
		txtCost = go.transform.Find("ImgShop/TxtCost").GetComponent<Text>();
		button.onClick.AddListener(OnClick);
	}

	public virtual void SetData(ShopItemInfo _info)
	{
		info = _info;
		txtTitle.text = _info.name;
		imgIcon.sprite = ResourceManager.Instance.GetSprite(_info.icon);
		Refresh();
	}

	public virtual void Clear()
	{
		button.onClick.RemoveAllListeners();
	}

	public virtual void Refresh()
	{
	}

	public virtual void OnClick()
	{
	}
}
