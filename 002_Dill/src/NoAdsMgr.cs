/*
 * Tracks a timed ad-free period as DateTime ticks in PlayerPrefs, next to a permanent no-ads flag
 * and an ad ticket count. SetLimit starts or extends the period and tells AdManager to stop
 * showing ads. m_Update runs CheckLimitTime every two seconds, so an expired period is reset to
 * zero and ads come back. Init must run first: it loads the saved values into the backing fields
 * without writing them back.
 */
using System;
using System.Collections.Generic;
using Firebase.Analytics;
using UnityEngine;

public class NoAdsMgr : Singleton<NoAdsMgr>
{
	public long LastRemoveADTime
	{
		get
		{
			return this.m_LastRemoveADTime;
		}
		set
		{
			this.m_LastRemoveADTime = value;
			PlayerPrefs.SetString(LAST_REMOVE_AD_TIME_KEY, value.ToString());
		}
	}

	public long RemoveADTime
	{
		get
		{
			return this.m_RemoveADTime;
		}
		private set
		{
			this.m_RemoveADTime = value;
			PlayerPrefs.SetString(REMOVE_AD_TIME_KEY, value.ToString());
		}
	}

	public int ADTicketCount
	{
		get
		{
			return this.m_ADTicketCount;
		}
		set
		{
			this.m_ADTicketCount = value;
			PlayerPrefs.SetInt(AD_TICKET_COUNT_KEY, value);
		}
	}

	/// <summary>
	/// The permanent no-ads purchase.
	/// </summary>
	public bool IsPlus
	{
		get
		{
			return this.m_IsPlus;
		}
		set
		{
			this.m_IsPlus = value;
			PlayerPrefs.SetInt(REMOVE_AD_PLUS_KEY, value ? 1 : 0);
		}
	}

	public void Init()
	{
		// long.Parse throws if a saved string is not a number.
		this.m_LastRemoveADTime = long.Parse(PlayerPrefs.GetString(LAST_REMOVE_AD_TIME_KEY, "0"));
		this.m_RemoveADTime = long.Parse(PlayerPrefs.GetString(REMOVE_AD_TIME_KEY, "0"));
		this.m_ADTicketCount = PlayerPrefs.GetInt(AD_TICKET_COUNT_KEY, 0);
		this.m_IsPlus = PlayerPrefs.GetInt(REMOVE_AD_PLUS_KEY, 0) == 1;
		this.curCheckTime = 0f;
		this.InitMsg();
	}

	public void Clear()
	{
		this.ClearMsg();
	}

	private void InitMsg()
	{
	}

	private void ClearMsg()
	{
	}

	public void m_Update()
	{
		// Frame times add up, so the check runs about once every checkTime seconds rather than
		// every frame.
		this.curCheckTime += Time.deltaTime;
		if (this.curCheckTime >= this.checkTime)
		{
			this.curCheckTime = 0f;
			this.CheckLimitTime();
		}
	}

	public void SetLimit(int removeDay)
	{
		DateTime now = DateTime.Now;
		TimeSpan timeSpan = default(TimeSpan);
		long value;
		// Example: three days are bought, then seven more a day later; now is before the old end,
		// so the new end is the old end plus seven days and the two days left are kept. With no
		// running period, the end is now plus the days.
		if (now.Ticks < this.LastRemoveADTime)
		{
			timeSpan = DateTime.Now.AddDays((double)removeDay) - new DateTime(this.RemoveADTime);
			value = new DateTime(this.RemoveADTime).AddDays((double)removeDay).Ticks;
		}
		else
		{
			value = DateTime.Now.AddDays((double)removeDay).Ticks;
		}
		this.LastRemoveADTime = value;
		// A zero or expired end time, or AdManager.canBonus, replaces the end time; otherwise the
		// extra span is added on top.
		if (this.RemoveADTime == 0L || this.RemoveADTime - this.LastRemoveADTime <= 0L || AdManager.canBonus)
		{
			this.RemoveADTime = value;
		}
		else
		{
			this.RemoveADTime += timeSpan.Ticks;
		}
		this.CheckLimitTime();
		// Right after a positive removeDay this is true, so ad display is switched off.
		if (this.CanUse())
		{
			AdManager.Instance.RemoveShow(true, AdManager.Instance.type);
		}
		AdManager.Instance.HideAD();
		Send.SendMsg(SendType.RemoveAD);
		FirebaseAnalytics.LogEvent("view_item_no_ads", new Parameter("no_ads", 2));
	}

	public void CheckLimitTime()
	{
		if (this.RemoveADTime > 0L)
		{
			if (!this.CanUse())
			{
				this.RemoveADTime = 0L;
				AdManager.Instance.RemoveShow(false, 99);
				Send.SendMsg(SendType.RemoveAD);
			}
		}
	}

	public bool CanUse()
	{
		// Expiry resets RemoveADTime to zero and restores ad display.
		bool flag = DateTime.Now.Ticks < this.RemoveADTime;
		if (!flag)
		{
			this.RemoveADTime = 0L;
			AdManager.Instance.RemoveShow(false, 99);
		}
		return flag;
	}

	public long GetLimitTime()
	{
		// Remaining time in ticks (10,000,000 per second); it is negative once the period has
		// expired, or when no period is set.
		return this.RemoveADTime - DateTime.Now.Ticks;
	}

	public static float GetProfit()
	{
		// Float division: with an empty guiList this gives infinity, or NaN for zero income,
		// rather than throwing.
		return (float)MachineMgr.Instance.GetSecondIncome() / (float)AdManager.guiList.Count;
	}

	private const string LAST_REMOVE_AD_TIME_KEY = "Last_Remove_AD_Time";

	private long m_LastRemoveADTime;

	private const string REMOVE_AD_TIME_KEY = "Remove_AD_Time";

	private long m_RemoveADTime;

	private const string AD_TICKET_COUNT_KEY = "AD_Ticket_Count";

	private int m_ADTicketCount;

	private const string REMOVE_AD_PLUS_KEY = "Remove_AD_Plus";

	private bool m_IsPlus;

	private float curCheckTime;

	/// <summary>
	/// Seconds between expiry checks in m_Update.
	/// </summary>
	private float checkTime = 2f;
}
