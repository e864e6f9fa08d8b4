/*
 * Settings popup that toggles sound and vibration held in SettingMgr and shows an on or off icon
 * under each button. Controls are looked up by child path in InitCtrl, and RefreshSetting re-reads
 * both flags before opening, after each click and on a SettingChange message, so the icons follow
 * SettingMgr.
 */
using UnityEngine.UI;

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
		// Paths must match the prefab hierarchy; if Find returns null, GetComponent throws.
		btnClose = transform.Find("BtnClose").GetComponent<Button>();
		btnSound = transform.Find("BtnSound").GetComponent<Button>();
		btnVibrate = transform.Find("BtnVibrate").GetComponent<Button>();
		imgSound = transform.Find("BtnSound/ImgSound").GetComponent<Image>();
		imgSoundOff = transform.Find("BtnSound/ImgSoundOff").GetComponent<Image>();
		imgVibrate = transform.Find("BtnVibrate/ImgVibrate").GetComponent<Image>();
		imgVibrateOff = transform.Find("BtnVibrate/ImgVibrateOff").GetComponent<Image>();
		btnClose.onClick.AddListener(OnCloseClick);
		btnSound.onClick.AddListener(OnSoundClick);
		btnVibrate.onClick.AddListener(OnVibrateClick);
	}

	protected override void OnPreOpen()
	{
		RefreshSetting();
	}

	protected override void OnOpen()
	{
	}

	protected override void OnClose()
	{
	}

	protected override void InitMsg()
	{
		// Paired with the unregister in ClearMsg using the same handler, so no stale listener
		// remains.
		Send.RegisterMsg(SendType.SettingChange, SettingChange);
	}

	protected override void ClearMsg()
	{
		Send.UnregisterMsg(SendType.SettingChange, SettingChange);
	}

	/// <summary>
	/// A switch changed elsewhere (the pause window's sound button) while this window is open.
	/// </summary>
	private void SettingChange(object[] objs)
	{
		RefreshSetting();
	}

	private void OnCloseClick()
	{
		Close();
	}

	private void OnSoundClick()
	{
		// Inverts the current flag, then refreshes because the icons are not bound to SettingMgr.
		SettingMgr.Instance.SetSound(!SettingMgr.Instance.Sound);
		RefreshSetting();
	}

	private void OnVibrateClick()
	{
		SettingMgr.Instance.SetVibrate(!SettingMgr.Instance.Vibrate);
		RefreshSetting();
	}

	private void RefreshSetting()
	{
		bool sound = SettingMgr.Instance.Sound;
		bool vibrate = SettingMgr.Instance.Vibrate;
		// Each pair is exclusive, so with sound true ImgSound shows and ImgSoundOff hides.
		imgSound.gameObject.SetActive(sound);
		imgSoundOff.gameObject.SetActive(!sound);
		imgVibrate.gameObject.SetActive(vibrate);
		imgVibrateOff.gameObject.SetActive(!vibrate);
	}
}
