/*
 * Keeps the client-side state for a pray activity. At app init it registers handlers for four
 * server messages, and each Send method issues the matching request. Info and pray responses store
 * the log, and updateLog turns next_free_pray_date into a countdown in seconds. A once-per-second
 * tick counts that down and asks for fresh info on the last second. Pray responses also fill the
 * result panel with callbacks that pray again. Toplist and rank responses each store their part
 * and pass both toplist_arr and my_rank to GetPetModel.NewCommonToplist, so they can arrive in
 * either order.
 */
using System;
using System.Collections.Generic;
using entity;
public class RedGoddessModel : Model
{
    public RedGoddessControl control;

	public int goddess_id;

	/// <summary>
	/// Replaced by every info and pray response; updateLog reads next_free_pray_date from it.
	/// </summary>
	public PackRedGodd.RedGoddLog getLog;

	public int my_rank;

	public int my_score;

	public int baodi_score;

	/// <summary>
	/// Seconds left until the next free pray. updateLog sets it and updatePersecodGold counts it
	/// down; 0 means no countdown is running.
	/// </summary>
	private int updateGoldEggCD;

	/// <summary>
	/// Echoed in SendGetToplist and replaced by each toplist response.
	/// </summary>
	public int toplist_lastupdate;

	public List<PackOpeActivity.EggGoldTopMember> toplist_arr;

	public event Action OnGoldInfoUpdate;
	
    public event Action OnRankUpdate;
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_RED_GODD_TOPLIST_GET, new OpcodeMap.NetPackProbufCallback(this.RecvGetToplist), typeof(PackRedGodd.B2C_OPE_ACTIVITY_RED_GODD_TOPLIST_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_RED_GODD_TOP_MY_TOTAL_SCORE, new OpcodeMap.NetPackProbufCallback(this.RecvUpdateMyrank), typeof(PackRedGodd.B2C_OPE_ACTIVITY_RED_GODD_TOP_MY_TOTAL_SCORE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_REFRESH_GET_REDGODD_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvGetInfo), typeof(PackRedGodd.M2C_CH_PET_REFRESH_GET_REDGODD_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_REFRESH_REDGODD_PRAY, new OpcodeMap.NetPackProbufCallback(this.RecvPrayResp), typeof(PackRedGodd.M2C_CH_PET_REFRESH_REDGODD_PRAY));
		// The tick handler does nothing until a response has set updateGoldEggCD above 0.
		PluginApp.UpdatePer1sEvent += new Action(this.updatePersecodGold);
	}

	private void updatePersecodGold()
	{
		bool flag = this.updateGoldEggCD != 0;
		if (!flag)
		{
			return;
		}
		// True until the counter is 1. With 3 left, the ticks go 3→2 and 2→1, then at 1 the info
		// request is sent and the counter drops to 0, which stops further ticks.
		bool flag2 = this.updateGoldEggCD - 1 > 0;
		if (!flag2)
		{
			Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(505104), new object[0]);
			this.SendGetInfo();
		}
		this.updateGoldEggCD--;
	}

	public void SendGetInfo()
	{
		PackRedGodd.C2B_CH_PET_REFRESH_GET_REDGODD_INFO packet = new PackRedGodd.C2B_CH_PET_REFRESH_GET_REDGODD_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CH_PET_REFRESH_GET_REDGODD_INFO, packet);
	}

	private void RecvGetInfo(object obj)
	{
		PackRedGodd.M2C_CH_PET_REFRESH_GET_REDGODD_INFO m2C_CH_PET_REFRESH_GET_REDGODD_INFO = obj as PackRedGodd.M2C_CH_PET_REFRESH_GET_REDGODD_INFO;
		this.goddess_id = m2C_CH_PET_REFRESH_GET_REDGODD_INFO.redgodd_pet_id;
		this.getLog = m2C_CH_PET_REFRESH_GET_REDGODD_INFO.redgodd_log;
		this.baodi_score = m2C_CH_PET_REFRESH_GET_REDGODD_INFO.redgodd_baodi_score;
		this.updateLog();
	}

	private void updateLog()
	{
		// Both values are seconds; a date 100 seconds ahead gives 100.
		this.updateGoldEggCD = this.getLog.next_free_pray_date - TimeUtils.GetServerTimeSec();
		// A past or current date is clamped to 0, so no countdown runs and no timed refresh is
		// sent.
		this.updateGoldEggCD = ((this.updateGoldEggCD <= 0) ? 0 : this.updateGoldEggCD);
		PluginMM.ope_act_comm.AddDelOpeActCommRedFlag(0);
		bool flag = this.OnGoldInfoUpdate == null;
		if (!flag)
		{
			// Listeners are notified after every info and pray response.
			this.OnGoldInfoUpdate.Invoke();
		}
	}

	public void SendPray(int num)
	{
		PackRedGodd.C2B_CH_PET_REFRESH_REDGODD_PRAY c2B_CH_PET_REFRESH_REDGODD_PRAY = new PackRedGodd.C2B_CH_PET_REFRESH_REDGODD_PRAY();
		// The value is narrowed to a byte; the result panel's buttons pass 1 or 10.
		c2B_CH_PET_REFRESH_REDGODD_PRAY.multi = (byte)num;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CH_PET_REFRESH_REDGODD_PRAY, c2B_CH_PET_REFRESH_REDGODD_PRAY);
	}

	private void RecvPrayResp(object obj)
	{
		PackRedGodd.M2C_CH_PET_REFRESH_REDGODD_PRAY m2C_CH_PET_REFRESH_REDGODD_PRAY = obj as PackRedGodd.M2C_CH_PET_REFRESH_REDGODD_PRAY;
		this.getLog = m2C_CH_PET_REFRESH_REDGODD_PRAY.redgodd_log;
		// Each equip_ids entry becomes one EquipItem with its id and count, in server order.
		List<EquipItem> equiplist = new List<EquipItem>();
		int num = 0;
		while (num < m2C_CH_PET_REFRESH_REDGODD_PRAY.equip_ids.Count)
		{
			EquipItem equipItem = new EquipItem();
			equipItem.equip_id = m2C_CH_PET_REFRESH_REDGODD_PRAY.equip_ids[num].id;
			equipItem.stack_num = m2C_CH_PET_REFRESH_REDGODD_PRAY.equip_ids[num].num;
			equiplist.Add(equipItem);
			num++;
		}
		int serverTimeSec = TimeUtils.GetServerTimeSec();
		int cd = this.getLog.next_free_pray_date - serverTimeSec;
		int price = PluginMM.equipControl.model.GetEquipPrice(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(504294), 99999);
		int equipNumberByID = PluginMM.packageControl.model.GetEquipNumberByID(21010835, false);
		string toptips = "";
		string tentips = "";
		// A countdown of 0 or less means a free pray is due. The single option then shows a text,
		// and ten costs price*9. Otherwise single costs price and ten costs price*10. For example,
		// with price 20 and cd 0, the ten option shows the cost for 180.
		bool flag = cd <= 0;
		if (flag)
		{
			toptips = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(504412));
			tentips = TipsUtils.GetConsumeTipsicon(price * 9, true);
			// If the active shop is open or at least 9 items with the id above are held, the ten
			// option shows a text plus 9 instead of a gold cost.
			bool flag2 = !PluginMM.shop.model.is_active_shopOpen() && equipNumberByID < 9;
			if (!flag2)
			{
				tentips = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(504482) + 9;
			}
		}
		else
		{
			toptips = TipsUtils.GetConsumeTipsicon(price, true);
			tentips = TipsUtils.GetConsumeTipsicon(price * 10, true);
			// Same rule as the free case, with thresholds of 1 and 10 held items.
			bool flag3 = !PluginMM.shop.model.is_active_shopOpen() && equipNumberByID < 1;
			if (!flag3)
			{
				toptips = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(504482) + 1;
			}
			bool flag4 = !PluginMM.shop.model.is_active_shopOpen() && equipNumberByID < 10;
			if (!flag4)
			{
				tentips = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(504482) + 10;
			}
		}
		// Shows the gold balance by default and the held item count when the active shop is open.
		string goldtips = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(227106) + PluginMM.role.model.role.gold;
		bool flag5 = PluginMM.shop.model.is_active_shopOpen();
		if (flag5)
		{
			goldtips = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(505122) + equipNumberByID;
		}
		// The panel buttons call SendPray(1) or SendPray(10), so each further pray comes back
		// through RecvPrayResp.
		this.control.ShowResultPanel(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(505134)), equiplist, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(505186)), toptips, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(505236)), tentips, goldtips, delegate()
		{
			this.SendPray(1);
		}, delegate()
		{
			this.SendPray(10);
		});
		// Runs after the panel is shown so the countdown restarts from the new log.
		this.updateLog();
	}

	public void SendGetToplist()
	{
		PackRedGodd.C2B_OPE_ACTIVITY_RED_GODD_TOPLIST_GET c2B_OPE_ACTIVITY_RED_GODD_TOPLIST_GET = new PackRedGodd.C2B_OPE_ACTIVITY_RED_GODD_TOPLIST_GET();
		c2B_OPE_ACTIVITY_RED_GODD_TOPLIST_GET.last_updated = this.toplist_lastupdate;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OPE_ACTIVITY_RED_GODD_TOPLIST_GET, c2B_OPE_ACTIVITY_RED_GODD_TOPLIST_GET);
	}

	private void RecvGetToplist(object obj)
	{
		PackRedGodd.B2C_OPE_ACTIVITY_RED_GODD_TOPLIST_GET b2C_OPE_ACTIVITY_RED_GODD_TOPLIST_GET = obj as PackRedGodd.B2C_OPE_ACTIVITY_RED_GODD_TOPLIST_GET;
		this.toplist_lastupdate = b2C_OPE_ACTIVITY_RED_GODD_TOPLIST_GET.last_updated;
		this.toplist_arr = b2C_OPE_ACTIVITY_RED_GODD_TOPLIST_GET.toplist;
		// Uses the my_rank last stored by RecvUpdateMyrank, which is 0 before any rank response
		// arrives.
		GetPetModel.NewCommonToplist(b2C_OPE_ACTIVITY_RED_GODD_TOPLIST_GET.toplist, 34, this.my_rank);
		bool flag = this.OnGoldInfoUpdate == null;
		if (!flag)
		{
			this.OnGoldInfoUpdate.Invoke();
		}
	}

	private void RecvUpdateMyrank(object obj)
	{
		PackRedGodd.B2C_OPE_ACTIVITY_RED_GODD_TOP_MY_TOTAL_SCORE b2C_OPE_ACTIVITY_RED_GODD_TOP_MY_TOTAL_SCORE = obj as PackRedGodd.B2C_OPE_ACTIVITY_RED_GODD_TOP_MY_TOTAL_SCORE;
		this.my_rank = b2C_OPE_ACTIVITY_RED_GODD_TOP_MY_TOTAL_SCORE.rank;
		this.my_score = b2C_OPE_ACTIVITY_RED_GODD_TOP_MY_TOTAL_SCORE.redegg_top_my_total;
		// Uses toplist_arr from the last toplist response, which is null if none has arrived yet.
		GetPetModel.NewCommonToplist(this.toplist_arr, 34, this.my_rank);
		bool flag = this.OnRankUpdate == null;
		if (!flag)
		{
			this.OnRankUpdate.Invoke();
		}
	}
}
