/*
 * Keeps the client-side state for three seasonal features: a gift exchange, a daily sign-in and a
 * snowman-building event with a ranking. OnAppInit registers one receive handler per server
 * opcode. Each public Send method builds a request packet and sends it. The matching handler later
 * copies the reply's fields into this model's public fields and raises an event so listeners can
 * redraw. Sign-in and snowman time windows are compared with server time to open or close a
 * top-menu entry and to set an operations-activity entry's finished flag. Snowman rankings are
 * reshaped into the shared toplist model's packet format.
 */
using System;
using System.Collections.Generic;
using entity;
using mygui2;

/// <summary>
/// Each private Recv handler casts its object argument with "as" to the packet type it was
/// registered with, then reads fields at once, so a packet of any other type would throw a
/// NullReferenceException.
/// </summary>
public class ChristmasModel : Model
{
	public ChristmasControl control;

	/// <summary>
	/// Set only by RecvGiftTimeInfo. Nothing in this class reads these two values back.
	/// </summary>
	public int gift_begin_time;

	public int gift_end_time;

	/// <summary>
	/// Set by RecvGiftInfo together with giftlist, and all three are written before OnGiftUpdate
	/// fires, so listeners see a consistent set.
	/// </summary>
	public int gift_in_endtime;

	public int gift_out_begintime;

	public List<PackChristmas.GiftExchangeBox> giftlist;

	public string sign_style_name;

	/// <summary>
	/// sign_begintime and sign_endtime are compared directly with TimeUtils.GetServerTimeSec, so
	/// they share its unit.
	/// </summary>
	public int sign_maxday;

	public int sign_begintime;

	public int sign_endtime;

	/// <summary>
	/// Signed-day count from RecvSignInfo. updateSignNotify compares it against list positions 1 to
	/// 6.
	/// </summary>
	public int sign_num;

	/// <summary>
	/// Taken from the packet's style_id, and put back to 1 by OnRestart.
	/// </summary>
	public int sign_type;

	public List<PackChristmas.DaySignInfo> sign_rewardlist;

	public int snow_begintime;

	public int snow_endtime;

	public int snow_step;

	public int snow_cur_score;

	public int snow_need_score;

	public int snow_myscore;

	public List<PackChristmas.DayAwardInfo> snow_rand_reward;

	public List<PackChristmas.DayAwardInfo> snow_award_fixed;

	/// <summary>
	/// Count from the most recent SendDoSnow. RecvDoSnow reads it for the tip text because the make
	/// reply is not used for that count.
	/// </summary>
	private int snownum;

	/// <summary>
	/// Keeps the whole award-info reply packet, not selected fields.
	/// </summary>
	public PackChristmas.B2C_CHRISTMAS_SNOWMAN_AWARD_INFO snow_rewardinfo;

	/// <summary>
	/// Raised at the end of RecvSignTime, after the top-menu entry has been opened or closed.
	/// </summary>
	public event Action OnChrismasSignUpdate;

	/// <summary>
	/// Must run before any of these replies arrive, otherwise their handlers are never called.
	/// </summary>
	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHRISTMAS_GIFT_EXCHANGE_ACT, new OpcodeMap.NetPackProbufCallback(this.RecvGiftTimeInfo), typeof(PackChristmas.M2C_CHRISTMAS_GIFT_EXCHANGE_ACT));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHRISTMAS_GIFT_EXCHANGE_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvGiftInfo), typeof(PackChristmas.M2C_CHRISTMAS_GIFT_EXCHANGE_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHRISTMAS_SIGN_ACT, new OpcodeMap.NetPackProbufCallback(this.RecvSignTime), typeof(PackChristmas.M2C_CHRISTMAS_SIGN_ACT));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHRISTMAS_SIGN_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvSignInfo), typeof(PackChristmas.M2C_CHRISTMAS_SIGN_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHRISTMAS_SIGN_AWARD, new OpcodeMap.NetPackProbufCallback(this.RecvSign), typeof(PackChristmas.M2C_CHRISTMAS_SIGN_AWARD));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHRISTMAS_GIFT_EXCHANGE_OUT, new OpcodeMap.NetPackProbufCallback(this.RecvGetGift), typeof(PackChristmas.M2C_CHRISTMAS_GIFT_EXCHANGE_OUT));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHRISTMAS_GIFT_EXCHANGE_IN, new OpcodeMap.NetPackProbufCallback(this.RecvPutGift), typeof(PackChristmas.M2C_CHRISTMAS_GIFT_EXCHANGE_IN));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHRISTMAS_SNOWMAN_ACT, new OpcodeMap.NetPackProbufCallback(this.RecvSnowTime), typeof(PackChristmas.B2C_CHRISTMAS_SNOWMAN_ACT));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHRISTMAS_SNOWMAN_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvSnowInfo), typeof(PackChristmas.B2C_CHRISTMAS_SNOWMAN_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHRISTMAS_SNOWMAN_MAKE, new OpcodeMap.NetPackProbufCallback(this.RecvDoSnow), typeof(PackChristmas.B2C_CHRISTMAS_SNOWMAN_MAKE));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHRISTMAS_SNOWMAN_RANK, new OpcodeMap.NetPackProbufCallback(this.RecvSnowRank), typeof(PackChristmas.B2C_CHRISTMAS_SNOWMAN_RANK));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHRISTMAS_SNOWMAN_AWARD_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvRwardInfo), typeof(PackChristmas.B2C_CHRISTMAS_SNOWMAN_AWARD_INFO));
	}

	/// <summary>
	/// Resets only the sign-in window and style and closes its menu entry. Gift and snowman fields
	/// keep their old values until new packets overwrite them.
	/// </summary>
	public override void OnRestart()
	{
		this.sign_begintime = 0;
		this.sign_endtime = 0;
		this.sign_type = 1;
		PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.shengdansign, false);
	}

	public event Action OnGiftUpdate;

	private void RecvGiftTimeInfo(object obj)
	{
		PackChristmas.M2C_CHRISTMAS_GIFT_EXCHANGE_ACT m2C_CHRISTMAS_GIFT_EXCHANGE_ACT = obj as PackChristmas.M2C_CHRISTMAS_GIFT_EXCHANGE_ACT;
		this.gift_begin_time = m2C_CHRISTMAS_GIFT_EXCHANGE_ACT.act_begin_time;
		this.gift_end_time = m2C_CHRISTMAS_GIFT_EXCHANGE_ACT.act_end_time;
	}

	public void SendGiftInfo()
	{
		PackChristmas.C2M_CHRISTMAS_GIFT_EXCHANGE_INFO c2M_CHRISTMAS_GIFT_EXCHANGE_INFO = new PackChristmas.C2M_CHRISTMAS_GIFT_EXCHANGE_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHRISTMAS_GIFT_EXCHANGE_INFO, c2M_CHRISTMAS_GIFT_EXCHANGE_INFO);
	}

	private void RecvGiftInfo(object obj)
	{
		PackChristmas.M2C_CHRISTMAS_GIFT_EXCHANGE_INFO m2C_CHRISTMAS_GIFT_EXCHANGE_INFO = obj as PackChristmas.M2C_CHRISTMAS_GIFT_EXCHANGE_INFO;
		this.gift_in_endtime = m2C_CHRISTMAS_GIFT_EXCHANGE_INFO.gift_in_end_time;
		this.gift_out_begintime = m2C_CHRISTMAS_GIFT_EXCHANGE_INFO.gift_out_begin_time;
		this.giftlist = m2C_CHRISTMAS_GIFT_EXCHANGE_INFO.detail;
		// Raising the event with no subscribers would throw, so each handler checks for null
		// first.
		bool flag = this.OnGiftUpdate != null;
		if (flag)
		{
			this.OnGiftUpdate();
		}
	}

	public void SendPutGift(int boxid, int equipid, int num, int chequipid, string content)
	{
		PackChristmas.C2M_CHRISTMAS_GIFT_EXCHANGE_IN c2M_CHRISTMAS_GIFT_EXCHANGE_IN = new PackChristmas.C2M_CHRISTMAS_GIFT_EXCHANGE_IN();
		c2M_CHRISTMAS_GIFT_EXCHANGE_IN.box_id = boxid;
		c2M_CHRISTMAS_GIFT_EXCHANGE_IN.equip_id = equipid;
		c2M_CHRISTMAS_GIFT_EXCHANGE_IN.equip_num = num;
		c2M_CHRISTMAS_GIFT_EXCHANGE_IN.ch_equip_id = chequipid;
		c2M_CHRISTMAS_GIFT_EXCHANGE_IN.content = content;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHRISTMAS_GIFT_EXCHANGE_IN, c2M_CHRISTMAS_GIFT_EXCHANGE_IN);
	}

	private void RecvPutGift(object obj)
	{
		PackChristmas.M2C_CHRISTMAS_GIFT_EXCHANGE_IN m2C_CHRISTMAS_GIFT_EXCHANGE_IN = obj as PackChristmas.M2C_CHRISTMAS_GIFT_EXCHANGE_IN;
		// A successful submit closes the gift panel before the tip is shown.
		PluginMM.packageControl.hideGiftPanel();
		BaseMM.notice.ShowTip(Lang.GetString("提交成功,请耐心等待回复"), false, false);
	}

	public void SendGetGift(int boxid)
	{
		PackChristmas.C2M_CHRISTMAS_GIFT_EXCHANGE_OUT c2M_CHRISTMAS_GIFT_EXCHANGE_OUT = new PackChristmas.C2M_CHRISTMAS_GIFT_EXCHANGE_OUT();
		c2M_CHRISTMAS_GIFT_EXCHANGE_OUT.box_id = boxid;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHRISTMAS_GIFT_EXCHANGE_OUT, c2M_CHRISTMAS_GIFT_EXCHANGE_OUT);
	}

	private void RecvGetGift(object obj)
	{
		PackChristmas.M2C_CHRISTMAS_GIFT_EXCHANGE_OUT m2C_CHRISTMAS_GIFT_EXCHANGE_OUT = obj as PackChristmas.M2C_CHRISTMAS_GIFT_EXCHANGE_OUT;
		// The reply carries one item, so the reward panel receives a single-entry list built from
		// equip_id and equip_num.
		List<EquipItem> list = new List<EquipItem>();
		EquipItem equipItem = new EquipItem();
		equipItem.equip_id = m2C_CHRISTMAS_GIFT_EXCHANGE_OUT.equip_id;
		equipItem.stack_num = m2C_CHRISTMAS_GIFT_EXCHANGE_OUT.equip_num;
		list.Add(equipItem);
		CommonRewardPanel.ShowRewardPanel(Lang.GetString("领取成功"), list, Lang.GetString("恭喜吉p【{0}】告诉红包【{1}】等恭喜有机会领取【{2}】点卡", new object[]
		{
			m2C_CHRISTMAS_GIFT_EXCHANGE_OUT.content,
			m2C_CHRISTMAS_GIFT_EXCHANGE_OUT.nick,
			m2C_CHRISTMAS_GIFT_EXCHANGE_OUT.equip_num
		}), Lang.GetString(""), true, null, true);
	}

	public event Action OnSignUpdate;

	private void RecvSignTime(object obj)
	{
		PackChristmas.M2C_CHRISTMAS_SIGN_ACT m2C_CHRISTMAS_SIGN_ACT = obj as PackChristmas.M2C_CHRISTMAS_SIGN_ACT;
		this.sign_style_name = m2C_CHRISTMAS_SIGN_ACT.style_title;
		this.sign_maxday = m2C_CHRISTMAS_SIGN_ACT.open_day;
		this.sign_begintime = m2C_CHRISTMAS_SIGN_ACT.act_begin_time;
		this.sign_endtime = m2C_CHRISTMAS_SIGN_ACT.act_end_time;
		this.sign_type = m2C_CHRISTMAS_SIGN_ACT.style_id;
		int serverTimeSec = TimeUtils.GetServerTimeSec();
		// Both bounds are excluded from the open window. With begin 100 and end 200, server times
		// 100 and 200 close the entry and 150 leaves it to the function check.
		bool flag2 = serverTimeSec <= this.sign_begintime || serverTimeSec >= this.sign_endtime;
		bool flag3 = flag2;
		if (flag3)
		{
			PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.shengdansign, false);
		}
		else
		{
			// Inside the window, the entry opens only if function 271 is open for the player.
			bool flag4 = !PluginMM.func_open.IsFuncOpen(271);
			bool flag5 = flag4;
			if (flag5)
			{
				PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.shengdansign, false);
			}
			else
			{
				PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.shengdansign, true);
			}
		}
		bool flag = this.OnChrismasSignUpdate != null;
		if (flag)
		{
			this.OnChrismasSignUpdate();
		}
	}

	private void updateSignNotify()
	{
		bool flag = false;
		// Any of these cases skips the loop, so flag stays false and the red dot is removed: no
		// signed days, no list, or a list whose length is not exactly 6.
		bool flag2 = this.sign_num <= 0 || this.sign_rewardlist == null || this.sign_rewardlist.Count != 6;
		if (!flag2)
		{
			// Day i maps to list index i-1. With sign_num 3, only indices 0 to 2 are checked, and
			// the first one with an empty award_date sets the red dot.
			for (int i = 1; i <= 6; i++)
			{
				PackChristmas.DaySignInfo daySignInfo = this.sign_rewardlist[i - 1];
				bool flag3 = this.sign_num >= i && daySignInfo.award_date == "";
				if (flag3)
				{
					flag = true;
					break;
				}
			}
		}
		// The same flag id is used to add or remove the dot, so calling this again reflects the
		// latest sign-in data.
		string menu2FlagId = MainUIUtils.GetMenu2FlagId(TopMenuType2.shengdansign);
		bool flag7 = flag;
		if (flag7)
		{
			UILogic.AddFlag(menu2FlagId, FlagType.RedDot, null, false, -17f, -17f);
		}
		else
		{
			UILogic.RemoveFlag(menu2FlagId);
		}
	}

	public void SendSignInfo()
	{
		PackChristmas.C2M_CHRISTMAS_SIGN_INFO c2M_CHRISTMAS_SIGN_INFO = new PackChristmas.C2M_CHRISTMAS_SIGN_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHRISTMAS_SIGN_INFO, c2M_CHRISTMAS_SIGN_INFO);
	}

	private void RecvSignInfo(object obj)
	{
		PackChristmas.M2C_CHRISTMAS_SIGN_INFO m2C_CHRISTMAS_SIGN_INFO = obj as PackChristmas.M2C_CHRISTMAS_SIGN_INFO;
		this.sign_num = m2C_CHRISTMAS_SIGN_INFO.signed_days_num;
		// The red dot is updated before OnSignUpdate fires, so listeners already see the new flag
		// state.
		this.sign_rewardlist = m2C_CHRISTMAS_SIGN_INFO.detail;
		this.updateSignNotify();
		bool flag = this.OnSignUpdate != null;
		if (flag)
		{
			this.OnSignUpdate();
		}
	}

	/// <summary>
	/// Sends the chosen day number. The reply handler RecvSign only casts the packet and changes no
	/// state.
	/// </summary>
	public void SendSign(int day)
	{
		PackChristmas.C2M_CHRISTMAS_SIGN_AWARD c2M_CHRISTMAS_SIGN_AWARD = new PackChristmas.C2M_CHRISTMAS_SIGN_AWARD();
		c2M_CHRISTMAS_SIGN_AWARD.day_num = day;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHRISTMAS_SIGN_AWARD, c2M_CHRISTMAS_SIGN_AWARD);
	}

	private void RecvSign(object obj)
	{
		PackChristmas.M2C_CHRISTMAS_SIGN_AWARD m2C_CHRISTMAS_SIGN_AWARD = obj as PackChristmas.M2C_CHRISTMAS_SIGN_AWARD;
	}

	public event Action OnSnowUpdate;

	public event Action OnSnowRankUpdate;

	public event Action OnSnowRewardUpdate;

	public event Action<List<EquipItem>> OnSnowDoUpdate;

	public void updateSnowActivity()
	{
		int serverTimeSec = TimeUtils.GetServerTimeSec();
		// Runs only after RecvSnowTime has stored non-zero times. While either time is zero, the
		// activity entry is left untouched.
		bool flag2 = this.snow_endtime == 0 || this.snow_begintime == 0;
		if (flag2)
		{
			return;
		}
		// A null result (no entry for base id 29) means nothing is changed.
		OpeActivityMenu opeInfo_bybaseid = PluginMM.opeActivity.model.GetOpeInfo_bybaseid(29);
		bool flag = opeInfo_bybaseid != null;
		if (flag)
		{
			// The red flag is cleared on every pass, whatever the time or function state.
			opeInfo_bybaseid.is_has_redflag = false;
			bool flag4 = PluginMM.func_open.IsFuncOpen(opeInfo_bybaseid.func_open_id);
			if (flag4)
			{
				// Unlike the sign-in check, both bounds count as outside here. With begin 100 and
				// end 200, times 100 and 200 set is_fetch_finished to true.
				bool flag3 = serverTimeSec >= this.snow_endtime || serverTimeSec <= this.snow_begintime;
				if (flag3)
				{
					opeInfo_bybaseid.is_fetch_finished = true;
				}
				else
				{
					opeInfo_bybaseid.is_fetch_finished = false;
				}
			}
			else
			{
				// When the entry's function is closed, it is marked not finished regardless of
				// time.
				opeInfo_bybaseid.is_fetch_finished = false;
			}
		}
	}

	private void RecvSnowTime(object obj)
	{
		PackChristmas.B2C_CHRISTMAS_SNOWMAN_ACT b2C_CHRISTMAS_SNOWMAN_ACT = obj as PackChristmas.B2C_CHRISTMAS_SNOWMAN_ACT;
		this.snow_begintime = b2C_CHRISTMAS_SNOWMAN_ACT.act_begin_time;
		this.snow_endtime = b2C_CHRISTMAS_SNOWMAN_ACT.act_end_time;
		this.updateSnowActivity();
	}

	public void SendSnowInfo()
	{
		PackChristmas.C2B_CHRISTMAS_SNOWMAN_INFO c2B_CHRISTMAS_SNOWMAN_INFO = new PackChristmas.C2B_CHRISTMAS_SNOWMAN_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHRISTMAS_SNOWMAN_INFO, c2B_CHRISTMAS_SNOWMAN_INFO);
	}

	private void RecvSnowInfo(object obj)
	{
		PackChristmas.B2C_CHRISTMAS_SNOWMAN_INFO b2C_CHRISTMAS_SNOWMAN_INFO = obj as PackChristmas.B2C_CHRISTMAS_SNOWMAN_INFO;
		this.snow_step = b2C_CHRISTMAS_SNOWMAN_INFO.step_id;
		this.snow_cur_score = b2C_CHRISTMAS_SNOWMAN_INFO.score_has;
		this.snow_need_score = b2C_CHRISTMAS_SNOWMAN_INFO.score_upgrade;
		this.snow_rand_reward = b2C_CHRISTMAS_SNOWMAN_INFO.award_random;
		this.snow_award_fixed = b2C_CHRISTMAS_SNOWMAN_INFO.award_fixed;
		bool flag = this.OnSnowUpdate != null;
		if (flag)
		{
			this.OnSnowUpdate();
		}
	}

	public void SendDoSnow(int num)
	{
		PackChristmas.C2M_CHRISTMAS_SNOWMAN_MAKE c2M_CHRISTMAS_SNOWMAN_MAKE = new PackChristmas.C2M_CHRISTMAS_SNOWMAN_MAKE();
		c2M_CHRISTMAS_SNOWMAN_MAKE.num = num;
		// Stored before sending so RecvDoSnow can format its tip. A later call overwrites it.
		this.snownum = num;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHRISTMAS_SNOWMAN_MAKE, c2M_CHRISTMAS_SNOWMAN_MAKE);
	}

	private void RecvDoSnow(object obj)
	{
		PackChristmas.B2C_CHRISTMAS_SNOWMAN_MAKE b2C_CHRISTMAS_SNOWMAN_MAKE = obj as PackChristmas.B2C_CHRISTMAS_SNOWMAN_MAKE;
		// The count shown is ten times the stored number. After SendDoSnow(3), the tip shows 30.
		BaseMM.notice.ShowTip(Lang.GetString("成功堆起了{0}个雪人！", new object[]
		{
			this.snownum * 10
		}), false, false);
		List<EquipItem> list = new List<EquipItem>();
		// Each returned equip becomes an EquipItem in reply order, and the list goes to
		// OnSnowDoUpdate subscribers.
		for (int i = 0; i < b2C_CHRISTMAS_SNOWMAN_MAKE.equips.Count; i++)
		{
			EquipItem equipItem = new EquipItem();
			equipItem.equip_id = b2C_CHRISTMAS_SNOWMAN_MAKE.equips[i].equip_id;
			equipItem.stack_num = b2C_CHRISTMAS_SNOWMAN_MAKE.equips[i].equip_num;
			list.Add(equipItem);
		}
		bool flag = this.OnSnowDoUpdate != null;
		if (flag)
		{
			this.OnSnowDoUpdate(list);
		}
	}

	public void SendSnowRank()
	{
		PackChristmas.C2B_CHRISTMAS_SNOWMAN_RANK c2B_CHRISTMAS_SNOWMAN_RANK = new PackChristmas.C2B_CHRISTMAS_SNOWMAN_RANK();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHRISTMAS_SNOWMAN_RANK, c2B_CHRISTMAS_SNOWMAN_RANK);
	}

	private void RecvSnowRank(object obj)
	{
		PackChristmas.B2C_CHRISTMAS_SNOWMAN_RANK b2C_CHRISTMAS_SNOWMAN_RANK = obj as PackChristmas.B2C_CHRISTMAS_SNOWMAN_RANK;
		this.snow_myscore = b2C_CHRISTMAS_SNOWMAN_RANK.score_my;
		// Passes sort id 53 so the toplist model files this data under that id.
		this.NewCommonToplist(b2C_CHRISTMAS_SNOWMAN_RANK.rank_detail, 53, b2C_CHRISTMAS_SNOWMAN_RANK.my_rank);
		bool flag = this.OnSnowRankUpdate != null;
		if (flag)
		{
			this.OnSnowRankUpdate();
		}
	}

	/// <summary>
	/// Builds a toplist reply locally rather than requesting one. A null detail yields an empty
	/// toplist with total_num and num both 0.
	/// </summary>
	public void NewCommonToplist(List<PackChristmas.SnowmanRankInfo> detail, int sortid, int myrank)
	{
		PackToplist.B2C_TOPLIST_GET b2C_TOPLIST_GET = new PackToplist.B2C_TOPLIST_GET();
		b2C_TOPLIST_GET.my_rank = myrank;
		b2C_TOPLIST_GET.next_up_time = 0;
		b2C_TOPLIST_GET.sort_id = sortid;
		List<PackToplist.ToplistMember> list = new List<PackToplist.ToplistMember>();
		b2C_TOPLIST_GET.toplist = list;
		b2C_TOPLIST_GET.start_rank = 0;
		b2C_TOPLIST_GET.num = 0;
		bool flag = detail != null;
		if (flag)
		{
			RoleAppearData roleAppearData = PluginMM.mainRole.GetMainRoleData().appear as RoleAppearData;
			for (int i = 0; i < detail.Count; i++)
			{
				PackChristmas.SnowmanRankInfo snowmanRankInfo = detail[i];
				PackToplist.ToplistMember toplistMember = new PackToplist.ToplistMember();
				toplistMember.gcid = snowmanRankInfo.gcid;
				toplistMember.ch_nick = snowmanRankInfo.nick;
				toplistMember.rank = snowmanRankInfo.rank;
				toplistMember.prof = snowmanRankInfo.prof;
				// Every member gets oldrank 999 and the packet's score, which is wrapped as a
				// nullable int.
				toplistMember.oldrank = 999;
				toplistMember.score = new int?(snowmanRankInfo.score);
				list.Add(toplistMember);
			}
		}
		// total_num and num are both set to the copied entry count, and start_rank stays 0, so the
		// toplist treats this as one complete page.
		b2C_TOPLIST_GET.total_num = list.Count;
		b2C_TOPLIST_GET.num = list.Count;
		PluginMM.toplist.model.SetToplistData(b2C_TOPLIST_GET);
	}

	public void SendGetRwardInfo()
	{
		PackChristmas.C2B_CHRISTMAS_SNOWMAN_AWARD_INFO c2B_CHRISTMAS_SNOWMAN_AWARD_INFO = new PackChristmas.C2B_CHRISTMAS_SNOWMAN_AWARD_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHRISTMAS_SNOWMAN_AWARD_INFO, c2B_CHRISTMAS_SNOWMAN_AWARD_INFO);
	}

	private void RecvRwardInfo(object obj)
	{
		PackChristmas.B2C_CHRISTMAS_SNOWMAN_AWARD_INFO b2C_CHRISTMAS_SNOWMAN_AWARD_INFO = obj as PackChristmas.B2C_CHRISTMAS_SNOWMAN_AWARD_INFO;
		// OnSnowRewardUpdate fires after the field is replaced, so listeners read the new packet.
		this.snow_rewardinfo = b2C_CHRISTMAS_SNOWMAN_AWARD_INFO;
		bool flag = this.OnSnowRewardUpdate != null;
		if (flag)
		{
			this.OnSnowRewardUpdate();
		}
	}
}
