/*
 * Keeps the client's copy of the player's bless records and exchanges the related requests and
 * replies with the server. OnAppInit registers the reply handlers. Each bless reply replaces
 * blessList as a whole and raises OnBlessUpdate so listeners can refresh. isBlessActive reads that
 * list against server time. The join-info reply is passed on to the ranking fields of other models
 * and is not stored here.
 */
using System;
using System.Collections.Generic;

internal class WanfaMainModel : Model
{
	public WanfaMainControl control;
	public List<PackActive.bless> blessList;
	private string _default_sel_logic_name;
	public string DefaultSelLogicName
	{
		get
		{
			return _default_sel_logic_name;
		}
		set
		{
			_default_sel_logic_name = value;
		}
	}

	public event Action OnBlessUpdate;

	public override void OnAppInit()
	{
		// Register these once at app init, before any Send call, or replies arrive with no
		// handler.
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_ACTIVE_BLESS_GET, RecvGetBless, typeof(PackActive.M2C_ACTIVE_BLESS_GET));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_ACTIVE_BLESS_BLESS, RecvActiveBless, typeof(PackActive.M2C_ACTIVE_BLESS_BLESS));
		OpcodeMap.AddCallback(typeof(PackActive.PKB2C_GET_PK_WANFA_CAN_JOIN_INFO), OnGetWanfaJoinInfo);
	}

	public void SendWanfaCanJoinInfo()
	{
		PackActive.C2PKB_GET_PK_WANFA_CAN_JOIN_INFO pact = new PackActive.C2PKB_GET_PK_WANFA_CAN_JOIN_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_GET_PK_WANFA_CAN_JOIN_INFO, pact);
	}

	public bool isBlessActive(int id, bool free)
	{
		bool isactive = false;
		// blessList stays null until the first reply, so every query returns false until then.
		if (blessList != null)
		{
			PackActive.bless bless = blessList.Find((PackActive.bless x) => x.id == id);
			if (bless != null)
			{
				int now = TimeUtils.GetServerTimeSec();
				// The expiry is inclusive: with expire 1000, now 1000 still counts as active and
				// 1001 does not.
				bool cantime = now <= bless.expire;
				if (cantime)
				{
					// A missing flag counts as inactive, and only the value 1 counts as active.
					if (free)
					{
						isactive = (bless.free != null && bless.free.Value == 1);
					}
					else
					{
						isactive = (bless.gold != null && bless.gold.Value == 1);
					}
				}
			}
		}
		return isactive;
	}
	public bool isActiveCanBless(int id)
	{
		// Checks only the static table, not the server list.
		bool can = DB.WanfaBlessingMap.HasKey(id);
		return can;
	}

	public void SendGetBless()
	{
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ACTIVE_BLESS_GET, new PackActive.C2M_ACTIVE_BLESS_GET());
	}
	void RecvGetBless(object obj)
	{
		PackActive.M2C_ACTIVE_BLESS_GET msg = (PackActive.M2C_ACTIVE_BLESS_GET)obj;
		// Overwrites the list rather than merging, so records missing from the reply are dropped.
		blessList = msg.blesses;
		if (OnBlessUpdate != null)
			OnBlessUpdate();
	}

	public void SendActiveBless(bool isfree, int id)
	{
		PackActive.C2M_ACTIVE_BLESS_BLESS send = new PackActive.C2M_ACTIVE_BLESS_BLESS();
		send.id = id;
		send.is_free = isfree;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ACTIVE_BLESS_BLESS, send);
	}
	void RecvActiveBless(object obj)
	{
		PackActive.M2C_ACTIVE_BLESS_BLESS bless = (PackActive.M2C_ACTIVE_BLESS_BLESS)obj;
		blessList = bless.data.blesses;
		BaseMM.notice.ShowTip(Lang.GetString(""), false, false);
		if (OnBlessUpdate != null)
			OnBlessUpdate();
	}

	void OnGetWanfaJoinInfo(object obj)
	{
		PackActive.PKB2C_GET_PK_WANFA_CAN_JOIN_INFO info = (PackActive.PKB2C_GET_PK_WANFA_CAN_JOIN_INFO)obj;
		PluginMM.mori.model.TiantiRank = info.global_arena_rank;
		PluginMM.heroway.model.SetGlobalRank(info.global_heroway_rank);
		PluginMM.heroway.model.has_last_data = info.global_heroway_is_last;
	}
}
