/*
 * Keeps the client-side state of a charm contest and exchanges its messages with the server.
 * OnAppInit attaches one handler per server opcode. The public Send methods build a request packet
 * and send it through PluginApp.network, and each private Recv handler casts the decoded packet,
 * updates cached fields such as global_info, my_info and the record totals, then raises the
 * matching event. The player's own role info is cached in my_info and each reply that changes it
 * ends in FireSelfInfoChange, while info about other roles is only passed on through
 * OnGetOtherInfoEvent. OnAppInit must run before replies can be handled, and OnRestart clears the
 * cache.
 */
using System;
using System.Collections.Generic;
using System.Threading;

internal class GlobalCharmModel : Model
{
	public GlobalCharmControl control;

	private Action onGetGlobalInfo;

	/// <summary>
	/// Each event accessor here uses the same lock-free loop. It reads the current delegate, builds
	/// the combined or reduced one, and stores it only if the field still holds the value it read.
	/// Otherwise it retries with the newer value, so two threads subscribing at once cannot
	/// overwrite each other's handler.
	/// </summary>
	public event Action OnGetGlobalInfoEvent
	{
		add
		{
			Action action = this.onGetGlobalInfo;
			Action action2;
			do
			{
				action2 = action;
				Action value2 = (Action)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange<Action>(ref this.onGetGlobalInfo, value2, action2);
			}
			while (action != action2);
		}
		remove
		{
			Action action = this.onGetGlobalInfo;
			Action action2;
			do
			{
				action2 = action;
				Action value2 = (Action)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange<Action>(ref this.onGetGlobalInfo, value2, action2);
			}
			while (action != action2);
		}
	}

	/// <summary>
	/// Latest contest-wide info. It is null until the first B2C_CHARM_GLOBAL_INFO_PK arrives and
	/// again after OnRestart, and GetGlobalStatus guards against that.
	/// </summary>
	public PackPkCharm.B2C_CHARM_GLOBAL_INFO_PK global_info;

	private Action<CharmRankInfo> onGetCharmRank;

	public event Action<CharmRankInfo> OnGetCharmRankEvent
	{
		add
		{
			Action<CharmRankInfo> action = this.onGetCharmRank;
			Action<CharmRankInfo> action2;
			do
			{
				action2 = action;
				Action<CharmRankInfo> value2 = (Action<CharmRankInfo>)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange<Action<CharmRankInfo>>(ref this.onGetCharmRank, value2, action2);
			}
			while (action != action2);
		}
		remove
		{
			Action<CharmRankInfo> action = this.onGetCharmRank;
			Action<CharmRankInfo> action2;
			do
			{
				action2 = action;
				Action<CharmRankInfo> value2 = (Action<CharmRankInfo>)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange<Action<CharmRankInfo>>(ref this.onGetCharmRank, value2, action2);
			}
			while (action != action2);
		}
	}

	private Action<PackPkCharm.PKB2C_GIVE_CHARM_PK> onGiveFlowers;

	public event Action<PackPkCharm.PKB2C_GIVE_CHARM_PK> OnGiveFlowersEvent
	{
		add
		{
			Action<PackPkCharm.PKB2C_GIVE_CHARM_PK> action = this.onGiveFlowers;
			Action<PackPkCharm.PKB2C_GIVE_CHARM_PK> action2;
			do
			{
				action2 = action;
				Action<PackPkCharm.PKB2C_GIVE_CHARM_PK> value2 = (Action<PackPkCharm.PKB2C_GIVE_CHARM_PK>)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange<Action<PackPkCharm.PKB2C_GIVE_CHARM_PK>>(ref this.onGiveFlowers, value2, action2);
			}
			while (action != action2);
		}
		remove
		{
			Action<PackPkCharm.PKB2C_GIVE_CHARM_PK> action = this.onGiveFlowers;
			Action<PackPkCharm.PKB2C_GIVE_CHARM_PK> action2;
			do
			{
				action2 = action;
				Action<PackPkCharm.PKB2C_GIVE_CHARM_PK> value2 = (Action<PackPkCharm.PKB2C_GIVE_CHARM_PK>)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange<Action<PackPkCharm.PKB2C_GIVE_CHARM_PK>>(ref this.onGiveFlowers, value2, action2);
			}
			while (action != action2);
		}
	}

	private Action<PackPkCharm.PKB2C_CHARM_GET_ROLE_DETAIL> onGetRoleDetail;

	public event Action<PackPkCharm.PKB2C_CHARM_GET_ROLE_DETAIL> OnGetRoleDetailEvent
	{
		add
		{
			Action<PackPkCharm.PKB2C_CHARM_GET_ROLE_DETAIL> action = this.onGetRoleDetail;
			Action<PackPkCharm.PKB2C_CHARM_GET_ROLE_DETAIL> action2;
			do
			{
				action2 = action;
				Action<PackPkCharm.PKB2C_CHARM_GET_ROLE_DETAIL> value2 = (Action<PackPkCharm.PKB2C_CHARM_GET_ROLE_DETAIL>)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange<Action<PackPkCharm.PKB2C_CHARM_GET_ROLE_DETAIL>>(ref this.onGetRoleDetail, value2, action2);
			}
			while (action != action2);
		}
		remove
		{
			Action<PackPkCharm.PKB2C_CHARM_GET_ROLE_DETAIL> action = this.onGetRoleDetail;
			Action<PackPkCharm.PKB2C_CHARM_GET_ROLE_DETAIL> action2;
			do
			{
				action2 = action;
				Action<PackPkCharm.PKB2C_CHARM_GET_ROLE_DETAIL> value2 = (Action<PackPkCharm.PKB2C_CHARM_GET_ROLE_DETAIL>)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange<Action<PackPkCharm.PKB2C_CHARM_GET_ROLE_DETAIL>>(ref this.onGetRoleDetail, value2, action2);
			}
			while (action != action2);
		}
	}

	private Action onGetSelfInfo;

	public event Action OnGetSelfInfoEvent
	{
		add
		{
			Action action = this.onGetSelfInfo;
			Action action2;
			do
			{
				action2 = action;
				Action value2 = (Action)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange<Action>(ref this.onGetSelfInfo, value2, action2);
			}
			while (action != action2);
		}
		remove
		{
			Action action = this.onGetSelfInfo;
			Action action2;
			do
			{
				action2 = action;
				Action value2 = (Action)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange<Action>(ref this.onGetSelfInfo, value2, action2);
			}
			while (action != action2);
		}
	}

	private Action<CharmRecordInfo> onGetMyNews;

	public event Action<CharmRecordInfo> OnGetMyNewsEvent
	{
		add
		{
			Action<CharmRecordInfo> action = this.onGetMyNews;
			Action<CharmRecordInfo> action2;
			do
			{
				action2 = action;
				Action<CharmRecordInfo> value2 = (Action<CharmRecordInfo>)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange<Action<CharmRecordInfo>>(ref this.onGetMyNews, value2, action2);
			}
			while (action != action2);
		}
		remove
		{
			Action<CharmRecordInfo> action = this.onGetMyNews;
			Action<CharmRecordInfo> action2;
			do
			{
				action2 = action;
				Action<CharmRecordInfo> value2 = (Action<CharmRecordInfo>)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange<Action<CharmRecordInfo>>(ref this.onGetMyNews, value2, action2);
			}
			while (action != action2);
		}
	}

	private Action<CharmRecordInfo> onGetMySends;

	public event Action<CharmRecordInfo> OnGetMySendsEvent
	{
		add
		{
			Action<CharmRecordInfo> action = this.onGetMySends;
			Action<CharmRecordInfo> action2;
			do
			{
				action2 = action;
				Action<CharmRecordInfo> value2 = (Action<CharmRecordInfo>)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange<Action<CharmRecordInfo>>(ref this.onGetMySends, value2, action2);
			}
			while (action != action2);
		}
		remove
		{
			Action<CharmRecordInfo> action = this.onGetMySends;
			Action<CharmRecordInfo> action2;
			do
			{
				action2 = action;
				Action<CharmRecordInfo> value2 = (Action<CharmRecordInfo>)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange<Action<CharmRecordInfo>>(ref this.onGetMySends, value2, action2);
			}
			while (action != action2);
		}
	}

	/// <summary>
	/// Cached charm info for the local player only, set by RecvGetRoleInfo when the reply's gcid is
	/// the player's own. The join, voice, give and receive handlers edit it in place and skip their
	/// update while it is null, so those updates are lost if they arrive before the first own-role
	/// reply.
	/// </summary>
	public PackPkCharm.PKB2C_CHARM_ROLE_INFO my_info;

	/// <summary>
	/// Total count from the last sends-records reply. RecvGiveFlowers sets it back to 0.
	/// </summary>
	public int my_sends_num;

	/// <summary>
	/// Total count from the last news-records reply. RecvFlowers sets it back to 0 when my_info is
	/// loaded.
	/// </summary>
	public int my_news_num;

	private Action onRecvFlowers;

	public event Action OnRecvFlowersEvent
	{
		add
		{
			Action action = this.onRecvFlowers;
			Action action2;
			do
			{
				action2 = action;
				Action value2 = (Action)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange<Action>(ref this.onRecvFlowers, value2, action2);
			}
			while (action != action2);
		}
		remove
		{
			Action action = this.onRecvFlowers;
			Action action2;
			do
			{
				action2 = action;
				Action value2 = (Action)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange<Action>(ref this.onRecvFlowers, value2, action2);
			}
			while (action != action2);
		}
	}

	private Action<PackPkCharm.PKB2C_CHARM_ROLE_INFO> onGetOtherInfo;

	public event Action<PackPkCharm.PKB2C_CHARM_ROLE_INFO> OnGetOtherInfoEvent
	{
		add
		{
			Action<PackPkCharm.PKB2C_CHARM_ROLE_INFO> action = this.onGetOtherInfo;
			Action<PackPkCharm.PKB2C_CHARM_ROLE_INFO> action2;
			do
			{
				action2 = action;
				Action<PackPkCharm.PKB2C_CHARM_ROLE_INFO> value2 = (Action<PackPkCharm.PKB2C_CHARM_ROLE_INFO>)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange<Action<PackPkCharm.PKB2C_CHARM_ROLE_INFO>>(ref this.onGetOtherInfo, value2, action2);
			}
			while (action != action2);
		}
		remove
		{
			Action<PackPkCharm.PKB2C_CHARM_ROLE_INFO> action = this.onGetOtherInfo;
			Action<PackPkCharm.PKB2C_CHARM_ROLE_INFO> action2;
			do
			{
				action2 = action;
				Action<PackPkCharm.PKB2C_CHARM_ROLE_INFO> value2 = (Action<PackPkCharm.PKB2C_CHARM_ROLE_INFO>)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange<Action<PackPkCharm.PKB2C_CHARM_ROLE_INFO>>(ref this.onGetOtherInfo, value2, action2);
			}
			while (action != action2);
		}
	}

	public override void OnAppInit()
	{
		// Each registration pairs a server opcode with its handler and the packet type to decode.
		// The handler casts obj to that same type, so the two must stay in step or the cast
		// throws.
		OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_GIVE_CHARM_PK, new OpcodeMap.NetPackProbufCallback(this.RecvGiveFlowers), typeof(PackPkCharm.PKB2C_GIVE_CHARM_PK));
		OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_JOIN_CHARM_ACTIVITY, new OpcodeMap.NetPackProbufCallback(this.RecvJoin), typeof(PackPkCharm.PKB2C_JOIN_CHARM_ACTIVITY));
		OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_GET_CHARM_RANK, new OpcodeMap.NetPackProbufCallback(this.RecvGetCharmRank), typeof(PackPkCharm.PKB2C_GET_CHARM_RANK));
		OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_CHARM_GET_ROLE_DETAIL, new OpcodeMap.NetPackProbufCallback(this.RecvGetRoleDetail), typeof(PackPkCharm.PKB2C_CHARM_GET_ROLE_DETAIL));
		// The plain global-info packet is accepted and then discarded. Only the PK variant on the
		// next line updates global_info.
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHARM_GLOBAL_INFO, new OpcodeMap.NetPackProbufCallback(this.EmptyAction), typeof(PackCharm.B2C_CHARM_GLOBAL_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHARM_GLOBAL_INFO_PK, new OpcodeMap.NetPackProbufCallback(this.RecvGetGlobalInfo), typeof(PackPkCharm.B2C_CHARM_GLOBAL_INFO_PK));
		OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_CHARM_ROLE_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvGetRoleInfo), typeof(PackPkCharm.PKB2C_CHARM_ROLE_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_CHARM_FLOWER_RECORDS, new OpcodeMap.NetPackProbufCallback(this.RecvGetFlowerRecords), typeof(PackPkCharm.PKB2C_CHARM_FLOWER_RECORDS));
		OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_CHARM_RECV_FLOWERS_PK, new OpcodeMap.NetPackProbufCallback(this.RecvFlowers), typeof(PackPkCharm.PKB2C_CHARM_RECV_FLOWERS_PK));
		OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_CHARM_VOICE_CHANGE, new OpcodeMap.NetPackProbufCallback(this.RecvChangeVoice), typeof(PackPkCharm.PKB2C_CHARM_VOICE_CHANGE));
	}

	/// <summary>
	/// Sink for packets that must be registered but carry nothing this model uses.
	/// </summary>
	private void EmptyAction(object obj)
	{
	}

	/// <summary>
	/// Drops all cached state without raising any event. Subscribers stay attached, so views keep
	/// their handlers across a restart.
	/// </summary>
	public override void OnRestart()
	{
		this.global_info = null;
		this.my_sends_num = 0;
		this.my_news_num = 0;
		this.my_info = null;
	}

	/// <summary>
	/// Returns 0 when no global info has arrived yet, otherwise the server's status as an int.
	/// </summary>
	public int GetGlobalStatus()
	{
		if (this.global_info == null)
		{
			return 0;
		}
		return (int)this.global_info.status;
	}

	public bool HasJoin()
	{
		// 2 is the value RecvJoin writes after a join reply with status 0, so this is true from
		// that point until my_info is replaced or cleared.
		return this.my_info != null && this.my_info.join_status == 2;
	}

	private void RecvGetGlobalInfo(object obj)
	{
		PackPkCharm.B2C_CHARM_GLOBAL_INFO_PK b2C_CHARM_GLOBAL_INFO_PK = (PackPkCharm.B2C_CHARM_GLOBAL_INFO_PK)obj;
		// An empty nickname becomes null, so listeners need only a null check to tell that no
		// first nick is set.
		bool flag = string.IsNullOrEmpty(b2C_CHARM_GLOBAL_INFO_PK.first_nick);
		if (flag)
		{
			b2C_CHARM_GLOBAL_INFO_PK.first_nick = null;
		}
		this.global_info = b2C_CHARM_GLOBAL_INFO_PK;
		// The event is raised only when someone is subscribed, and only after global_info is
		// stored, so handlers can read the new value from the model.
		bool flag2 = this.onGetGlobalInfo == null;
		if (!flag2)
		{
			this.onGetGlobalInfo();
		}
	}

	public void SendGetRoleInfo(ulong gcid = 0UL)
	{
		// A gcid of 0 means the local player. For example, SendGetRoleInfo() asks for the player's
		// own info, and RecvGetRoleInfo then caches the reply in my_info.
		bool flag = gcid == 0UL;
		if (flag)
		{
			gcid = PluginMM.role.model.role.gcid;
		}
		PackPkCharm.C2PKB_CHARM_ROLE_INFO c2PKB_CHARM_ROLE_INFO = new PackPkCharm.C2PKB_CHARM_ROLE_INFO();
		c2PKB_CHARM_ROLE_INFO.gcid = gcid;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_CHARM_ROLE_INFO, c2PKB_CHARM_ROLE_INFO);
	}

	private void RecvGetRoleInfo(object obj)
	{
		PackPkCharm.PKB2C_CHARM_ROLE_INFO pkb2C_CHARM_ROLE_INFO = (PackPkCharm.PKB2C_CHARM_ROLE_INFO)obj;
		// The reply is routed by comparing its gcid with the current role's gcid. A match is
		// cached and announced as self info, and any other role is handed straight to
		// OnGetOtherInfoEvent without being stored.
		bool flag = pkb2C_CHARM_ROLE_INFO.gcid == PluginMM.role.model.role.gcid;
		if (flag)
		{
			this.my_info = pkb2C_CHARM_ROLE_INFO;
			this.FireSelfInfoChange();
		}
		else
		{
			bool flag2 = this.onGetOtherInfo == null;
			if (!flag2)
			{
				this.onGetOtherInfo(pkb2C_CHARM_ROLE_INFO);
			}
		}
	}

	/// <summary>
	/// Single point that raises OnGetSelfInfoEvent. The event carries no data, so listeners read
	/// the updated my_info from this model.
	/// </summary>
	private void FireSelfInfoChange()
	{
		bool flag = this.onGetSelfInfo == null;
		if (!flag)
		{
			this.onGetSelfInfo();
		}
	}

	public void SendJoin(string voice_id)
	{
		PackPkCharm.C2B_JOIN_CHARM_ACTIVITY_PK c2B_JOIN_CHARM_ACTIVITY_PK = new PackPkCharm.C2B_JOIN_CHARM_ACTIVITY_PK();
		c2B_JOIN_CHARM_ACTIVITY_PK.voicekey = voice_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_JOIN_CHARM_ACTIVITY_PK, c2B_JOIN_CHARM_ACTIVITY_PK);
	}

	private void RecvJoin(object obj)
	{
		PackPkCharm.PKB2C_JOIN_CHARM_ACTIVITY pkb2C_JOIN_CHARM_ACTIVITY = (PackPkCharm.PKB2C_JOIN_CHARM_ACTIVITY)obj;
		// The cache is updated only on status 0 with my_info loaded. Any other status, or a reply
		// before own info exists, is ignored without notifying anyone.
		bool flag = pkb2C_JOIN_CHARM_ACTIVITY.status == 0 && this.my_info != null;
		if (flag)
		{
			// A successful join marks the player as joined, stores the voice key and change time
			// from the reply, and restarts the charm value at 0.
			this.my_info.join_status = 2;
			this.my_info.voicekey = pkb2C_JOIN_CHARM_ACTIVITY.voicekey;
			this.my_info.voicechangetime = pkb2C_JOIN_CHARM_ACTIVITY.voicechangetime;
			this.my_info.charm_value = 0;
			this.FireSelfInfoChange();
		}
	}

	public void SendChangeVoice(string voice_id)
	{
		PackPkCharm.C2B_CHARM_VOICE_CHANGE_PK c2B_CHARM_VOICE_CHANGE_PK = new PackPkCharm.C2B_CHARM_VOICE_CHANGE_PK();
		c2B_CHARM_VOICE_CHANGE_PK.voicekey = voice_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHARM_VOICE_CHANGE_PK, c2B_CHARM_VOICE_CHANGE_PK);
	}

	private void RecvChangeVoice(object obj)
	{
		PackPkCharm.PKB2C_CHARM_VOICE_CHANGE pkb2C_CHARM_VOICE_CHANGE = (PackPkCharm.PKB2C_CHARM_VOICE_CHANGE)obj;
		// Voice changes are applied only when my_info exists. Otherwise the reply is dropped and
		// no event fires.
		bool flag = this.my_info == null;
		if (!flag)
		{
			this.my_info.voicekey = pkb2C_CHARM_VOICE_CHANGE.voicekey;
			this.my_info.voicechangetime = pkb2C_CHARM_VOICE_CHANGE.voicechangetime;
			this.FireSelfInfoChange();
		}
	}

	public void SendGetCharmRank(int from, int num)
	{
		// from and num are forwarded unchanged. The reply echoes from, which RecvGetCharmRank
		// copies so listeners know which page arrived.
		PackPkCharm.C2PKB_GET_CHARM_RANK c2PKB_GET_CHARM_RANK = new PackPkCharm.C2PKB_GET_CHARM_RANK();
		c2PKB_GET_CHARM_RANK.from = from;
		c2PKB_GET_CHARM_RANK.num = num;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_GET_CHARM_RANK, c2PKB_GET_CHARM_RANK);
	}

	private void RecvGetCharmRank(object obj)
	{
		PackPkCharm.PKB2C_GET_CHARM_RANK pkb2C_GET_CHARM_RANK = (PackPkCharm.PKB2C_GET_CHARM_RANK)obj;
		CharmRankInfo charmRankInfo = new CharmRankInfo();
		charmRankInfo.from = pkb2C_GET_CHARM_RANK.from;
		// Each server rank entry is wrapped in a CharmRankItem in list order. An empty ranks list
		// gives an empty rank_list, and listeners are still notified.
		charmRankInfo.rank_list = pkb2C_GET_CHARM_RANK.ranks.ConvertAll<CharmRankItem>((PackPkCharm.CharmRank x) => new CharmRankItem(x));
		bool flag = this.onGetCharmRank == null;
		if (!flag)
		{
			this.onGetCharmRank(charmRankInfo);
		}
	}

	public void SendGetRoleDetail(string unikey)
	{
		PackPkCharm.C2PKB_CHARM_GET_ROLE_DETAIL c2PKB_CHARM_GET_ROLE_DETAIL = new PackPkCharm.C2PKB_CHARM_GET_ROLE_DETAIL();
		c2PKB_CHARM_GET_ROLE_DETAIL.unique_key = unikey;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_CHARM_GET_ROLE_DETAIL, c2PKB_CHARM_GET_ROLE_DETAIL);
	}

	private void RecvGetRoleDetail(object obj)
	{
		PackPkCharm.PKB2C_CHARM_GET_ROLE_DETAIL pkb2C_CHARM_GET_ROLE_DETAIL = (PackPkCharm.PKB2C_CHARM_GET_ROLE_DETAIL)obj;
		bool flag = this.onGetRoleDetail == null;
		if (!flag)
		{
			this.onGetRoleDetail(pkb2C_CHARM_GET_ROLE_DETAIL);
		}
	}

	public void SendGetMySends(int from, int num)
	{
		// Type 1 selects records of flowers the player sent.
		this.SendGetFlowerRecords(1, from, num);
	}

	public void SendGetMyNews(int from, int num)
	{
		// Type 2 selects records of flowers the player received. RecvGetFlowerRecords treats every
		// type except 1 as this kind.
		this.SendGetFlowerRecords(2, from, num);
	}

	private void SendGetFlowerRecords(int type, int from, int num)
	{
		PackPkCharm.C2PKB_CHARM_FLOWER_RECORDS c2PKB_CHARM_FLOWER_RECORDS = new PackPkCharm.C2PKB_CHARM_FLOWER_RECORDS();
		// Narrowed to byte for the packet field. Both callers pass 1 or 2.
		c2PKB_CHARM_FLOWER_RECORDS.type = (byte)type;
		c2PKB_CHARM_FLOWER_RECORDS.from = from;
		c2PKB_CHARM_FLOWER_RECORDS.num = num;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_CHARM_FLOWER_RECORDS, c2PKB_CHARM_FLOWER_RECORDS);
	}

	private void RecvGetFlowerRecords(object obj)
	{
		PackPkCharm.PKB2C_CHARM_FLOWER_RECORDS pkb2C_CHARM_FLOWER_RECORDS = (PackPkCharm.PKB2C_CHARM_FLOWER_RECORDS)obj;
		CharmRecordInfo charmRecordInfo = new CharmRecordInfo();
		charmRecordInfo.from = pkb2C_CHARM_FLOWER_RECORDS.from;
		// The counter starts at the page offset and grows by one per record. With from = 20 and
		// three records, the items get indexes 20, 21 and 22, their positions in the full list.
		int index = pkb2C_CHARM_FLOWER_RECORDS.from;
		charmRecordInfo.item_list = pkb2C_CHARM_FLOWER_RECORDS.records.ConvertAll<CharmRecordItem>((PackPkCharm.CharmRecord x) => new CharmRecordItem(index++, x));
		// The reply's own type decides which total and which event are used, not the request that
		// caused it.
		bool flag = pkb2C_CHARM_FLOWER_RECORDS.type == 1;
		if (flag)
		{
			// total is the full record count on the server, not the number in this page.
			this.my_sends_num = pkb2C_CHARM_FLOWER_RECORDS.total;
			bool flag2 = this.onGetMySends != null;
			if (flag2)
			{
				this.onGetMySends(charmRecordInfo);
			}
		}
		else
		{
			this.my_news_num = pkb2C_CHARM_FLOWER_RECORDS.total;
			bool flag3 = this.onGetMyNews != null;
			if (flag3)
			{
				this.onGetMyNews(charmRecordInfo);
			}
		}
	}

	public void SendGiveFlowers(string unikey, int equip_id, int equip_num, int use_gold)
	{
		// unikey names the target role. The item id, item count and gold amount are sent as given,
		// with no checks here.
		PackPkCharm.C2B_GIVE_CHARM_PK c2B_GIVE_CHARM_PK = new PackPkCharm.C2B_GIVE_CHARM_PK();
		c2B_GIVE_CHARM_PK.unique_key = unikey;
		c2B_GIVE_CHARM_PK.itemid = equip_id;
		c2B_GIVE_CHARM_PK.itemnum = equip_num;
		c2B_GIVE_CHARM_PK.goldnum = use_gold;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GIVE_CHARM_PK, c2B_GIVE_CHARM_PK);
	}

	private void RecvGiveFlowers(object obj)
	{
		PackPkCharm.PKB2C_GIVE_CHARM_PK pkb2C_GIVE_CHARM_PK = (PackPkCharm.PKB2C_GIVE_CHARM_PK)obj;
		// The sends total is cleared before listeners run, so they see 0 and would need to fetch
		// the records again for a fresh count.
		this.my_sends_num = 0;
		bool flag3 = this.onGiveFlowers != null;
		if (flag3)
		{
			this.onGiveFlowers(pkb2C_GIVE_CHARM_PK);
		}
		// givenum is updated only after OnGiveFlowersEvent has fired. Those listeners still see
		// the old value in my_info, and the self-info event that follows carries the new one.
		bool flag = this.my_info == null;
		if (!flag)
		{
			this.my_info.givenum = pkb2C_GIVE_CHARM_PK.newgivenum;
			this.FireSelfInfoChange();
		}
	}

	private void RecvFlowers(object obj)
	{
		PackPkCharm.PKB2C_CHARM_RECV_FLOWERS_PK pkb2C_CHARM_RECV_FLOWERS_PK = (PackPkCharm.PKB2C_CHARM_RECV_FLOWERS_PK)obj;
		// OnRecvFlowersEvent fires before my_info is changed, so its listeners still see the
		// previous charm value.
		bool flag2 = this.onRecvFlowers != null;
		if (flag2)
		{
			this.onRecvFlowers();
		}
		// The new charm value and the cleared news total apply only when own info is loaded.
		// Without it, only the event above is raised.
		bool flag3 = this.my_info != null;
		if (flag3)
		{
			this.my_info.charm_value = pkb2C_CHARM_RECV_FLOWERS_PK.charm_value;
			this.my_news_num = 0;
			this.FireSelfInfoChange();
		}
	}
}
