/*
 * Client-side state and messaging for two parallel wish activities, a base one and an "Ex" one,
 * which follow the same flow. OnAppInit registers six server reply handlers. The Send methods
 * build protobuf requests and pass them to the network layer, and the matching Recv handlers store
 * the round id, experience or reward records in public fields and then raise events for listeners.
 * A wish request remembers the round it was sent for, so its reply can look up that round's config
 * and show a tip with the item count granted. Config lookups read the activity item from the
 * operations-activity plugin and fall back to the last configured round.
 */
using System;
using System.Collections.Generic;
using entity;
using System.Linq;
using System.Text;
using UnityEngine;

public class LuckgoddessModel : Model
{
	public LuckgoddessControl control;
    /// <summary>
    /// Set by info and wish replies and sent as bout_id in the next wish request, so it stays 0
    /// until the first reply arrives.
    /// </summary>
    public int roundid ;
    public int cur_exp ;

	public event Action OnGetInfo;
	public event Action OnGetRecord;

    /// <summary>
    /// Ex counterparts of roundid and cur_exp, following the same rules.
    /// </summary>
    public int exroundid ;
    public int ex_cur_exp ;

	public event Action OnGetExInfo;
	public event Action OnGetExRecord;

	/// <summary>
	/// Each reply opcode is registered with its protobuf type, so the handler receives a decoded
	/// object and casts it back to that type.
	/// </summary>
	public override void OnAppInit ()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPEACT_LUCK_GODDESS_INFO_GET,new OpcodeMap.NetPackProbufCallback(RecvGetInfo),typeof(PackLuckGoddess.B2C_OPEACT_LUCK_GODDESS_INFO_GET));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPEACT_LUCK_GODDESS_REWARD_GET,new OpcodeMap.NetPackProbufCallback(RecvGetRecord),typeof(PackLuckGoddess.B2C_OPEACT_LUCK_GODDESS_REWARD_GET));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPEACT_LUCK_GODDESS_XUYUAN,new OpcodeMap.NetPackProbufCallback(RecvLuckResp),typeof(PackLuckGoddess.B2C_OPEACT_LUCK_GODDESS_XUYUAN));

		OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET,new OpcodeMap.NetPackProbufCallback(RecvExGetInfo),typeof(PackLuckGoddessEx.B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPEACT_LUCK_GODDESS_EX_REWARD_GET,new OpcodeMap.NetPackProbufCallback(RecvExGetRecord),typeof(PackLuckGoddessEx.B2C_OPEACT_LUCK_GODDESS_EX_REWARD_GET));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPEACT_LUCK_GODDESS_EX_XUYUAN,new OpcodeMap.NetPackProbufCallback(RecvExLuckResp),typeof(PackLuckGoddessEx.B2C_OPEACT_LUCK_GODDESS_EX_XUYUAN));
	}

	/// <summary>
	/// A match from Find is returned as the list's own object. With no match and at most one entry,
	/// including an empty list, the result is null. Otherwise the result is a new object built from
	/// the last entry's four fields. For example, with bouts 1..3 and roundid 7, it is a copy of
	/// bout 3 whose bout_id stays 3.
	/// </summary>
	public entity.LuckGoddessConf getRoundInfo(OpeActivityItem info,int roundid)
	{
		List<entity.LuckGoddessConf> confs = info.c__luck_goddess_confs;

		entity.LuckGoddessConf conf = confs.Find((x)=>x.bout_id==roundid);
		entity.LuckGoddessConf return_conf = null;

		bool isfind = (conf!=null || confs.Count<=1)?true:false;

		if(isfind)
		{
			return_conf = conf;
		}
		else
		{
			entity.LuckGoddessConf default_conf = confs[confs.Count-1];
			return_conf = new entity.LuckGoddessConf();
			return_conf.exp = default_conf.exp;
			return_conf.bout_id = default_conf.bout_id;
			return_conf.xuyuan_equip_num = default_conf.xuyuan_equip_num;
			return_conf.xuyuan_equip_id = default_conf.xuyuan_equip_id;
		}
		return return_conf;
	}

	/// <summary>
	/// Looks up the activity item with sort arguments 2 and 49, then resolves the round through the
	/// model held by PluginMM.luckGoddess. It logs and returns null when either the activity or the
	/// round is missing.
	/// </summary>
	public entity.LuckGoddessConf GetRoundConfg(int cur_roundid)
	{
		var info = PluginMM.ope_act_comm.GetOpeActItemBySortId(2,49,null);
		if(info == null)
		{
			Log.LogError("无幸运女神活动数据！！！");
			return null;
		}

		entity.LuckGoddessConf conf = PluginMM.luckGoddess.model.getRoundInfo(info,cur_roundid);
		if(conf == null)
		{
			Log.LogError("无幸运女神活动轮次数据！！！");
			return null;
		}

		return conf;
	}

	/// <summary>
	/// Same matching and fallback rules as getRoundInfo, applied to the Ex config list.
	/// </summary>
	public entity.LuckGoddessConf getExRoundInfo(OpeActivityItem info,int outroundid)
	{
		List<entity.LuckGoddessConf> confs = info.c__luck_goddess_ex_confs;

		entity.LuckGoddessConf conf = confs.Find((x)=>x.bout_id==outroundid);
		entity.LuckGoddessConf return_conf = null;

		bool isfind = (conf!=null || confs.Count<=1)?true:false;

		if(isfind)
		{
            return_conf = conf;
		}
		else
		{
			entity.LuckGoddessConf default_conf = confs[confs.Count-1];
			return_conf = new entity.LuckGoddessConf();
			return_conf.exp = default_conf.exp;
			return_conf.bout_id = default_conf.bout_id;
			return_conf.xuyuan_equip_num = default_conf.xuyuan_equip_num;
			return_conf.xuyuan_equip_id = default_conf.xuyuan_equip_id;
		}
		return return_conf;
	}

	/// <summary>
	/// Ex variant of GetRoundConfg, using sort arguments 2 and 71.
	/// </summary>
	public entity.LuckGoddessConf GetExRoundConfg(int cur_roundid)
	{
		var info = PluginMM.ope_act_comm.GetOpeActItemBySortId(2,71,null);
		if(info == null)
		{
			Log.LogError("无幸运女神活动数据！！！");
			return null;
		}

		entity.LuckGoddessConf conf = PluginMM.luckGoddess.model.getExRoundInfo(info,cur_roundid);
		if(conf == null)
		{
			Log.LogError("无幸运女神活动轮次数据！！！");
			return null;
		}

		return conf;
	}

	public void SendGetInfo()
	{
		PackLuckGoddess.C2B_OPEACT_LUCK_GODDESS_INFO_GET request = new PackLuckGoddess.C2B_OPEACT_LUCK_GODDESS_INFO_GET();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OPEACT_LUCK_GODDESS_INFO_GET,request);
	}

	/// <summary>
	/// Fields are stored before OnGetInfo fires so that listeners read the new round and
	/// experience.
	/// </summary>
	void RecvGetInfo(System.Object obj)
	{
		var resp = obj as PackLuckGoddess.B2C_OPEACT_LUCK_GODDESS_INFO_GET;
		roundid = resp.bout_id;
		cur_exp = resp.exp;

		if(OnGetInfo != null)
		{
			OnGetInfo();
		}
	}

	public void SendGetRecord()
	{
		PackLuckGoddess.C2B_OPEACT_LUCK_GODDESS_REWARD_GET request = new PackLuckGoddess.C2B_OPEACT_LUCK_GODDESS_REWARD_GET();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OPEACT_LUCK_GODDESS_REWARD_GET,request);
	}

	/// <summary>
	/// The record list is replaced outright by the reply's list, not merged.
	/// </summary>
	void RecvGetRecord(System.Object obj)
	{
		var resp = obj as PackLuckGoddess.B2C_OPEACT_LUCK_GODDESS_REWARD_GET;
		recordList = resp.rewarded_infos;

		if(OnGetRecord != null)
		{
			OnGetRecord.Invoke();
		}
	}

	/// <summary>
	/// Round id as it was when the last wish request was sent.
	/// </summary>
	int pre_roundid;
	public List<PackLuckGoddess.RewardedInfo> recordList;
	public void SendLuck(int times)
	{
		PackLuckGoddess.C2B_OPEACT_LUCK_GODDESS_XUYUAN request = new PackLuckGoddess.C2B_OPEACT_LUCK_GODDESS_XUYUAN();
		request.times = times;
		request.bout_id = roundid;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OPEACT_LUCK_GODDESS_XUYUAN,request);

		// The reply overwrites roundid, possibly with a later round, so the round this wish was
		// made in is kept here for the tip lookup.
		pre_roundid = roundid;
	}

	void RecvLuckResp(System.Object obj)
	{
		var resp = obj as PackLuckGoddess.B2C_OPEACT_LUCK_GODDESS_XUYUAN;
		roundid = resp.bout_id;
		cur_exp = resp.exp;

		// Uses the round the wish was sent for, not the round just received, so the item and count
		// match what was granted.
		entity.LuckGoddessConf conf = GetRoundConfg(pre_roundid);
		var item = DB.EquipBaseMap[conf.xuyuan_equip_id];
		// A times value of 1 shows count × multiplier when baoji_multi exceeds 1. Any other times
		// value multiplies by 10 as well. For example, num 5 with multiplier 3 shows x15 for a
		// single wish and x150 otherwise; with no multiplier it shows x5 or x50.
		if(resp.times == 1)
		{
			if(resp.baoji_multi>1)
			{
				BaseMM.notice.ShowTip(Lang.GetString("60006C88", resp.add_exp,item.title+"x"+conf.xuyuan_equip_num*resp.baoji_multi),false);
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString("60006C4e", resp.add_exp,item.title+"x"+(conf.xuyuan_equip_num ) ),false);
			}
		}
		else
		{
			if(resp.baoji_multi>1)
			{
				BaseMM.notice.ShowTip(Lang.GetString("60006C46", resp.add_exp,item.title+"x"+(conf.xuyuan_equip_num)*resp.baoji_multi*10 ),false);
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString("60006C46", resp.add_exp,item.title+"x"+(conf.xuyuan_equip_num)*10 ),false);
			}
		}
		// Wish replies reuse OnGetInfo, so views refresh the same way they do after an info reply.
		if(OnGetInfo!=null)
		{
			OnGetInfo.Invoke();
		}
	}

	public void SendExGetInfo()
	{
		PackLuckGoddessEx.C2B_OPEACT_LUCK_GODDESS_EX_INFO_GET request = new PackLuckGoddessEx.C2B_OPEACT_LUCK_GODDESS_EX_INFO_GET();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OPEACT_LUCK_GODDESS_EX_INFO_GET,request);
	}

	/// <summary>
	/// Logs the raw values, then updates the Ex round and experience before notifying listeners.
	/// </summary>
	void RecvExGetInfo(System.Object obj)
	{
		var resp = obj as PackLuckGoddessEx.B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET;

		var strs = new object[4];

		strs[0] = "RecvExGetInfo : .exp ==";
		strs[1] = resp.bout_id;
		strs[2] =" .bout_id = ";
		strs[3] = resp.exp;

		Debug.Log(string.Concat(strs));

		exroundid = resp.bout_id;
		ex_cur_exp = resp.exp;
		if(OnGetExInfo!=null)
		{
			OnGetExInfo.Invoke();
		}
	}

	public void SendExGetRecord()
	{
		PackLuckGoddessEx.C2B_OPEACT_LUCK_GODDESS_EX_REWARD_GET request = new PackLuckGoddessEx.C2B_OPEACT_LUCK_GODDESS_EX_REWARD_GET();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OPEACT_LUCK_GODDESS_EX_REWARD_GET,request);
	}

	void RecvExGetRecord(System.Object obj)
	{
		var resp = obj as PackLuckGoddessEx.B2C_OPEACT_LUCK_GODDESS_EX_REWARD_GET;
		// Replaced outright, like recordList.
		exrecordList = resp.rewarded_infos;

		if(OnGetExRecord != null)
		{
			OnGetExRecord.Invoke();
		}
	}

	/// <summary>
	/// Ex round id captured when the last Ex wish request was sent.
	/// </summary>
	int ex_pre_roundid;
	public List<PackLuckGoddessEx.RewardedInfo> exrecordList;
	public void SendExLuck(int times)
	{
		PackLuckGoddessEx.C2B_OPEACT_LUCK_GODDESS_EX_XUYUAN request = new PackLuckGoddessEx.C2B_OPEACT_LUCK_GODDESS_EX_XUYUAN();
		request.times = times;
		request.bout_id = exroundid;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OPEACT_LUCK_GODDESS_EX_XUYUAN,request);

		// Kept for the same reason as pre_roundid: RecvExLuckResp overwrites exroundid before it
		// builds the tip.
		ex_pre_roundid = exroundid;
	}

	void RecvExLuckResp(System.Object obj)
	{
		var resp = obj as PackLuckGoddessEx.B2C_OPEACT_LUCK_GODDESS_EX_XUYUAN;

		exroundid = resp.bout_id;
		ex_cur_exp = resp.exp;

		// Resolved against the Ex config list using the round captured at send time.
		entity.LuckGoddessConf conf = GetExRoundConfg(ex_pre_roundid);
		var item = DB.EquipBaseMap[conf.xuyuan_equip_id];

		// Same count arithmetic as the base handler, shown with Ex-specific localized messages.
		if(resp.times == 1)
		{
			if(resp.baoji_multi>1)
			{
				BaseMM.notice.ShowTip(Lang.GetString("60006C4A", resp.add_exp,item.title+"x"+conf.xuyuan_equip_num*resp.baoji_multi),false);
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString("60006BDA", resp.add_exp,item.title+"x"+(conf.xuyuan_equip_num) ),false);
			}
		}
		else
		{
			if(resp.baoji_multi>1)
			{
				BaseMM.notice.ShowTip(Lang.GetString("60006C84", resp.add_exp,item.title+"x"+(conf.xuyuan_equip_num)*resp.baoji_multi*10 ),false);
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString("60006C6c", resp.add_exp,item.title+"x"+(conf.xuyuan_equip_num)*10 ),false);
			}
		}

		// Ex wish replies reuse OnGetExInfo so Ex listeners refresh with the new state.
		if(OnGetExInfo!=null)
		{
			OnGetExInfo.Invoke();
		}
	}
}
