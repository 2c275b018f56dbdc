/*
 * Keeps client-side state for two kinds of secret order: type 1 means daily, and any other type
 * means active. Each Send method posts a request to the server. The matching Recv callback,
 * registered in OnAppInit, updates the stored info or grid strings and then raises OnSecretUpdate,
 * or OnScrachResp for a scratch. Grid strings are filled by the join reply and later overwritten
 * one cell at a time by scratch replies, so a scratch reply is expected after a join reply of the
 * same type. The crack reply merges its result into the info received earlier and writes the last
 * submitted guess into it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using entity;
using mygui2;
using PackSecretOrder;
using UnityEngine;
public class SecretOrderModel : Model
{
    public SecretOrderControl control;
	public B2C_SECRET_ORDER_CRACKED active_info;
	public B2C_SECRET_ORDER_CRACKED daily_info;

	public List<string> active_string_list = new List<string>();
	public List<string> daily_string_list = new List<string>();

	public event Action OnSecretUpdate;
	public event Action<int> OnScrachResp;

	/// <summary>
	/// Binds each server reply opcode to its handler and to the message type the reply is decoded
	/// as.
	/// </summary>
	public override void OnAppInit()
	{
		OpcodeMap.AddCallback (OpCodes_S2C.B2C_SECRET_ORDER_JOINED, RecvGetSecret,typeof(B2C_SECRET_ORDER_JOINED)); // 增加参与 卡牌回调
		OpcodeMap.AddCallback (OpCodes_S2C.B2C_SECRET_ORDER_SCRATCH, RecvScratch,typeof(B2C_SECRET_ORDER_SCRATCH));		// 刮卡回调
		OpcodeMap.AddCallback (OpCodes_S2C.B2C_SECRET_ORDER_DO_CRACK, RecvCrack,typeof(B2C_SECRET_ORDER_DO_CRACK));	//破解回调
		OpcodeMap.AddCallback (OpCodes_S2C.B2C_SECRET_ORDER_CRACKED, RecvInfo, typeof(B2C_SECRET_ORDER_CRACKED));
	}

	/// <summary>
	/// Drops both info objects and empties both grid lists, so nothing from before the restart is
	/// kept.
	/// </summary>
	public override void OnRestart ()
	{
		active_info = null;
		daily_info  = null;
		active_string_list.Clear();
		daily_string_list.Clear ();
	}

	public B2C_SECRET_ORDER_CRACKED GetInfo(int type)
	{
		B2C_SECRET_ORDER_CRACKED info = null;

		if (type == 1) {
			info = daily_info;
		} else {
			info	= active_info;
		}

		return info;
	}

	// 获取密令 字符串
	public List<string> GetSecretStr(int type)
	{
			// Returns the stored list itself, not a copy, so callers see later scratch updates in
			// place.
			if (type == 1) {
				return daily_string_list;
			} else {
				 return active_string_list;
			}
	}
	public void SendInfo(int type)
	{
		C2B_SECRET_ORDER_CRACKED data = new C2B_SECRET_ORDER_CRACKED ();
		data.type = (byte)type;	
		PluginApp.network.SendProbuf (OpCodes_C2S.C2B_SECRET_ORDER_CRACKED, data);
	}

	// 获取密令信息 消息
	void RecvInfo(object obj)
	{
		B2C_SECRET_ORDER_CRACKED data = obj as B2C_SECRET_ORDER_CRACKED;

		if (data.type == 1) {
			daily_info = data;
		} else {
			active_info = data;
		}

		if (OnSecretUpdate != null)
			OnSecretUpdate ();
	}


	/// <summary>
	/// 参与密令
	/// </summary>
	public void SendGetSecret(int type)
	{
			C2B_SECRET_ORDER_JOINED summn = new C2B_SECRET_ORDER_JOINED();
			summn.type= (byte)type;
			PluginApp.network.SendProbuf (OpCodes_C2S.C2B_SECRET_ORDER_JOINED, summn);
	}

	void RecvGetSecret(object obj)
	{
		var info = obj as B2C_SECRET_ORDER_JOINED;
		if (info.type == 1) {
			upateSecretStr(daily_string_list,info);
		} else {
			upateSecretStr (active_string_list, info);
		}

		if (OnSecretUpdate != null)
			OnSecretUpdate ();
	}


	/// <summary>
	/// Rebuilds the list from the properties grid1 to grid6, read by reflection in that order. A
	/// missing property is logged and skipped, which leaves the list with fewer than six entries.
	/// </summary>
	void upateSecretStr(List<string> strlist,B2C_SECRET_ORDER_JOINED str)
	{
		Type t = typeof(B2C_SECRET_ORDER_JOINED);
		strlist.Clear();
		for(int i=0;i< 6;i++){
			PropertyInfo pro =t.GetProperty("grid"+ (i + 1));
			if(pro != null)
				strlist.Add(pro.GetValue(str,null).ToString());
			else
				Log.LogError("D.Net Parsing Error "+(i+1));
		}
	}


	/// <summary>
	/// 刮卡
	/// </summary>
	public void SendScratch(int type,int grid_index)
	{
		C2B_SECRET_ORDER_SCRATCH scratch = new C2B_SECRET_ORDER_SCRATCH ();
		// grid_index is 1-based; the reply's grid_num is turned back into a list index by
		// subtracting one.
		scratch.grid_num = (byte)grid_index;
		scratch.type	 = (byte)type;
		PluginApp.network.SendProbuf (OpCodes_C2S.C2B_SECRET_ORDER_SCRATCH, scratch);
	}

	void RecvScratch(object obj)
	{
		var info = obj as B2C_SECRET_ORDER_SCRATCH;

		if(info.type == 1){
			// For example, grid_num 3 writes index 2, replacing the joined string for that cell.
			daily_string_list [info.grid_num - 1] = info.grid_content;
		}else{
			active_string_list[info.grid_num - 1] = info.grid_content;
		}

		if (OnScrachResp != null)
			OnScrachResp ((int)info.grid_num);
	}

	/// <summary>
	/// 破解
	/// </summary>
	string pass;
	public void SendCrack(int type,string content)
	{
		C2B_SECRET_ORDER_DO_CRACK c2b_crack = new C2B_SECRET_ORDER_DO_CRACK ();
		c2b_crack.type = (byte)type;
		c2b_crack.content = content;
		// Kept so the crack reply can store the submitted guess in the info's content field.
		pass = content;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_SECRET_ORDER_DO_CRACK, c2b_crack);
	}

	/// <summary>
	/// 破解回调
	/// </summary>
	void RecvCrack(object obj)
	{
		var info = obj as B2C_SECRET_ORDER_DO_CRACK;

		BaseMM.notice.ShowTip(Lang.GetString("337706"));

		B2C_SECRET_ORDER_CRACKED data = null;
		if (info.type == 1) {
			// Only rank, status and the award count come from the reply; every other field of the
			// stored info keeps its earlier value.
			daily_info.rank 		  	= info.rank;
			daily_info.status	= info.status;
			daily_info.can_award_num 	= info.can_award_num;
			data				= daily_info;
		}else{
			active_info.rank          = info.rank;
			active_info.status  = info.status;
			active_info.can_award_num = info.can_award_num;
			data = active_info;
		}

		if (data != null) {
			if (data.status == 1) {	// 破解成功
				// The rewards shown come from the stored info's reward_equips, not from the crack
				// reply.
				var equips = EquipUtils.EquipsHtArr2EquipItems(data.reward_equips);
				CommonRewardPanel.ShowSimplePanel("", equips, null, true, "", PanelDepth.DEPTH_3000);
			}
			data.content = pass;
		}

		if (OnSecretUpdate != null)
			OnSecretUpdate ();
	}
}
