/*
 * Keeps the client copy of a timed gold-saving activity and the red flag of its activity menu.
 * Replies to the info, scratch and reward requests arrive through the callbacks that OnAppInit
 * registers. Each reply can replace the cached luckInfo, then updateNotify recomputes the menu
 * state, and then an event tells listeners. A change in which functions are open also triggers
 * updateNotify.
 */
using System;

public class LuckycatModel : Model
{
	public event Action OnUpdate;

	public event Action<int, int> OnGetLuck;

	public event Action<int> OnGetReward;

	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_LUCKY_CAT_GET_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvGetInfo), typeof(PackLuckyCat.M2C_LUCKY_CAT_GET_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_LUCKY_CAT_SCRATCH, new OpcodeMap.NetPackProbufCallback(this.RecvGetLuck), typeof(PackLuckyCat.M2C_LUCKY_CAT_SCRATCH));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_LUCKY_CAT_REWARD, new OpcodeMap.NetPackProbufCallback(this.RecvGetReward), typeof(PackLuckyCat.M2C_LUCKY_CAT_REWARD));
		PluginMM.func_open.model.OpenChangeEvent += this.updateNotify;
	}

	public override void OnRestart()
	{
		this.luckInfo = null;
	}

	public void updateNotify()
	{
		// Until the first info reply, or after OnRestart, there is no state to judge, so the menu
		// is left unchanged.
		if (this.luckInfo == null)
		{
			return;
		}
		if (!PluginMM.func_open.IsFuncOpen(88))
		{
			return;
		}
		OpeActivityMenu opeActivityMenu = PluginMM.opeActivity.model.GetOpeInfo_bybaseid(7);
		if (opeActivityMenu == null)
		{
			return;
		}
		// start_time is in seconds. RecvGetReward turns the same value into milliseconds, so both
		// agree on the start.
		DateTime serverTimeAsDateTime_AtSec = TimeUtils.GetServerTimeAsDateTime_AtSec((int)this.luckInfo.start_time);
		DateTime t = TimeUtils.GetServerTimeAsDateTime();
		// The flag is raised when unused gold reaches the price.
		bool flag = this.luckInfo.unuse_cgold >= this.luckInfo.price;
		bool flag2 = false;
		for (int i = 0; i < this.luckInfo.piggys.Count; i++)
		{
			PackLuckyCat.piggy piggy = this.luckInfo.piggys[i];
			// A piggy can be claimed once its day offset has passed, it holds gold and it is
			// unclaimed. With day 3, that is from three days after the start.
			if (piggy.gold_num > 0 && !piggy.is_reward && t >= serverTimeAsDateTime_AtSec.AddDays((double)piggy.day))
			{
				flag2 = true;
				flag = true;
			}
		}
		// The activity runs for one day per piggy: seven piggys end it seven days after the start.
		// After that it stays open only while some piggy can still be claimed.
		DateTime dateTime = serverTimeAsDateTime_AtSec.AddDays((double)this.luckInfo.piggys.Count);
		if (flag2 || t < dateTime)
		{
			opeActivityMenu.is_has_redflag = flag;
			opeActivityMenu.is_fetch_finished = false;
		}
		else
		{
			opeActivityMenu.is_has_redflag = false;
			opeActivityMenu.is_fetch_finished = true;
		}
		OpeActivityPanel.AddLeftFlags(opeActivityMenu.id, opeActivityMenu.is_has_redflag);
	}

	public void SendGetInfo()
	{
		PackLuckyCat.C2M_LUCKY_CAT_GET_INFO data = new PackLuckyCat.C2M_LUCKY_CAT_GET_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_LUCKY_CAT_GET_INFO, data);
	}

	private void RecvGetInfo(object obj)
	{
		PackLuckyCat.M2C_LUCKY_CAT_GET_INFO m2C_LUCKY_CAT_GET_INFO = obj as PackLuckyCat.M2C_LUCKY_CAT_GET_INFO;
		this.luckInfo = m2C_LUCKY_CAT_GET_INFO.lucky_cat;
		this.updateNotify();
		if (this.OnUpdate != null)
		{
			this.OnUpdate();
		}
	}

	public void SendGetLuck(int num)
	{
		PackLuckyCat.C2M_LUCKY_CAT_SCRATCH protocol = new PackLuckyCat.C2M_LUCKY_CAT_SCRATCH();
		protocol.num = num;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_LUCKY_CAT_SCRATCH, protocol);
	}

	private void RecvGetLuck(object obj)
	{
		PackLuckyCat.M2C_LUCKY_CAT_SCRATCH m2C_LUCKY_CAT_SCRATCH = obj as PackLuckyCat.M2C_LUCKY_CAT_SCRATCH;
		// A reply without lucky_cat keeps the cached state but still updates the menu and raises
		// the event.
		if (m2C_LUCKY_CAT_SCRATCH.lucky_cat != null)
		{
			this.luckInfo = m2C_LUCKY_CAT_SCRATCH.lucky_cat;
		}
		this.updateNotify();
		if (this.OnGetLuck != null)
		{
			this.OnGetLuck((int)m2C_LUCKY_CAT_SCRATCH.gold_num, (int)m2C_LUCKY_CAT_SCRATCH.day);
		}
	}

	public void SendGetReward(int day)
	{
		PackLuckyCat.C2M_LUCKY_CAT_REWARD c2M_LUCKY_CAT_REWARD = new PackLuckyCat.C2M_LUCKY_CAT_REWARD();
		c2M_LUCKY_CAT_REWARD.day = day;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_LUCKY_CAT_REWARD, c2M_LUCKY_CAT_REWARD);
	}

	private void RecvGetReward(object obj)
	{
		PackLuckyCat.M2C_LUCKY_CAT_REWARD m2C_LUCKY_CAT_REWARD = obj as PackLuckyCat.M2C_LUCKY_CAT_REWARD;
		if (m2C_LUCKY_CAT_REWARD.lucky_cat != null)
		{
			this.luckInfo = m2C_LUCKY_CAT_REWARD.lucky_cat;
		}
		DateTime dateTime = TimeUtils.GetServerTimeAsDateTime_AtMs((long)this.luckInfo.start_time * 1000L);
		// The tip shows the claimed piggy's date as the start plus its day offset.
		DateTime t = dateTime.AddDays((double)m2C_LUCKY_CAT_REWARD.day);
		BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(392246), new object[]
		{
			t.Month,
			t.Day,
			m2C_LUCKY_CAT_REWARD.gold_num
		}), false, false);
		this.updateNotify();
		if (this.OnGetReward != null)
		{
			this.OnGetReward((int)m2C_LUCKY_CAT_REWARD.day);
		}
	}

	public LuckycatModel()
	{
	}

	/// <summary>
	/// Holds the most recent activity state sent by the server. It is null before the first info
	/// reply and after a restart.
	/// </summary>
	public PackLuckyCat.LuckyCat luckInfo;
}
