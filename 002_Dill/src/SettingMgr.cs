using MoreMountains.NiceVibrations;
using UnityEngine;

/// <summary>
/// The player's sound and vibration switches: kept in PlayerPrefs, handed to the audio output and
/// to the device's vibration, and announced with SettingChange. Both are on until turned off.
/// </summary>
public class SettingMgr : Singleton<SettingMgr>
{
	private const string SoundKey = "Sound";

	private const string VibrateKey = "Vibrate";

	public bool Sound
	{
		get { return LocalSave.GetBool(SoundKey, true); }
	}

	public bool Vibrate
	{
		get { return LocalSave.GetBool(VibrateKey, true); }
	}

	/// <summary>
	/// Applies the saved switches at start.
	/// </summary>
	public void Init()
	{
		Apply();
	}

	public void SetSound(bool on)
	{
		LocalSave.SetBool(SoundKey, on);
		Apply();
		Send.SendMsg(SendType.SettingChange);
	}

	public void SetVibrate(bool on)
	{
		LocalSave.SetBool(VibrateKey, on);
		Apply();
		Send.SendMsg(SendType.SettingChange);
	}

	private void Apply()
	{
		AudioListener.volume = Sound ? 1f : 0f;
		MMVibrationManager.SetHapticsActive(Vibrate);
	}
}
