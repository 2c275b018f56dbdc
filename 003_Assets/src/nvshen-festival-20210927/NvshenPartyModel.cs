/*
 * Client-side store for this activity's server packets. OnAppInit registers one handler per
 * inbound packet type with OpcodeMap. Each handler stores or appends its packet and then raises a
 * matching event, and views read the public fields when that event fires. Main, pre and rank data
 * are overwritten by each new packet. Join and drop packets accumulate in lists, and the newest
 * index is passed to subscribers. ClearData also runs on restart and empties only the lists and
 * rank.
 */
using System;
using System.Collections.Generic;
using PackGoddessParty;

internal class NvshenPartyModel : Model
{
	public PKB2C_GODDESS_PARTY_MAIN _main_data;

	public PKB2C_GODDESS_PARTY_PRE _pre_data;

	public List<PKB2C_GODDESS_PARTY_ACT_JOIN> _join_info = new List<PKB2C_GODDESS_PARTY_ACT_JOIN>();

	public List<PKB2C_GODDESS_PARTY_EQUIP_DROP> _drop_info = new List<PKB2C_GODDESS_PARTY_EQUIP_DROP>();

	public int rank;

	public event Action OnRecvMainData;

	public event Action OnRecvRank;

	public event Action OnReceivePreData;

	public event Action<int> OnDropReward;

	public event Action<int> OnReceiveReward;

	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(typeof(PKB2C_GODDESS_PARTY_MAIN), RecvPKB2C_GODDESS_PARTY_MAIN);
		OpcodeMap.AddCallback(typeof(PKB2C_GODDESS_PARTY_RANK), RecvPKB2C_GODDESS_PARTY_RANK);
		OpcodeMap.AddCallback(typeof(PKB2C_GODDESS_PARTY_PRE), RecvPKB2C_GODDESS_PARTY_PRE);
		OpcodeMap.AddCallback(typeof(PKB2C_GODDESS_PARTY_ACT_JOIN), RecvPKB2C_GODDESS_PARTY_ACT_JOIN);
		OpcodeMap.AddCallback(typeof(PKB2C_GODDESS_PARTY_EQUIP_DROP), RecvPKB2C_GODDESS_PARTY_EQUIP_DROP);
	}

	public void ClearData()
	{
		// _main_data and _pre_data are not reset here, so they keep the last values received.
		_join_info.Clear();
		_drop_info.Clear();
		rank = 0;
	}

	public override void OnRestart()
	{
		ClearData();
	}

	private void RecvPKB2C_GODDESS_PARTY_PRE(object obj)
	{
		PKB2C_GODDESS_PARTY_PRE packData = (PKB2C_GODDESS_PARTY_PRE)obj;
		_pre_data = packData;
		// The packet is stored even with no subscriber, and the null check only skips raising an
		// empty event.
		if (this.OnReceivePreData == null)
		{
			return;
		}
		this.OnReceivePreData();
	}

	public void SendC2PKB_GODDESS_PARTY_GET()
	{
		C2PKB_GODDESS_PARTY_GET c2PKB_GODDESS_PARTY_GET = new C2PKB_GODDESS_PARTY_GET();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_GODDESS_PARTY_GET, c2PKB_GODDESS_PARTY_GET);
	}

	private void RecvPKB2C_GODDESS_PARTY_MAIN(object obj)
	{
		PKB2C_GODDESS_PARTY_MAIN packData = (PKB2C_GODDESS_PARTY_MAIN)obj;
		_main_data = packData;
		if (this.OnRecvMainData == null)
		{
			return;
		}
		this.OnRecvMainData();
	}

	private void RecvPKB2C_GODDESS_PARTY_ACT_JOIN(object obj)
	{
		PKB2C_GODDESS_PARTY_ACT_JOIN packData = (PKB2C_GODDESS_PARTY_ACT_JOIN)obj;
		// A join packet is kept only when drop_equip_type has a value and sort_id is not 3. For
		// example, sort_id 3 with a drop type is discarded without an event.
		int? drop_equip_type = packData.drop_equip_type;
		bool flag;
		if (drop_equip_type.HasValue)
		{
			flag = packData.sort_id != 3;
		}
		else
		{
			flag = false;
		}
		if (!flag)
		{
			return;
		}
		_join_info.Add(packData);
		if (this.OnReceiveReward == null)
		{
			return;
		}
		// Passes the index of the packet just appended, so a subscriber reads _join_info[index].
		this.OnReceiveReward(_join_info.Count - 1);
	}

	public void SendC2PKB_GODDESS_PARTY_ACT_JOIN(int sort_id, int drop_equip_type, int gen_time)
	{
		C2PKB_GODDESS_PARTY_ACT_JOIN c2PKB_GODDESS_PARTY_ACT_JOIN = new C2PKB_GODDESS_PARTY_ACT_JOIN();
		c2PKB_GODDESS_PARTY_ACT_JOIN.sort_id = sort_id;
		c2PKB_GODDESS_PARTY_ACT_JOIN.drop_equip_type = drop_equip_type;
		c2PKB_GODDESS_PARTY_ACT_JOIN.gen_time = gen_time;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_GODDESS_PARTY_ACT_JOIN, c2PKB_GODDESS_PARTY_ACT_JOIN);
	}

	private void RecvPKB2C_GODDESS_PARTY_RANK(object obj)
	{
		PKB2C_GODDESS_PARTY_RANK packData = (PKB2C_GODDESS_PARTY_RANK)obj;
		rank = packData.rank;
		if (this.OnRecvRank == null)
		{
			return;
		}
		this.OnRecvRank();
	}

	private void RecvPKB2C_GODDESS_PARTY_EQUIP_DROP(object obj)
	{
		PKB2C_GODDESS_PARTY_EQUIP_DROP packData = (PKB2C_GODDESS_PARTY_EQUIP_DROP)obj;
		// Drop packets are kept unconditionally, unlike join packets.
		_drop_info.Add(packData);
		if (this.OnDropReward != null)
		{
			this.OnDropReward(_drop_info.Count - 1);
		}
	}
}
