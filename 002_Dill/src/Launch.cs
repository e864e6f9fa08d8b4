/*
 * Drives client startup and the per-frame loop. Start initialises the JSON config, and its
 * callback starts InitClient. InitClient loads every table, waits for loading to finish, then
 * initialises the managers in a fixed order and loads the Main scene. The init flag gates
 * per-frame updates and manager saves.
 */
using System.Collections;
using UnityEngine;

public class Launch : SingletonMonoBehavior<Launch>
{
	public bool init;

	protected override void Awake() {
		base.Awake();
		// Survives scene loads, so the Main scene loaded at the end of startup keeps this loop
		// running.
		DontDestroyOnLoad(gameObject);
	}

	private void JsonCallback() {
		Debug.Log("Launch: config ready");
		StartCoroutine(InitClient());
	}

	private void Start() {
		Debug.Log("Launch: start");
		JsonMgr.Instance.Init(JsonCallback);
		JsonCtrl.Instance.Init(null);
	}

	private IEnumerator InitClient() {
		Debug.Log("Launch: loading tables");
		RefTableManager.Instance.LoadAll();
		// Polls once per frame until the table loads report done, so no manager starts before the
		// tables are filled.
		while (RefTableManager.IsLoading)
			yield return null;
		InitLogic();
		init = true;
		Debug.Log("Launch: game ready");
	}

	private void InitLogic() {
		PlayerMgr.Instance.Init();
		ScoreMgr.Instance.Init();
		SettingMgr.Instance.Init();
		CurrencyMgr.Instance.Init();
		ResearchMgr.Instance.Init();
		ManagerCardMgr.Instance.Init();
		ChestMgr.Instance.Init();
		SandMgr.Instance.Init();
		OfficeMgr.Instance.Init();
		MachineMgr.Instance.Init();
		AutoAreaMgr.Instance.Init();
		MissionMgr.Instance.Init();
		NoAdsMgr.Instance.Init();
		IAPManager.Instance.Init();
		DoubleRVMgr.Instance.Init();
		ADUpMgr.Instance.Init();
		BuildingMgr.Instance.Init();
		OrderMgr.Instance.Init();
		LuaManager.Init();
		GameStateMgr.Instance.Init();
		LoadSceneMgr.Instance.Init();
		LoadSceneMgr.Instance.LoadScene("Main", GameState.Main);
	}

	private void Update() {
		if (!init)
			return;
		PlayerMgr.Instance.OnUpdate();
		MachineMgr.Instance.Update();
		AutoAreaMgr.Instance.Update();
		ResearchMgr.Instance.m_Update();
		NoAdsMgr.Instance.m_Update();
		DoubleRVMgr.Instance.m_Update();
		ADUpMgr.Instance.m_Update();
		OrderMgr.Instance.m_Update();
	}

	private void OnApplicationQuit() {
		SaveData();
	}

	private void OnApplicationFocus(bool focus) {
		if (!focus)
			SaveData();
	}

	private void SaveData() {
		if (init) {
			MachineMgr.Instance.SaveData();
			AutoAreaMgr.Instance.SaveData();
			CurrencyMgr.Instance.SaveData();
			DoubleRVMgr.Instance.SaveData();
			OrderMgr.Instance.SaveData();
		}
		// PlayerPrefs is flushed even before init, keeping any values set during startup.
		PlayerPrefs.Save();
	}
}
