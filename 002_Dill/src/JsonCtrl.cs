using System;
using Firebase.RemoteConfig;
using UnityEngine;

public class JsonCtrl : SingletonMonoBehavior<JsonCtrl>
{
	private static bool readJson;

	private bool initJson;

	private float waitJsonTime;

	private Action action;

	private void Start()
	{
		// An Init made before the first frame (the delay is set) keeps what it armed.
		if (this.waitJsonTime > 0f)
			return;
		this.action = null;
		this.waitJsonTime = 0f;
	}

	private static void MyOnRemoteConfigsUpdateFunction()
	{
		JsonCtrl.readJson = false;
	}

	/// <summary>
	/// Arms a one-shot callback. The 0.01 s delay makes it fire from a later Update, and calling
	/// Init again rearms it.
	/// </summary>
	public void Init(Action _action)
	{
		this.initJson = false;
		this.waitJsonTime = 0.01f;
		this.action = _action;
	}

	private void JsonCallback()
	{
		JsonCtrl.ReadyJson();
		Action action = this.action;
		if (action != null)
		{
			action();
		}
	}

	/// <summary>
	/// No fetch can finish here, so the default config is taken as on a time-out.
	/// </summary>
	private static void ReadyJson()
	{
		JsonMgr.Instance.ReadyJsonTimeOut(FirebaseRemoteConfig.FetchJson());
	}

	private void Update()
	{
		if (this.waitJsonTime > 0f)
		{
			this.waitJsonTime -= Time.deltaTime;
			return;
		}
		// initJson latches, so the callback runs once per Init and a null action is skipped.
		if (!this.initJson)
		{
			this.initJson = true;
			this.JsonCallback();
		}
	}
}
