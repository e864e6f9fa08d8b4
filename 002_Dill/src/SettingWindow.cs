using UnityEngine.UI;

/// <summary>
/// Settings panel with a close button and sound and vibration toggles, each shown by separate on
/// and off images.
/// </summary>
public class SettingWindow : BaseWindowWrapper<SettingWindow>
{
	private Button btnClose;

	private Button btnSound;

	private Button btnVibrate;

	private Image imgSound;

	private Image imgVibrate;

	private Image imgSoundOff;

	private Image imgVibrateOff;

	protected override void InitCtrl()
	{
	}

	protected override void OnPreOpen()
	{
	}

	protected override void OnOpen()
	{
	}

	protected override void OnClose()
	{
	}

	protected override void InitMsg()
	{
	}

	protected override void ClearMsg()
	{
	}

	private void OnCloseClick()
	{
	}

	private void OnSoundClick()
	{
	}

	private void OnVibrateClick()
	{
	}

	private void RefreshSetting()
	{
	}
}
