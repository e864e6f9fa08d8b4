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
		get;set;
	}

	public int DoubleRvCount
	{
		get;set;
	}

	public void Init()
	{
	}

	public void Clear()
	{
	}

	private void InitMsg()
	{
	}

	private void ClearMsg()
	{
	}

	public void m_Update()
	{
	}

	private void CheckTime()
	{
	}

	public float GetTimeProgress()
	{
		return default;
	}

	public void AddTime()
	{
	}

	public bool GetReward()
	{
		return default;
	}
}
