/*
 * Keeps the player's daily and 8-day sign-in state, filled from server packets, and uses it to
 * drive the main-menu icons, the sign red dot and a reward tip. OnAppInit registers three packet
 * handlers and a once-per-second icon refresh. Each handler passes the packet's sign block through
 * updateSignInfo, then refreshes UI pieces and raises the update events. m_startUpdateFlag stays
 * false until the first info packet arrives, so the per-second refresh and the reward-name lookup
 * do nothing before state is loaded.
 */
using System;
using System.Collections;
using mygui2;
using UnityEngine;

public class SignModel : Model
{
	public SignControl control;
	public long this_login_time;
	public long last_accume_time;
	public int signed_days_num;
	public int SignStarDay;
	public int SignStopDay;
	public bool TodaySignFlag;
	public bool Today8DaySignFlag;
	public int signed_8Day_num;
	public int max_8day_num;
	public string next_award_name;
	private bool m_startUpdateFlag;
	public event Action OnSignUpdate;
	public event Action On8DaySignUpdate;
	public override void OnAppInit()
	{
		base.OnAppInit();
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SIGN_GET_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvSigninfo), typeof(PackSign.M2C_SIGN_GET_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SIGN_SIGN, new OpcodeMap.NetPackProbufCallback(this.RecvSign), typeof(PackSign.M2C_SIGN_SIGN));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SIGN_8DAY, new OpcodeMap.NetPackProbufCallback(this.Recv8DaySign), typeof(PackSign.M2C_SIGN_8DAY));
		PluginMM.role.model.RoleLevelUpEvent += this.levelUpdate;
		PluginApp.UpdatePer1sEvent += this.updateMainuiIcon;
	}
	public override void OnRestart()
	{
	}
	public override void OnDayChange()
	{
	}
	public long Get8DayRemainTime(long needtime)
	{
		// Converts server milliseconds to seconds, then subtracts accumulated time and now from
		// login time plus the required time, e.g. 1000 + 600 - 100 - 1300 = 200 seconds still to
		// wait.
		return this.this_login_time + needtime - this.last_accume_time - TimeUtils.GetServerTimeMs() / 1000L;
	}
	public bool is8DayOver()
	{
		return this.signed_8Day_num >= this.max_8day_num;
	}
	public bool CanGet8DayReward()
	{
		if (!this.Today8DaySignFlag)
		{
			// Uses signed_8Day_num as the index of the next entry, so it must be below the list
			// count held in max_8day_num.
			entity.Sign8Day sign8Day = DB.Sign8DayList[this.signed_8Day_num];
			// An online_time of zero or less means the entry needs no waiting.
			return sign8Day.online_time <= 0 || this.Get8DayRemainTime(sign8Day.online_time) <= 0L;
		}
		return false;
	}
	private void updateNextRewardName()
	{
		if (!this.m_startUpdateFlag)
		{
			return;
		}
		int num = this.signed_8Day_num;
		// While today's 8-day claim is still open, looks one entry further ahead, e.g. 2 signed
		// and not claimed today reads entry 3.
		if (!this.Today8DaySignFlag)
		{
			num++;
		}
		if (num < this.max_8day_num)
		{
			System.Type typeFromHandle = typeof(entity.Sign8Day);
			entity.Sign8Day sign8Day = DB.Sign8DayList[num];
			// Picks the title column for the role's profession by building the field name from its
			// prof value.
			System.Reflection.FieldInfo field = typeFromHandle.GetField("signreward_title" + PluginMM.role.model.role.prof);
			this.next_award_name = (field.GetValue(sign8Day) as string);
			return;
		}
		// Past the last entry there is no next reward, so the name is cleared.
		this.next_award_name = "";
	}
	private void updateRedFlag()
	{
		// Until function 38 is open the red dot is left as it is.
		if (!PluginMM.func_open.IsFuncOpen(38))
		{
			return;
		}
		if (!this.TodaySignFlag)
		{
			mygui2.UILogic.AddFlag(MainUIUtils.GetMenuFlagId(TopMenuType.Sign), mygui2.FlagType.RedDot, null, false, -17f, -17f);
		}
		else
		{
			mygui2.UILogic.RemoveFlag(MainUIUtils.GetMenuFlagId(TopMenuType.Sign));
		}
	}
	private void updateMainuiIcon()
	{
		if (!this.m_startUpdateFlag)
		{
			return;
		}
		if (!PluginMM.func_open.IsFuncOpen(93))
		{
			PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.Days8, false);
			return;
		}
		bool state = this.is8DayOver();
		PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.Days8, !state);
		if (!state)
		{
			PluginMM.mainui.top_menu2.PlayEffect(TopMenuType2.Days8, PluginMM.sign.model.CanGet8DayReward());
		}
		if (!PluginMM.func_open.IsFuncOpen(93))
		{
			PluginMM.mainui.top_menu.SetLogicOpen(TopMenuType.Sign, false);
			return;
		}
		// The daily sign menu stays open only until today's sign is done.
		PluginMM.mainui.top_menu.SetLogicOpen(TopMenuType.Sign, !this.TodaySignFlag);
	}
	private void levelUpdate()
	{
	}
	private bool todaySignFlag(long lastsignday, int nowday)
	{
		Log.LogInfo("lastsignday {0}", new object[]
		{
			lastsignday
		});
		if (lastsignday == 0L)
		{
			return false;
		}
		// This date is computed only for the log line; the result comes from isSameToday.
		DateTime serverTimeAsDateTime = TimeUtils.GetServerTimeAsDateTime_AtMs(lastsignday * 1000L);
		int day = serverTimeAsDateTime.Day;
		Log.LogInfo("{0}  {1}", new object[]
		{
			day,
			nowday
		});
		return TimeUtils.isSameToday(lastsignday);
	}
	private void updateSignInfo(PackSign.Sign data)
	{
		this.signed_days_num = (int)data.signed_days_num;
		this.signed_8Day_num = (int)data.signed_8days_num;
		this.max_8day_num = DB.Sign8DayList.Count;
		int day = TimeUtils.GetServerTimeAsDateTime().Day;
		// Days are grouped into 28-day cycles: 30 signed days gives num 1, so the range is days 29
		// to 56.
		int num = this.signed_days_num / 28;
		this.SignStarDay = num * 28 + 1;
		this.SignStopDay = this.SignStarDay + 27;
		// A last-sign time of 0 means never signed, which todaySignFlag treats as not signed
		// today.
		this.TodaySignFlag = this.todaySignFlag(data.last_signed_day, day);
		this.Today8DaySignFlag = this.todaySignFlag(data.last_signed_8day, day);
		this.last_accume_time = data.accum_time;
		this.this_login_time = data.login_time;
	}
	public void SendGetSigninfo()
	{
	}
	private void RecvSigninfo(object obj)
	{
		PackSign.M2C_SIGN_GET_INFO m2C_SIGN_GET_INFO = obj as PackSign.M2C_SIGN_GET_INFO;
		this.updateSignInfo(m2C_SIGN_GET_INFO.sign);
		// Set before the refresh calls, since updateMainuiIcon and updateNextRewardName return
		// early while it is false.
		this.m_startUpdateFlag = true;
		this.updateMainuiIcon();
		this.updateNextRewardName();
		this.updateRedFlag();
		if (this.OnSignUpdate != null)
		{
			this.OnSignUpdate();
		}
		if (this.On8DaySignUpdate == null)
		{
			return;
		}
		this.On8DaySignUpdate();
	}
	private int m_signday;
	public void SendSign(int signday)
	{
		// Stored so RecvSign can look up the reward for this day; the request itself carries no
		// day.
		this.m_signday = signday;
		PackSign.C2M_SIGN_SIGN cmd = new PackSign.C2M_SIGN_SIGN();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SIGN_SIGN, cmd);
	}
	private void RecvSign(object obj)
	{
		PackSign.M2C_SIGN_SIGN m2C_SIGN_SIGN = obj as PackSign.M2C_SIGN_SIGN;
		// m_signday is 1-based, so day 1 reads entry 0.
		entity.SignBase signBase = DB.SignBaseList[this.m_signday - 1];
		System.Type typeFromHandle = typeof(entity.SignBase);
		System.Reflection.FieldInfo field = typeFromHandle.GetField("rewards_" + PluginMM.role.model.role.prof);
		Hashtable hashtable = field.GetValue(signBase) as Hashtable;
		int num = 0;
		int num2 = 0;
		// Only the last pair seen survives the loop, and Hashtable gives no set order, so the tip
		// uses one reward only.
		foreach (DictionaryEntry dictionaryEntry in hashtable)
		{
			num = Convert.ToInt32(dictionaryEntry.Key);
			num2 = Convert.ToInt32(dictionaryEntry.Value);
		}
		entity.EquipBase equipBase = DB.EquipBaseMap[num];
		BaseMM.notice.ShowTip(Lang.GetString("SIGN_SIGN_FORMAT", new object[]
		{
			equipBase.title,
			num2
		}), false, false);
		// The tip uses the stored day, so it is shown before the new state replaces the counters.
		this.updateSignInfo(m2C_SIGN_SIGN.sign);
		this.updateRedFlag();
		this.updateMainuiIcon();
		if (this.OnSignUpdate == null)
		{
			return;
		}
		this.OnSignUpdate();
	}
	public void Send8DaySign()
	{
		PackSign.C2M_SIGN_8DAY cmd = new PackSign.C2M_SIGN_8DAY();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SIGN_8DAY, cmd);
	}
	private void Recv8DaySign(object obj)
	{
		PackSign.M2C_SIGN_8DAY m2C_SIGN_8DAY = obj as PackSign.M2C_SIGN_8DAY;
		this.updateSignInfo(m2C_SIGN_8DAY.sign);
		// Only the icons and the 8-day event are refreshed here, not the red dot or the next
		// reward name.
		this.updateMainuiIcon();
		if (this.On8DaySignUpdate == null)
		{
			return;
		}
		this.On8DaySignUpdate();
	}
}
