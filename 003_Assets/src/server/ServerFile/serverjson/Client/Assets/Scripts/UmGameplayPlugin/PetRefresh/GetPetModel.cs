/*
 * Keeps the client-side state for pet refreshes by egg type and for the gold egg activity, and
 * exchanges it with the server. OnAppInit registers the network callbacks and the per-second
 * ticks. Each Send method builds a protobuf request, and each Recv/On handler stores the reply's
 * hit logs or scores in fields and then raises the matching event so views can redraw. Two
 * countdowns, updateTimeCD and updateGoldEggCD, are set from the next free hit times in replies,
 * tick down once per second, and re-request the info when they run out; the top menu shake and the
 * shared toplist model are also fed from this state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

class GetPetModel : Model
{
	public GetPetControl control;

	/// <summary>
	/// Latest hit log per egg type, keyed by egg_type cast to int. It is rebuilt from scratch on
	/// every info or refresh reply, so any type missing from a reply disappears.
	/// </summary>
	public Dictionary<int, PackPetRefresh.HitLog> ZaDanInfo = new Dictionary<int, PackPetRefresh.HitLog>();

	private Action petRefreshInfoUpdateHandler;

	/// <summary>
	/// Lock-free subscription: the accessor re-reads the handler, combines it with the new delegate
	/// and retries CompareExchange until no other thread has swapped the field in between, so
	/// concurrent subscribers are not lost.
	/// </summary>
	public event Action PetRefreshInfoUpdateEvent
	{
		add
		{
			Action action, action2, action3;
			do
			{
				action = petRefreshInfoUpdateHandler;
				action2 = action;
				action3 = (Action)Delegate.Combine(action2, value);
			}
			while (action != Interlocked.CompareExchange(ref petRefreshInfoUpdateHandler, action3, action2));
		}
		// Same retry loop for removal; Delegate.Remove leaves the list unchanged if value was
		// never subscribed.
		remove
		{
			Action action;
			Action action2;
			Action value2;
			do
			{
				action = petRefreshInfoUpdateHandler;
				action2 = action;
				value2 = (Action)Delegate.Remove(action2, value);
			}
			while (action != Interlocked.CompareExchange(ref petRefreshInfoUpdateHandler, value2, action2));
		}
	}



	//initiative refresh pet info callback events
	private Action<PackPetRefresh.M2C_CH_PET_REFRESH_PET> getPetOkHandler;

	/// <summary>
	/// Same compare-and-swap pattern, except that the value returned by CompareExchange feeds the
	/// next attempt instead of a fresh read of the field.
	/// </summary>
	public event Action<PackPetRefresh.M2C_CH_PET_REFRESH_PET> OnGetPetOkEvent
	{
		add
		{
			Action<PackPetRefresh.M2C_CH_PET_REFRESH_PET> action = getPetOkHandler;
			Action<PackPetRefresh.M2C_CH_PET_REFRESH_PET> action2;
			do
			{
				action2 = action;
				Action<PackPetRefresh.M2C_CH_PET_REFRESH_PET> value2 = (Action<PackPetRefresh.M2C_CH_PET_REFRESH_PET>)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange(ref getPetOkHandler, value2, action2);
			}
			while (!ReferenceEquals(action, action2));
		}
		remove
		{
			Action<PackPetRefresh.M2C_CH_PET_REFRESH_PET> action = getPetOkHandler;
			Action<PackPetRefresh.M2C_CH_PET_REFRESH_PET> action2;
			do
			{
				action2 = action;
				Action<PackPetRefresh.M2C_CH_PET_REFRESH_PET> value2 = (Action<PackPetRefresh.M2C_CH_PET_REFRESH_PET>)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange(ref getPetOkHandler, value2, action2);
			}
			while (!ReferenceEquals(action, action2));
		}
	}

	/// <summary>
	/// Raised by the ZadanNum setter.
	/// </summary>
	private Action zadanNumUpdateHandler;

	/// <summary>
	/// When true, updateNotify also shakes the menu if the pack holds the item that GetChuiziId
	/// returns for any logged egg type.
	/// </summary>
	public bool ShowChuiziNotify;

	public string AutoXianjuTypes;

	/// <summary>
	/// Public backing field for ZadanNum; writing it directly skips updateZadanNumEvent.
	/// </summary>
	public GetPetModel.zadanNumType m_ZadanNum;

	/// <summary>
	/// Seconds until the earliest future free hit across egg types; 0 means no countdown is
	/// running.
	/// </summary>
	private int updateTimeCD;

	/// <summary>
	/// Same compare-and-swap subscription pattern as PetRefreshInfoUpdateEvent.
	/// </summary>
	public event Action updateZadanNumEvent
	{
		add
		{
			Action action, action2, action3;
			do
			{
				action = zadanNumUpdateHandler;
				action2 = action;
				action3 = (Action)Delegate.Combine(action2, value);
			}
			while (action != Interlocked.CompareExchange(ref zadanNumUpdateHandler, action3, action2));
		}
		remove
		{
			Action action;
			Action action2;
			Action value2;
			do
			{
				action = zadanNumUpdateHandler;
				action2 = action;
				value2 = (Action)Delegate.Remove(action2, value);
			}
			while (action != Interlocked.CompareExchange(ref zadanNumUpdateHandler, value2, action2));
		}
	}

	public enum zadanNumType
	{
	    onetype,
		tentype
	}

	public GetPetModel.zadanNumType ZadanNum
	{
		get
		{
			return this.m_ZadanNum;
		}
		set
		{
			// The value is stored before notifying so subscribers read the new value; the event
			// fires even if the value did not change.
			bool flag = this.zadanNumUpdateHandler == null;
			this.m_ZadanNum = value;
			if (!flag)
			{
				this.zadanNumUpdateHandler();
			}
		}
	}

	public override void OnAppInit()
	{
		// Each registration pairs a server opcode with its handler and the protobuf type the
		// payload is decoded to; the handlers cast obj back to that type.
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_GET_REFRESH_PET_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvGetZadan), typeof(PackPetRefresh.M2C_CH_PET_GET_REFRESH_PET_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_REFRESH_GET_GOLD_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvGetGoldpetInfo), typeof(PackPetRefresh.M2C_CH_PET_REFRESH_GET_GOLD_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_GOLD_EGG_TOPLIST_GET, new OpcodeMap.NetPackProbufCallback(this.RecvGettoplistinfo), typeof(PackOpeActivity.B2C_OPE_ACTIVITY_GOLD_EGG_TOPLIST_GET));
		// Both countdowns tick off the same one-second event.
		PluginApp.UpdatePer1sEvent += this.updatePersecod;
		// Pack changes can alter the item count that updateNotify checks, so the shake is
		// re-evaluated.
		PluginMM.packageControl.model.OnPackageUpdate += this.updateNotify;
		PluginApp.UpdatePer1sEvent += this.updatePersecodGold;
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_REFRESH_PET, new OpcodeMap.NetPackProbufCallback(this.OnRefreshPet), typeof(PackPetRefresh.M2C_CH_PET_REFRESH_PET));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_GOLD_EGG_TOP_MY_TOTAL_SCORE, new OpcodeMap.NetPackProbufCallback(this.RecvGetmyTotalscore), typeof(PackOpeActivity.B2C_OPE_ACTIVITY_GOLD_EGG_TOP_MY_TOTAL_SCORE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_REFRESH_HIT_GOLD_EGG, new OpcodeMap.NetPackProbufCallback(this.RecvGetGoldpetReq), typeof(PackPetRefresh.M2C_CH_PET_REFRESH_HIT_GOLD_EGG));
	}

	/// <summary>
	/// Counts updateTimeCD down once per second and sends the info request on the tick that takes
	/// it from 1 to 0; a start value of 3 sends on the third tick. At 0 it does nothing until a
	/// reply sets a new value.
	/// </summary>
	private void updatePersecod()
	{
		bool flag = this.updateTimeCD == 0;
		if (!flag)
		{
			bool flag2 = this.updateTimeCD - 1 > 0;
			if (!flag2)
			{
				this.SendGetZadan();
			}
			this.updateTimeCD--;
		}
	}

	/// <summary>
	/// Same countdown for updateGoldEggCD, calling SendGetGoldpetInfo when it expires; that reply
	/// sets the next value.
	/// </summary>
	private void updatePersecodGold()
	{
		bool flag = this.updateGoldEggCD == 0;
		if (!flag)
		{
			bool flag2 = this.updateGoldEggCD - 1 > 0;
			if (!flag2)
			{
				this.SendGetGoldpetInfo();
			}
			this.updateGoldEggCD--;
		}
	}

	/// <summary>
	/// Decides whether the top menu HuoDong entry shakes. If IsFuncOpen(39) is false, it stops the
	/// shake and returns. Otherwise it shakes when any egg type has its item in the pack (only with
	/// ShowChuiziNotify set) or has a free hit time already reached with free hits left. The loop
	/// stops at the first such type.
	/// </summary>
	public void updateNotify()
	{
		bool flag = !PluginMM.func_open.IsFuncOpen(39);
		if (flag)
		{
			PluginMM.mainui.top_menu.PlayShake(TopMenuType.HuoDong, false);
			return;
		}
		bool showShake = false;
		foreach (PackPetRefresh.HitLog value in this.ZaDanInfo.Values)
		{
			bool showChuiziNotify = this.ShowChuiziNotify;
			if (showChuiziNotify)
			{
				int num = PluginMM.getPet.GetChuiziId(value.egg_type);
				int num2 = PluginMM.packageControl.model.GetEquipNumberByID(num, false);
				bool flag2 = num2 > 0;
				if (flag2)
				{
					showShake = true;
					break;
				}
			}
			// Seconds until the next free hit; zero or negative means it is already due.
			int num3 = value.next_free_hit_date.Value - TimeUtils.GetServerTimeSec();
			// A remain_free_hit_num of 0 keeps a due time alone from triggering the shake.
			bool flag3 = num3 <= 0 && value.remain_free_hit_num != 0;
			if (flag3)
			{
				showShake = true;
				break;
			}
		}
		PluginMM.mainui.top_menu.PlayShake(TopMenuType.HuoDong, showShake);
	}

	/// <summary>
	/// Replaces ZaDanInfo with the reply's logs and sets updateTimeCD to the smallest positive wait
	/// among them, so the info is re-requested when the soonest free hit comes due. Waits of 120,
	/// -5 and 30 seconds give 30; if no wait is positive, the countdown stays 0. A later log with
	/// the same egg_type overwrites an earlier one.
	/// </summary>
	private void UpdateRefLogList(List<PackPetRefresh.HitLog> array_hit_log)
	{
		this.ZaDanInfo.Clear();
		int num = 0;
		for (int i = 0; i < array_hit_log.Count; i++)
		{
			this.ZaDanInfo[(int)array_hit_log[i].egg_type] = array_hit_log[i];
			int num2 = array_hit_log[i].next_free_hit_date.Value - (int)(TimeUtils.GetServerTimeMs() / 1000L);
			bool flag = num2 > 0;
			if (flag)
			{
				// num == 0 doubles as "no candidate yet", which works because only positive waits
				// get this far.
				bool flag2 = num == 0;
				if (flag2)
				{
					num = num2;
				}
				else
				{
					bool flag3 = num2 < num;
					if (flag3)
					{
						num = num2;
					}
				}
			}
		}
		this.updateTimeCD = num;
		// Runs last so the shake check sees the new logs.
		this.updateNotify();
	}

	/// <summary>
	/// The request carries no fields; the reply is handled by RecvGetZadan.
	/// </summary>
	public void SendGetZadan()
	{
		PackPetRefresh.C2M_CH_PET_GET_REFRESH_PET_INFO protoObj = new PackPetRefresh.C2M_CH_PET_GET_REFRESH_PET_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_GET_REFRESH_PET_INFO, protoObj);
	}

	/// <summary>
	/// Rebuilds the logs and countdown before raising PetRefreshInfoUpdateEvent, so subscribers
	/// read fresh ZaDanInfo.
	/// </summary>
	private void RecvGetZadan(object obj)
	{
		PackPetRefresh.M2C_CH_PET_GET_REFRESH_PET_INFO m2C_CH_PET_GET_REFRESH_PET_INFO = obj as PackPetRefresh.M2C_CH_PET_GET_REFRESH_PET_INFO;
		this.UpdateRefLogList(m2C_CH_PET_GET_REFRESH_PET_INFO.arr_hit_log);
		bool flag = this.petRefreshInfoUpdateHandler != null;
		if (flag)
		{
			this.petRefreshInfoUpdateHandler();
		}
	}

	/// <summary>
	/// Coroutine started by RefreshPet that sends the refresh request for a non-gold egg type. When
	/// BaseApp.IsPreview is set, egg_type is 3, hits plus multi exceed 2 and the role is below
	/// level 15, it first yields on BaseAppLoader.pv_UpdateRes and sends only after that finishes.
	/// The ZaDanInfo of PluginMM.getPet.model must already hold egg_type, or the dictionary indexer
	/// throws KeyNotFoundException.
	/// </summary>
	private IEnumerator _EnterZaDan(int egg_type, int multi)
	{
		PackPetRefresh.HitLog hitLog = PluginMM.getPet.model.ZaDanInfo[egg_type];
		bool flag = BaseApp.IsPreview && 3 == egg_type;
		if (flag)
		{
			// A missing hit_times counts as 0; 2 hits with multi 1 make 3, which passes the check.
			int hitTimes = hitLog.hit_times.HasValue ? hitLog.hit_times.Value : 0;
			bool flag2 = hitTimes + multi > 2;
			if (flag2)
			{
				entity.Character role = PluginMM.role.model.role;
				bool flag3 = role.level < 15;
				if (flag3)
				{
					yield return Task.Call(BaseAppLoader.pv_UpdateRes(0, false));
				}
			}
		}
		PackPetRefresh.C2M_CH_PET_REFRESH_PET c2M_CH_PET_REFRESH_PET = new PackPetRefresh.C2M_CH_PET_REFRESH_PET();
		// egg_type and multi are narrowed to byte, so values above 255 wrap.
		c2M_CH_PET_REFRESH_PET.egg_type = (byte)egg_type;
		c2M_CH_PET_REFRESH_PET.multi = (byte)multi;
		c2M_CH_PET_REFRESH_PET.auto_xianji_types = PluginMM.pet.model.AutoFreeConf;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_REFRESH_PET, c2M_CH_PET_REFRESH_PET);
	}

	/// <summary>
	/// egg_type 4 goes straight to the gold egg request, answered in RecvGetGoldpetReq; every other
	/// type goes through _EnterZaDan and is answered in OnRefreshPet.
	/// </summary>
	public void RefreshPet(int egg_type, int multi)
	{
		bool flag = 4 != egg_type;
		if (flag)
		{
			Task.Run(this._EnterZaDan(egg_type, multi));
		}
		else
		{
			this.SendGetGoldpetReq(egg_type, multi);
		}
	}

	/// <summary>
	/// Logs and countdown are updated first, then the whole reply is passed to OnGetPetOkEvent
	/// subscribers.
	/// </summary>
	private void OnRefreshPet(object obj)
	{
		PackPetRefresh.M2C_CH_PET_REFRESH_PET m2C_CH_PET_REFRESH_PET = obj as PackPetRefresh.M2C_CH_PET_REFRESH_PET;
		this.UpdateRefLogList(m2C_CH_PET_REFRESH_PET.arr_hit_log);
		bool flag = this.getPetOkHandler == null;
		if (!flag)
		{
			this.getPetOkHandler(m2C_CH_PET_REFRESH_PET);
		}
	}

	/// <summary>
	/// Raised by both the gold info reply and the toplist reply.
	/// </summary>
	private Action goldEggUpdateHandler;

	/// <summary>
	/// Seconds until the gold egg's next free hit, clamped at 0 by the replies that set it.
	/// </summary>
	private int updateGoldEggCD;

	/// <summary>
	/// Sent in the toplist request and replaced by each reply's last_updated; it is 0 until the
	/// first reply arrives.
	/// </summary>
	public int goldpet_toplist_lastupdate;

	public PackPetRefresh.HitLog GoldEggInfo;

	public int gold_get_petid;

	public List<PackOpeActivity.EggGoldTopMember> goldegg_toplist_arr;

	public int goldegg_myscore;

	public int goldegg_myrank;

	public int rank_score;

	/// <summary>
	/// Same compare-and-swap subscription pattern as PetRefreshInfoUpdateEvent.
	/// </summary>
	public event Action OnGoldEggUpdate
	{
		add
		{
			Action action, action2, action3;
			do
			{
				action = goldEggUpdateHandler;
				action2 = action;
				action3 = (Action)Delegate.Combine(action2, value);
			}
			while (action != Interlocked.CompareExchange(ref goldEggUpdateHandler, action3, action2));
		}
		remove
		{
			Action action;
			Action action2;
			Action value2;
			do
			{
				action = goldEggUpdateHandler;
				action2 = action;
				value2 = (Action)Delegate.Remove(action2, value);
			}
			while (action != Interlocked.CompareExchange(ref goldEggUpdateHandler, value2, action2));
		}
	}

	private Action goldEggMyrankUpdateHandler;

	/// <summary>
	/// Same compare-and-swap subscription pattern; raised only by RecvGetmyTotalscore.
	/// </summary>
	public event Action OnGoldEggMyrankUpdate
	{
		add
		{
			Action action, action2, action3;
			do
			{
				action = goldEggMyrankUpdateHandler;
				action2 = action;
				action3 = (Action)Delegate.Combine(action2, value);
			}
			while (action != Interlocked.CompareExchange(ref goldEggMyrankUpdateHandler, action3, action2));
		}
		remove
		{
			Action action;
			Action action2;
			Action value2;
			do
			{
				action = goldEggMyrankUpdateHandler;
				action2 = action;
				value2 = (Action)Delegate.Remove(action2, value);
			}
			while (action != Interlocked.CompareExchange(ref goldEggMyrankUpdateHandler, value2, action2));
		}
	}

	private Action<PackPetRefresh.M2C_CH_PET_REFRESH_HIT_GOLD_EGG> goldEggGetOkHandler;

	/// <summary>
	/// Same retry pattern as OnGetPetOkEvent, for gold egg hit replies.
	/// </summary>
	public event Action<PackPetRefresh.M2C_CH_PET_REFRESH_HIT_GOLD_EGG> OnGoldEggGetOK
	{
		add
		{
			Action<PackPetRefresh.M2C_CH_PET_REFRESH_HIT_GOLD_EGG> action = goldEggGetOkHandler;
			Action<PackPetRefresh.M2C_CH_PET_REFRESH_HIT_GOLD_EGG> action2;
			do
			{
				action2 = action;
				Action<PackPetRefresh.M2C_CH_PET_REFRESH_HIT_GOLD_EGG> value2 = (Action<PackPetRefresh.M2C_CH_PET_REFRESH_HIT_GOLD_EGG>)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange(ref goldEggGetOkHandler, value2, action2);
			}
			while (!ReferenceEquals(action, action2));
		}
		remove
		{
			Action<PackPetRefresh.M2C_CH_PET_REFRESH_HIT_GOLD_EGG> action = goldEggGetOkHandler;
			Action<PackPetRefresh.M2C_CH_PET_REFRESH_HIT_GOLD_EGG> action2;
			do
			{
				action2 = action;
				Action<PackPetRefresh.M2C_CH_PET_REFRESH_HIT_GOLD_EGG> value2 = (Action<PackPetRefresh.M2C_CH_PET_REFRESH_HIT_GOLD_EGG>)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange(ref goldEggGetOkHandler, value2, action2);
			}
			while (!ReferenceEquals(action, action2));
		}
	}

	public void SendGetGoldpetInfo()
	{
		PackPetRefresh.C2B_CH_PET_REFRESH_GET_GOLD_INFO protoObj = new PackPetRefresh.C2B_CH_PET_REFRESH_GET_GOLD_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CH_PET_REFRESH_GET_GOLD_INFO, protoObj);
	}

	/// <summary>
	/// Stores the gold pet id, gold egg log and gold_egg_baodi_score, then restarts the gold
	/// countdown from next_free_hit_date. A free hit 90 seconds away sets 90; one already past
	/// gives a negative value, which is clamped to 0 and stops the countdown.
	/// </summary>
	private void RecvGetGoldpetInfo(object obj)
	{
		PackPetRefresh.M2C_CH_PET_REFRESH_GET_GOLD_INFO m2C_CH_PET_REFRESH_GET_GOLD_INFO = obj as PackPetRefresh.M2C_CH_PET_REFRESH_GET_GOLD_INFO;
		this.gold_get_petid = m2C_CH_PET_REFRESH_GET_GOLD_INFO.gold_pet_id;
		this.GoldEggInfo = m2C_CH_PET_REFRESH_GET_GOLD_INFO.gold_egg_log;
		this.rank_score = m2C_CH_PET_REFRESH_GET_GOLD_INFO.gold_egg_baodi_score;
		this.updateGoldEggCD = this.GoldEggInfo.next_free_hit_date.Value - TimeUtils.GetServerTimeSec();
		this.updateGoldEggCD = ((this.updateGoldEggCD > 0) ? this.updateGoldEggCD : 0);
		PluginMM.ope_act_comm.AddDelOpeActCommRedFlag(0);
		bool flag = this.goldEggUpdateHandler != null;
		if (flag)
		{
			this.goldEggUpdateHandler();
		}
	}

	/// <summary>
	/// Builds the gold egg hit request with the same byte narrowing as _EnterZaDan, but without the
	/// preview check.
	/// </summary>
	public void SendGetGoldpetReq(int egg_type, int multi)
	{
		PackPetRefresh.C2B_CH_PET_REFRESH_HIT_GOLD_EGG c2B_CH_PET_REFRESH_HIT_GOLD_EGG = new PackPetRefresh.C2B_CH_PET_REFRESH_HIT_GOLD_EGG();
		c2B_CH_PET_REFRESH_HIT_GOLD_EGG.egg_type = (byte)egg_type;
		c2B_CH_PET_REFRESH_HIT_GOLD_EGG.multi = (byte)multi;
		c2B_CH_PET_REFRESH_HIT_GOLD_EGG.auto_xianji_types = PluginMM.pet.model.AutoFreeConf;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CH_PET_REFRESH_HIT_GOLD_EGG, c2B_CH_PET_REFRESH_HIT_GOLD_EGG);
	}

	/// <summary>
	/// Unlike RecvGetGoldpetInfo, it updates only the log and countdown, leaves gold_get_petid and
	/// rank_score as they were, and hands the reply to OnGoldEggGetOK.
	/// </summary>
	private void RecvGetGoldpetReq(object obj)
	{
		PackPetRefresh.M2C_CH_PET_REFRESH_HIT_GOLD_EGG m2C_CH_PET_REFRESH_HIT_GOLD_EGG = obj as PackPetRefresh.M2C_CH_PET_REFRESH_HIT_GOLD_EGG;
		this.GoldEggInfo = m2C_CH_PET_REFRESH_HIT_GOLD_EGG.gold_egg_log;
		this.updateGoldEggCD = this.GoldEggInfo.next_free_hit_date.Value - TimeUtils.GetServerTimeSec();
		this.updateGoldEggCD = ((this.updateGoldEggCD > 0) ? this.updateGoldEggCD : 0);
		PluginMM.ope_act_comm.AddDelOpeActCommRedFlag(0);
		bool flag = this.goldEggGetOkHandler != null;
		if (flag)
		{
			this.goldEggGetOkHandler(m2C_CH_PET_REFRESH_HIT_GOLD_EGG);
		}
	}

	public void SendGettoplistinfo()
	{
		PackOpeActivity.C2B_OPE_ACTIVITY_GOLD_EGG_TOPLIST_GET c2B_OPE_ACTIVITY_GOLD_EGG_TOPLIST_GET = new PackOpeActivity.C2B_OPE_ACTIVITY_GOLD_EGG_TOPLIST_GET();
		c2B_OPE_ACTIVITY_GOLD_EGG_TOPLIST_GET.last_updated = this.goldpet_toplist_lastupdate;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OPE_ACTIVITY_GOLD_EGG_TOPLIST_GET, c2B_OPE_ACTIVITY_GOLD_EGG_TOPLIST_GET);
	}

	/// <summary>
	/// Stores the list and timestamp and raises OnGoldEggUpdate. It then copies the list into the
	/// shared toplist model under sort id 32, using the rank last set by RecvGetmyTotalscore.
	/// </summary>
	public void RecvGettoplistinfo(object obj)
	{
		PackOpeActivity.B2C_OPE_ACTIVITY_GOLD_EGG_TOPLIST_GET b2C_OPE_ACTIVITY_GOLD_EGG_TOPLIST_GET = obj as PackOpeActivity.B2C_OPE_ACTIVITY_GOLD_EGG_TOPLIST_GET;
		this.goldpet_toplist_lastupdate = b2C_OPE_ACTIVITY_GOLD_EGG_TOPLIST_GET.last_updated;
		this.goldegg_toplist_arr = b2C_OPE_ACTIVITY_GOLD_EGG_TOPLIST_GET.voucher_toplist;
		bool flag = this.goldEggUpdateHandler != null;
		if (flag)
		{
			this.goldEggUpdateHandler();
		}
		GetPetModel.NewCommonToplist(b2C_OPE_ACTIVITY_GOLD_EGG_TOPLIST_GET.voucher_toplist, 32, this.goldegg_myrank);
	}

	/// <summary>
	/// Converts gold egg members into a generic toplist reply and passes it to SetToplistData. A
	/// null list gives an empty toplist with counts of 0. Otherwise each member becomes one entry
	/// in the same order, and num and total_num both equal the entry count.
	/// </summary>
	public static void NewCommonToplist(List<PackOpeActivity.EggGoldTopMember> toplistarr, int sortid, int myrank)
	{
		PackToplist.B2C_TOPLIST_GET b2C_TOPLIST_GET = new PackToplist.B2C_TOPLIST_GET();
		b2C_TOPLIST_GET.my_rank = myrank;
		b2C_TOPLIST_GET.next_up_time = 0;
		b2C_TOPLIST_GET.sort_id = sortid;
		List<PackToplist.ToplistMember> list = new List<PackToplist.ToplistMember>();
		b2C_TOPLIST_GET.toplist = list;
		b2C_TOPLIST_GET.start_rank = 0;
		b2C_TOPLIST_GET.num = 0;
		bool flag = toplistarr != null;
		if (flag)
		{
			// The main role's area_id is combined with each member id to build gcid; an id of 0 or
			// less gets gcid 0.
			RoleAppearData roleAppearData = PluginMM.mainRole.GetMainRoleData().appear as RoleAppearData;
			for (int i = 0; i < toplistarr.Count; i++)
			{
				PackOpeActivity.EggGoldTopMember eggGoldTopMember = toplistarr[i];
				PackToplist.ToplistMember item = new PackToplist.ToplistMember
				{
					ch_nick = eggGoldTopMember.nick,
					gcid = ((eggGoldTopMember.id > 0) ? ObjUtils.GetGcid(roleAppearData.area_id, eggGoldTopMember.id) : 0UL),
					gang_title = eggGoldTopMember.gang_title,
					gang_type = new int?(eggGoldTopMember.gang_type),
					level = new short?((short)eggGoldTopMember.level),
					prof = (byte)eggGoldTopMember.prof,
					rank = eggGoldTopMember.rank
				};
			    // A member with no oldrank gets 999.
			    item.oldrank = eggGoldTopMember.oldrank ?? 999;
				item.gang_badge_id = eggGoldTopMember.gang_badge_id;
				item.score = new int?(eggGoldTopMember.score);
				list.Add(item);
			}
		}
		b2C_TOPLIST_GET.total_num = list.Count;
		b2C_TOPLIST_GET.num = list.Count;
		PluginMM.toplist.model.SetToplistData(b2C_TOPLIST_GET);
	}

	/// <summary>
	/// Stores my score and rank, then rebuilds the shared toplist from the cached
	/// goldegg_toplist_arr so my_rank is current, and raises OnGoldEggMyrankUpdate. If no toplist
	/// reply has arrived yet, the cached list is null and an empty toplist is set.
	/// </summary>
	public void RecvGetmyTotalscore(object obj)
	{
		PackOpeActivity.B2C_OPE_ACTIVITY_GOLD_EGG_TOP_MY_TOTAL_SCORE b2C_OPE_ACTIVITY_GOLD_EGG_TOP_MY_TOTAL_SCORE = obj as PackOpeActivity.B2C_OPE_ACTIVITY_GOLD_EGG_TOP_MY_TOTAL_SCORE;
		this.goldegg_myscore = b2C_OPE_ACTIVITY_GOLD_EGG_TOP_MY_TOTAL_SCORE.goldegg_top_my_total;
		this.goldegg_myrank = b2C_OPE_ACTIVITY_GOLD_EGG_TOP_MY_TOTAL_SCORE.rank;
		GetPetModel.NewCommonToplist(this.goldegg_toplist_arr, 32, this.goldegg_myrank);
		bool flag2 = this.goldEggMyrankUpdateHandler == null;
		if (!flag2)
		{
			this.goldEggMyrankUpdateHandler();
		}
	}
}
