using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using MoreMountains.NiceVibrations;

/// <summary>
/// Pause screen; the game stands still while it is open. Close and resume share one handler body:
/// both close the window, and closing resumes the game.
/// </summary>
public class PauseWindow : BaseWindowWrapper<PauseWindow>
{
	protected override void InitCtrl()
	{
		base.InitCtrl();
		base.AddButtonClickListener("AnimControls/Panel_Pause/Btn_Close", delegate(GameObject target)
		{
			Close();
		});
		base.AddButtonClickListener("AnimControls/Panel_Pause/Btn_Sound", delegate(GameObject target)
		{
			SettingMgr.Instance.SetSound(!SettingMgr.Instance.Sound);
			// The pause icon shows while the sound is on, the play icon while it is off.
			this.ShowUIElementWrapper("AnimControls/Panel_Pause/Img_Pause", SettingMgr.Instance.Sound);
			this.ShowUIElementWrapper("AnimControls/Panel_Pause/Img_Play", !SettingMgr.Instance.Sound);
		});
		base.AddButtonClickListener("AnimControls/Panel_Pause/Btn_Resume", delegate(GameObject target)
		{
			Close();
		});
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		Time.timeScale = 0f;
		this.ShowUIElementWrapper("AnimControls/Panel_Pause/Img_Pause", SettingMgr.Instance.Sound);
		this.ShowUIElementWrapper("AnimControls/Panel_Pause/Img_Play", !SettingMgr.Instance.Sound);
	}

	protected override void OnClose()
	{
		base.OnClose();
		Time.timeScale = 1f;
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
