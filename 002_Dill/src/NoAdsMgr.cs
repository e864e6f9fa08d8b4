using System;
using System.Collections.Generic;
using DG.Tweening;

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
		}
	}

	public void Init()
	{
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

	/// <summary>
	/// CheckLimitTime runs once per two seconds of accumulated DelayTime, not every frame.
	/// </summary>
	public void m_Update()
	{
		this.curCheckTime += Manager.DelayTime;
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
		// While a period is still running, new days are added to the stored end time; otherwise
		// they count from now. Example: 3 days left plus a 7-day purchase ends 10 days out.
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
		// A zero or expired end time, or ADMgr.canBonus, replaces the end time; otherwise the
		// extra span is added on top.
		if (this.RemoveADTime == 0L || this.RemoveADTime - this.LastRemoveADTime <= 0L || ADMgr.canBonus)
		{
			this.RemoveADTime = value;
		}
		else
		{
			this.RemoveADTime += timeSpan.Ticks;
		}
		this.CheckLimitTime();
		if (this.CanUse())
		{
			CS_API.Inst.RemoveShow(true, Singleton<ADMgr>.GetInstance().type);
		}
		GlobalSingleton<DHG>.GetInstance().noADTime = this.LastRemoveADTime;
		Singleton<ADMgr>.GetInstance().HideAD();
		Event value2 = default(Event);
		value2.key = TrackEvents.Key.view_item_no_ads;
		value2.AddParams(TrackEvents.ParamsKey.no_ads, new List<object>
		{
			2
		});
		Analytics.LogEvent(value2);
	}

	public void CheckLimitTime()
	{
		if (this.RemoveADTime > 0L)
		{
			if (!this.CanUse())
			{
				this.RemoveADTime = 0L;
				GlobalSingleton<DHG>.GetInstance().noADTime = 0L;
				if (Singleton<NewSceneMgr>.GetInstance().activeScene is NightRushMainPanel)
				{
					return;
				}
				CS_API.Inst.RemoveShow(false, 99);
			}
		}
		else
		{
			GlobalSingleton<DHG>.GetInstance().noADTime = 0L;
		}
	}

	public bool CanUse()
	{
		// Expiry resets RemoveADTime to zero and restores ad display, except while
		// NightRushMainPanel is the active scene.
		bool flag = DateTime.Now.Ticks < this.RemoveADTime;
		if (!flag)
		{
			this.RemoveADTime = 0L;
			if (Singleton<NewSceneMgr>.GetInstance().activeScene is NightRushMainPanel)
			{
				return flag;
			}
			CS_API.Inst.RemoveShow(false, 99);
		}
		return flag;
	}

	public long GetLimitTime()
	{
		// The remainder is in ticks (100 ns each) and is negative once expired.
		return this.RemoveADTime - DateTime.Now.Ticks;
	}

	public static float GetProfit()
	{
		return GlobalSingleton<DHG>.GetInstance().allMailCash / (float)ADMgr.guiList.Count;
	}

	private const string LAST_REMOVE_AD_TIME_KEY = "Last_Remove_AD_Time";

	private long m_LastRemoveADTime;

	private const string REMOVE_AD_TIME_KEY = "Remove_AD_Time";

	private long m_RemoveADTime;

	private const string AD_TICKET_COUNT_KEY = "AD_Ticket_Count";

	private int m_ADTicketCount;

	private float curCheckTime;

	private float checkTime = 2f;
}
