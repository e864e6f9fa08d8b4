using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using MoreMountains.NiceVibrations;
using RTLTMPro;
using DG.Tweening;
using Coffee.UIExtensions;

/// <summary>
/// Pause screen; close and resume share one handler body, so any change to what resuming does must
/// be made in both listeners.
/// </summary>
public class PauseWindow : BaseWindowWrapper<PauseWindow>
{
	protected override void InitCtrl()
	{
		base.InitCtrl();
		base.AddButtonClickListener("AnimControls/Panel_Pause/Btn_Close", delegate(GameObject target)
		{
			// The resume event goes out before the window closes, so listeners see it while this
			// window is still open.
			MainMgr.Instance.EventMgr.SendEvent(14, null);
			MainMgr.Instance.WindowMgr.CloseWindow(3);
		});
		base.AddButtonClickListener("AnimControls/Panel_Pause/Btn_Sound", delegate(GameObject target)
		{
			MainMgr.Instance.EventMgr.SendEvent(8, null);
			// Only swaps icons one way; nothing here restores the pause icon.
			this.ShowUIElementWrapper("AnimControls/Panel_Pause/Img_Pause", false);
			this.ShowUIElementWrapper("AnimControls/Panel_Pause/Img_Play", true);
		});
		base.AddButtonClickListener("AnimControls/Panel_Pause/Btn_Resume", delegate(GameObject target)
		{
			MainMgr.Instance.EventMgr.SendEvent(14, null);
			MainMgr.Instance.WindowMgr.CloseWindow(3);
		});
	}

	protected override void OnOpen()
	{
		base.OnOpen();
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	protected override void InitMsg()
	{
		base.InitMsg();
	}

	protected override void ClearMsg()
	{
		base.ClearMsg();
	}
}
