using System;
using UnityEngine;

public class DoubleRVMgr : Singleton<DoubleRVMgr>
{
	public static int maxCount;
	public static int rewardCount;
	/// <summary>
	/// These key strings are persistence names; renaming one orphans values already saved under the
	/// old name.
	/// </summary>
	private const string DOUBLE_RV_TIME_KEY = "DoubleRvTime";
	private const string DOUBLE_RV_COUNT_KEY = "DoubleRvCount";
	public bool inUse = false;
	private long perAddTime = 600;
	private long m_doubleRvTime;
	/// <summary>
	/// Public and editable; at its default it holds exactly 30 steps of perAddTime (18000 / 600 =
	/// 30).
	/// </summary>
	public long maxRvTime = 18000;
	private int m_doubleRvCount;
	private float curTime = 0;
	private float refreshTime = 1f;
	private long curTimeStamp = 0;

	private float progress;


	public long doubleRvTime
	{
		get { return m_doubleRvTime; }
		set { m_doubleRvTime = value; }
	}

	public int DoubleRvCount
	{
		get { return m_doubleRvCount; }
		set { m_doubleRvCount = value; }
	}

	public void Init()
	{
		doubleRvTime = long.Parse(PlayerPrefs.GetString(DOUBLE_RV_TIME_KEY, "0"));
		DoubleRvCount = PlayerPrefs.GetInt(DOUBLE_RV_COUNT_KEY, 0);
		curTime = 0;
		curTimeStamp = DateTimeOffset.Now.ToUnixTimeSeconds();
		inUse = doubleRvTime > 0;
	}

	public void Clear()
	{
		doubleRvTime = 0;
		DoubleRvCount = 0;
		inUse = false;
	}

	public void SaveData()
	{
		PlayerPrefs.SetString(DOUBLE_RV_TIME_KEY, doubleRvTime.ToString());
		PlayerPrefs.SetInt(DOUBLE_RV_COUNT_KEY, DoubleRvCount);
	}

	private void InitMsg()
	{
	}

	private void ClearMsg()
	{
	}

	/// <summary>
	/// Once a second the bank loses the seconds gone by since the last check.
	/// </summary>
	public void m_Update()
	{
		curTime += Time.deltaTime;
		if (curTime >= refreshTime)
		{
			curTime = 0;
			CheckTime();
		}
	}

	private void CheckTime()
	{
		long now = DateTimeOffset.Now.ToUnixTimeSeconds();
		if (doubleRvTime > 0)
			doubleRvTime = Math.Max(0, doubleRvTime - (now - curTimeStamp));
		curTimeStamp = now;
		inUse = doubleRvTime > 0;
	}

	public float GetTimeProgress()
	{
		progress = (float)doubleRvTime / maxRvTime;
		return progress;
	}

	/// <summary>
	/// One watched ad banks perAddTime more, up to maxRvTime, and counts towards the bonus.
	/// </summary>
	public void AddTime()
	{
		doubleRvTime = Math.Min(doubleRvTime + perAddTime, maxRvTime);
		DoubleRvCount++;
		curTimeStamp = DateTimeOffset.Now.ToUnixTimeSeconds();
		inUse = true;
		SaveData();
	}

	/// <summary>
	/// True once maxCount ads were counted: the count starts again and rewardCount diamonds are given.
	/// </summary>
	public bool GetReward()
	{
		if (maxCount <= 0 || DoubleRvCount < maxCount)
			return false;
		DoubleRvCount = 0;
		CurrencyMgr.Instance.AddDiamond(rewardCount);
		SaveData();
		return true;
	}
}
