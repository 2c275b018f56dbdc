/*
 * Keeps the latest state of two server-driven features, a dianjiang player list and a shenbei war,
 * for client UI code to read. OnAppInit registers one handler per incoming message type with
 * OpcodeMap. Most handlers cast the payload, store it in one of the public fields and then raise a
 * matching parameterless event, so subscribers read the fields rather than receiving the data. The
 * Send methods build request messages and hand them to PluginApp.network. SendGetDianJiangInfo
 * sends back the serial number of the last stored player list, and the pre-end-rank reply fills
 * the same end-rank field that the final ranking uses.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PackDianjiang;
using PackLinwei;
using PackShenBeiWar;
using UnityEngine;

internal class ShengBeiModel : Model
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnAppInit()
	{
		// These registrations must be in place before any of these messages arrive, because a
		// message type with no callback here has no path into this model.
		OpcodeMap.AddCallback(typeof(PKB2C_DIANJIANG_GET_INFO), this.ON_PKB2C_DIANJIANG_GET_INFO);
		OpcodeMap.AddCallback(typeof(M2C_DIANJIANG_CHOOSE), this.ON_M2C_DIANJIANG_CHOOSE);
		OpcodeMap.AddCallback(typeof(M2C_DIANJIANG_DIANJIANG), this.ON_M2C_DIANJIANG_DIANJIANG);
		OpcodeMap.AddCallback(typeof(M2C_DIANJIANG_TIME_UPDATE), this.ON_M2C_DIANJIANG_TIME_UPDATE);
		OpcodeMap.AddCallback(typeof(B2C_SHENBEIWAR_TIME), this.ON_B2C_SHENBEIWAR_TIME);
		OpcodeMap.AddCallback(typeof(PKM2C_SHENBEIWAR_BASE_INFO), this.ON_PKM2C_SHENBEIWAR_BASE_INFO);
		OpcodeMap.AddCallback(typeof(PKM2C_SHENBEIWAR_TOP5_SCORE), this.ON_PKM2C_SHENBEIWAR_TOP5_SCORE);
		OpcodeMap.AddCallback(typeof(PKM2C_SHENBEIWAR_SELF_SCORE), this.ON_PKM2C_SHENBEIWAR_SELF_SCORE);
		OpcodeMap.AddCallback(typeof(PKM2C_SHENBEIWAR_END_RANKS), this.ON_PKM2C_SHENBEIWAR_END_RANKS);
		OpcodeMap.AddCallback(typeof(PKM2C_SHENBEIWAR_SHENBEI_GETSCORE), this.ON_PKM2C_SHENBEIWAR_SHENBEI_GETSCORE);
		OpcodeMap.AddCallback(typeof(B2C_SHENBEIWAR_PRE_END_RANK), this.ON_B2C_SHENBEIWAR_PRE_END_RANK);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Clear()
	{
		// Only the player list is dropped; war time, base info, scores and end ranks keep their
		// last values until new messages overwrite them. Dropping the list also makes the next
		// SendGetDianJiangInfo send serial number 0.
		this._playerlist = null;
	}

	/// <summary>
	/// Searches the last top-five snapshot in order and returns the first entry whose aoi_id
	/// matches. It returns null when no snapshot has arrived yet or when no entry matches.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ShenBeiWarRoleScore GetRankData(int aoi_id)
	{
		if (this._war_top5_score == null)
		{
			return null;
		}
		foreach (ShenBeiWarRoleScore shenBeiWarRoleScore in this._war_top5_score.top5score)
		{
			if (shenBeiWarRoleScore.aoi_id == aoi_id)
			{
				return shenBeiWarRoleScore;
			}
		}
		return null;
	}

	/// <summary>
	/// Each event fires synchronously after its handler has stored the new message, so a subscriber
	/// can read the corresponding field at once.
	/// </summary>
	public event Action EventDianJiangUpdate;

	public event Action EventWarBaseInfoUpdate;

	public event Action EventTop5ScoreUpdate;

	public event Action EventSelfScoreUpdate;

	public event Action EventWarEndRank;

	public event Action EventWarEndReceive;

	public event Action EventShengbeiTimeUpdate;

	/// <summary>
	/// Carries the x and y of the position in the getscore message; that message is not stored.
	/// </summary>
	public event Action<float, float> EventShengbeiArrived;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ON_PKB2C_DIANJIANG_GET_INFO(object obj)
	{
		// Replaces the whole list, and the serial_num of this message is what the next info
		// request sends back.
		this._playerlist = (PKB2C_DIANJIANG_GET_INFO)obj;
		bool flag = this.EventDianJiangUpdate == null;
		if (!flag)
		{
			this.EventDianJiangUpdate();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ON_M2C_DIANJIANG_CHOOSE(object obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ON_M2C_DIANJIANG_DIANJIANG(object obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendGetDianJiangInfo()
	{
		C2PKB_DIANJIANG_GET_INFO c2PKB_DIANJIANG_GET_INFO = new C2PKB_DIANJIANG_GET_INFO();
		c2PKB_DIANJIANG_GET_INFO.unique_key = PluginMM.role.model.role.unique_key;
		// With no list stored, 0 is sent; otherwise the stored serial is sent, so a list received
		// with serial 7 makes the next request carry 7.
		c2PKB_DIANJIANG_GET_INFO.serial_num = ((this._playerlist == null) ? 0 : this._playerlist.serial_num);
		PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_DIANJIANG_GET_INFO, c2PKB_DIANJIANG_GET_INFO);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendC2M_DIANJIANG_CHOOSE(int zhenying, int silver)
	{
		C2M_DIANJIANG_CHOOSE c2M_DIANJIANG_CHOOSE = new C2M_DIANJIANG_CHOOSE();
		c2M_DIANJIANG_CHOOSE.zhenying = zhenying;
		c2M_DIANJIANG_CHOOSE.silver = silver;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_DIANJIANG_CHOOSE, c2M_DIANJIANG_CHOOSE);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendC2M_DIANJIANG_DIANJIANG(string uniquekey, int silver)
	{
		C2M_DIANJIANG_DIANJIANG c2M_DIANJIANG_DIANJIANG = new C2M_DIANJIANG_DIANJIANG();
		c2M_DIANJIANG_DIANJIANG.unique_key = uniquekey;
		c2M_DIANJIANG_DIANJIANG.silver = silver;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_DIANJIANG_DIANJIANG, c2M_DIANJIANG_DIANJIANG);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AddFakeDianJiangData()
	{
		// Builds 50 entries locally with no network traffic. fight_capacity falls by 2455 per
		// index, so entry 0 has 1000000 and entry 49 has 879705, and rank is the index plus one.
		// Silver values fall in 0..99 and zhenying in 0..2, because Random.Next is never negative.
		List<jiang> list = new List<jiang>();
		System.Random random = new System.Random();
		for (int i = 0; i < 50; i++)
		{
			jiang jiang = new jiang();
			jiang.silver_2 = random.Next() % 100;
			jiang.nick = string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(704618), i);
			jiang.fight_capacity = 1000000 - i * 2455;
			jiang.unique_key = string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(704602), i);
			jiang.rank = i + 1;
			jiang.silver_1 = random.Next() % 100;
			jiang.zhenying = random.Next() % 3;
			list.Add(jiang);
		}
		// A new message object is created here and its serial_num is not set, so the stored list
		// replaces anything received before.
		this._playerlist = new PKB2C_DIANJIANG_GET_INFO();
		this._playerlist.all_players = list;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ON_M2C_DIANJIANG_TIME_UPDATE(object obj)
	{
		M2C_DIANJIANG_TIME_UPDATE m2C_DIANJIANG_TIME_UPDATE = (M2C_DIANJIANG_TIME_UPDATE)obj;
		// Writes the time info into the dynamic_pk model's login info instead of a field of this
		// class, and raises no event.
		PluginMM.dynamic_pk.model.LoginInfo.dianjiang_info = m2C_DIANJIANG_TIME_UPDATE.time_info;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ON_B2C_SHENBEIWAR_TIME(object obj)
	{
		this._war_time = (B2C_SHENBEIWAR_TIME)obj;
		bool flag = this.EventShengbeiTimeUpdate == null;
		if (!flag)
		{
			this.EventShengbeiTimeUpdate();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ON_PKM2C_SHENBEIWAR_BASE_INFO(object obj)
	{
		this._war_base_info = (PKM2C_SHENBEIWAR_BASE_INFO)obj;
		bool flag = this.EventWarBaseInfoUpdate == null;
		if (!flag)
		{
			this.EventWarBaseInfoUpdate();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ON_PKM2C_SHENBEIWAR_TOP5_SCORE(object obj)
	{
		this._war_top5_score = (PKM2C_SHENBEIWAR_TOP5_SCORE)obj;
		bool flag = this.EventTop5ScoreUpdate == null;
		if (!flag)
		{
			this.EventTop5ScoreUpdate();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ON_PKM2C_SHENBEIWAR_SELF_SCORE(object obj)
	{
		this._war_self_score = (PKM2C_SHENBEIWAR_SELF_SCORE)obj;
		bool flag = this.EventSelfScoreUpdate == null;
		if (!flag)
		{
			this.EventSelfScoreUpdate();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ON_PKM2C_SHENBEIWAR_END_RANKS(object obj)
	{
		this._war_end_rank = (PKM2C_SHENBEIWAR_END_RANKS)obj;
		bool flag = this.EventWarEndRank == null;
		if (!flag)
		{
			this.EventWarEndRank();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ON_PKM2C_SHENBEIWAR_SHENBEI_GETSCORE(object obj)
	{
		PKM2C_SHENBEIWAR_SHENBEI_GETSCORE pkm2C_SHENBEIWAR_SHENBEI_GETSCORE = (PKM2C_SHENBEIWAR_SHENBEI_GETSCORE)obj;
		pos pos = pkm2C_SHENBEIWAR_SHENBEI_GETSCORE.pos;
		bool flag = this.EventShengbeiArrived == null;
		if (!flag)
		{
			this.EventShengbeiArrived(pos.x, pos.y);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendC2B_SHENBEIWAR_PRE_END_RANK()
	{
		// The request has no fields, and the server's reply is handled by
		// ON_B2C_SHENBEIWAR_PRE_END_RANK.
		C2B_SHENBEIWAR_PRE_END_RANK c2B_SHENBEIWAR_PRE_END_RANK = new C2B_SHENBEIWAR_PRE_END_RANK();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_SHENBEIWAR_PRE_END_RANK, c2B_SHENBEIWAR_PRE_END_RANK);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ON_B2C_SHENBEIWAR_PRE_END_RANK(object obj)
	{
		B2C_SHENBEIWAR_PRE_END_RANK b2C_SHENBEIWAR_PRE_END_RANK = (B2C_SHENBEIWAR_PRE_END_RANK)obj;
		// Copies five fields into a fresh end-rank object, so readers of _war_end_rank see one
		// type for both messages, and any earlier final ranking is overwritten. It raises
		// EventWarEndReceive rather than EventWarEndRank, so subscribers tell the two cases apart
		// by the event.
		this._war_end_rank = new PKM2C_SHENBEIWAR_END_RANKS();
		this._war_end_rank.lose_zhenyin_id = b2C_SHENBEIWAR_PRE_END_RANK.lose_zhenyin_id;
		this._war_end_rank.win_zhenyin_id = b2C_SHENBEIWAR_PRE_END_RANK.win_zhenyin_id;
		this._war_end_rank.zhen_yin_score = b2C_SHENBEIWAR_PRE_END_RANK.zhen_yin_score;
		this._war_end_rank.win_info = b2C_SHENBEIWAR_PRE_END_RANK.win_info;
		this._war_end_rank.lose_info = b2C_SHENBEIWAR_PRE_END_RANK.lose_info;
		bool flag = this.EventWarEndReceive == null;
		if (!flag)
		{
			this.EventWarEndReceive();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ShengBeiModel()
	{
	}

	public ShengBeiControl control;

	/// <summary>
	/// Each of these fields holds the last message of its type and is null until that message
	/// arrives. Each is marked NonSerialized, so serialization skips it.
	/// </summary>
	[NonSerialized]
	public PKB2C_DIANJIANG_GET_INFO _playerlist;

	[NonSerialized]
	public B2C_SHENBEIWAR_TIME _war_time;

	[NonSerialized]
	public PKM2C_SHENBEIWAR_BASE_INFO _war_base_info;

	[NonSerialized]
	public PKM2C_SHENBEIWAR_TOP5_SCORE _war_top5_score;

	[NonSerialized]
	public PKM2C_SHENBEIWAR_SELF_SCORE _war_self_score;

	[NonSerialized]
	public PKM2C_SHENBEIWAR_END_RANKS _war_end_rank;
}
