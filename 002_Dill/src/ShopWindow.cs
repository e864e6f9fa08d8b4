using UnityEngine.UI;

/// <summary>
/// The shop the HUD's shop button opens: each section below it is a ShopGroupPanel (time warps,
/// purchases, ad tickets …), built once and refreshed on open and whenever money or tickets change.
/// </summary>
public class ShopWindow : BaseWindowWrapper<ShopWindow>
{
	private Button btnClose;

	private ShopGroupPanel[] panels;

	protected override void InitCtrl()
	{
		btnClose = transform.Find("BtnClose").GetComponent<Button>();
		btnClose.onClick.AddListener(CloseWindow);
		panels = GetComponentsInChildren<ShopGroupPanel>(true);
		foreach (ShopGroupPanel panel in panels)
			panel.Init();
	}

	protected override void OnPreOpen()
	{
		RefreshList();
	}

	protected override void InitMsg()
	{
		Send.RegisterMsg(SendType.GoldChange, RefreshList);
		Send.RegisterMsg(SendType.ADTicketCountChange, RefreshList);
	}

	protected override void ClearMsg()
	{
		Send.UnregisterMsg(SendType.GoldChange, RefreshList);
		Send.UnregisterMsg(SendType.ADTicketCountChange, RefreshList);
	}

	private void RefreshList(params object[] objs)
	{
		foreach (ShopGroupPanel panel in panels)
			panel.RefreshList();
	}
}
