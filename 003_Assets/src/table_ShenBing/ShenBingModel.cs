/*
 * Holds the client-side state of the orange equipment feature and carries its request and reply
 * traffic with the server. Request methods build a protobuf message and send it. The matching
 * handlers registered in OnAppInit then rebuild `info` through ParseInfo or `xilian_info` through
 * _UpdateXiLianInfo, and raise events for the UI. Some requests leave state for their reply:
 * SendUpgradeLevel stores lastlevel, SendXiLian sets is_send_xilian until RecvXiLian clears it,
 * and SendXiLianBaodi clears baodi_info until the reply fills it. Static helpers look up config
 * rows in DB and format effect text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using entity;


/// <summary>
/// 橙装
/// </summary>
partial class ShenBingModel : Model
{
    // 吞噬的价格 (EquipModel.GetEquipPrice 的功能名); value not fixed by the code
    public const string PRICE_KEY_TUNSHI = "tunshi";
    /// <summary>
    /// Receives the level recorded before the upgrade request and the level in the reply. ParseInfo
    /// raises it before replacing info, so handlers still see the old info.
    /// </summary>
    public event Action<int , int> PrepUpgradeLevelEvent;
    /// <summary>
    /// Raised only from RecvInject, after info has been rebuilt and before InfoChangeEvent.
    /// </summary>
    public event Action InjectEvent;
    /// <summary>
    /// Raised with no arguments; the failure message's contents are not read.
    /// </summary>
    public event Action InjectFailEvent;
    // 注入 升阶 变化 属性结果变化
    public event Action InfoChangeEvent;
    // 洗炼信息变化
    // 洗炼列表变化
    public event Action XiLianInfoChangeEvent;
    /// <summary>
    /// Raised after baodi_info has been set from the reply.
    /// </summary>
    public event Action XiLianBaodiChangeEvent;

	/// <summary>
	/// RecvRename and RecvTungshi call into this to close their panels, so it must be assigned
	/// before those replies arrive.
	/// </summary>
	public ShenBingControl control;
	/// <summary>
	/// Null until the first reply that carries equipment data, and again after OnRestart. ParseInfo
	/// replaces it wholesale; RecvTunshiSwitch patches only ts_close in place.
	/// </summary>
	public ShenBingInfo info;
	/// <summary>
	/// Null until RecvGetXiLianInfo creates it. The other refinement replies update it only when it
	/// is non-null, so they are ignored before the first get.
	/// </summary>
	public ShenBingXiLianInfo xilian_info;
	 // 洗炼图纸池激活信息 -- 单独列出方便总览时复用
	public PackShenbing.M2C_SHENBING_XILIAN_BAODI_ACTIVE baodi_info;

	/// <summary>
	/// Makes the DB filtering in OnFuncOpenChange run only once.
	/// </summary>
	private bool _has_init_db;

	/// <summary>
	/// Registers a handler for each server reply opcode and subscribes to function-open changes,
	/// which trigger the one-time DB pruning.
	/// </summary>
	public override void OnAppInit()
	{
		{
		    // 注入返回
		    OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENBING_INJECT, RecvInject, typeof(PackShenbing.M2C_SHENBING_INJECT));
		    // 注入失败返回
		    OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENBING_INJECT_FAIL, RecvInjectFail, typeof(PackShenbing.M2C_SHENBING_INJECT_FAIL));
		    // M2C橙装觉醒返回
		    OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENBING_JUEXING, RecvUpgradeLevel, typeof(PackShenbing.M2C_SHENBING_JUEXING));
		    // 洗炼返回
		    OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENBING_XILIAN, RecvXiLian, typeof(PackShenbing.M2C_SHENBING_XILIAN));
		    // 返回洗炼信息
		    OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENBING_XILIAN_GET, RecvGetXiLianInfo, typeof(PackShenbing.M2C_SHENBING_XILIAN_GET));
		    // 获取橙装信息返回
		    OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENBING_GET, RecvGetInfo, typeof(PackShenbing.M2C_SHENBING_GET));
		    // 洗炼确认返回
		    OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENBING_XILINA_CONFIRM, RecvXiLianConfirm, typeof(PackShenbing.M2C_SHENBING_XILINA_CONFIRM));
		    // 洗炼保存效果
		    OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENBING_XILIAN_SAVE, ON_M2C_SHENBING_XILIAN_SAVE, typeof(PackShenbing.M2C_SHENBING_XILIAN_SAVE));
		    // 确认保存效果
		    OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENBING_XILIAN_CONFIRM_FROM_SAVE, ON_M2C_SHENBING_XILIAN_CONFIRM_FROM_SAVE, typeof(PackShenbing.M2C_SHENBING_XILIAN_CONFIRM_FROM_SAVE));
		    // 舍弃保存
		    OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENBING_XILIAN_REMOVE_SAVE, ON_M2C_SHENBING_XILIAN_REMOVE_SAVE, typeof(PackShenbing.M2C_SHENBING_XILIAN_REMOVE_SAVE));
		    // 屯噬激活返回
		    OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENBING_TUNSHI_JIHUO, RecvTungshi, typeof(PackShenbing.M2C_SHENBING_TUNSHI_JIHUO));
		    // 图纸激活
		    OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENBING_XILIAN_BAODI_ACTIVE, RecvXiLianBaodi, typeof(PackShenbing.M2C_SHENBING_XILIAN_BAODI_ACTIVE));
		    // 屯噬开关
		    OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENBING_TUNSHI_SWITCH, RecvTunshiSwitch, typeof(PackShenbing.M2C_SHENBING_TUNSHI_SWITCH));
		    // 重命名
		    OpcodeMap.AddCallback(OpCodes_S2C.M2C_SHENBING_RENAME, RecvRename, typeof(PackShenbing.M2C_SHENBING_RENAME));
		    // 功能开启时
		    PluginMM.func_open.model.OpenChangeEvent += OnFuncOpenChange;
		}
	}

	/// <summary>
	/// On the first open-state change only, the base table is pruned to rows whose function is
	/// open. The filter uses whatever is open at that moment; later changes return immediately.
	/// </summary>
	private void OnFuncOpenChange()
	{
	    if (_has_init_db)
	    {
	        return;
	    }
	    _has_init_db = true;
	    // Pruning must come before is_max is computed, so a row whose next level was removed
	    // counts as max. Example: prof 1 has levels 1 to 5 and level 5 is removed, so level 4 gets
	    // is_max = 1.
	    DB.ShenbingBaseList.RemoveAll(x => !PluginMM.func_open.IsFuncOpen((x as entity.ShenbingBase).open_func_id));

	    foreach (entity.ShenbingBase b in DB.ShenbingBaseList)
	    {
	    	// raise_error is false because the top level has no next row by design.
	    	entity.ShenbingBase base_next = FindBase(b.prof, b.level + 1, false);
	    	b.is_max = base_next == null ? 1 : 0;
	    }
	}

	public override void OnRestart()
	{
        info = null;
		is_send_xilian = false;
		xilian_info = null;
	}

	/// <summary>
	/// Only list[0] is used; a null or empty list leaves info null. Events fire in a fixed order:
	/// the upgrade event first with the old lastlevel, then the rebuild, then the inject event,
	/// then the change event.
	/// </summary>
	private void ParseInfo(List<PackShenbing.shenbing_info> list, bool fire_upgrade_level, bool fire_inject, bool fire_change)
	{
	    if (fire_upgrade_level && PrepUpgradeLevelEvent != null)
	    {
	        PrepUpgradeLevelEvent(lastlevel, list[0].level);
	    }
	    info = null;
		if(list != null && list.Count > 0) 
		{
		    info = new ShenBingInfo();
		    // The info is built for the current role's profession.
		    info.Build(list[0], PluginMM.role.model.role.prof);
		}
		if (fire_inject && InjectEvent != null)
	    {
	        InjectEvent();
	    }
	    if (fire_change && InfoChangeEvent != null)
	    {
	        InfoChangeEvent();
	    }
	}

	public void SendGetInfo(bool use_cache)
	{
		// With use_cache, the request is skipped once info exists; without it, the server is
		// always asked.
		if (info == null || !use_cache)
		{
			PackShenbing.C2M_SHENBING_GET msg = new PackShenbing.C2M_SHENBING_GET();
			PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHENBING_GET, msg);
		}
	}

	private void RecvGetInfo(object obj)
	{
		PackShenbing.M2C_SHENBING_GET msg = obj as PackShenbing.M2C_SHENBING_GET;
		ParseInfo(msg.shenbing, false, false, true);
	}


	// 改名称
	public void SendRename(string name)
	{
		PackShenbing.C2M_SHENBING_RENAME msg = new PackShenbing.C2M_SHENBING_RENAME();
		msg.name = name;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHENBING_RENAME, msg);
	}

	private void RecvRename(object obj)
	{
		PackShenbing.M2C_SHENBING_RENAME msg = obj as PackShenbing.M2C_SHENBING_RENAME;
		ParseInfo(msg.shenbing, false, false, true);
		BaseMM.notice.ShowTip(Lang.GetString("SHENG_BING_NAME_CHANGED"));
		
		// Closes the rename panel only after the refreshed info and the tip are shown.
		control.showRenamePanel(false);
	}

	// 屯噬激活
	public void SendTungshi()
	{
		PackShenbing.C2M_SHENBING_TUNSHI_JIHUO msg = new PackShenbing.C2M_SHENBING_TUNSHI_JIHUO ();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHENBING_TUNSHI_JIHUO, msg);
	}

	private void RecvTungshi(object obj)
	{
		PackShenbing.M2C_SHENBING_TUNSHI_JIHUO msg = obj as PackShenbing.M2C_SHENBING_TUNSHI_JIHUO;

		ParseInfo(msg.shenbing, false, false, true);
		BaseMM.notice.ShowTip(Lang.GetString("SHENG_BING_GET_SW_FAILED"));
		
		// Closes the panel after the info refresh and the tip.
		control.showTunshiPanel (false);
	}

	// 注入
	public void SendInject(int element_id)
	{
		PackShenbing.C2M_SHENBING_INJECT msg = new PackShenbing.C2M_SHENBING_INJECT();
		// Reads sort_id from the loaded info, so info must have been received first.
		msg.sort_id = info.info.sort_id;
		msg.element = element_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHENBING_INJECT, msg);
	}
	private void RecvInject(object obj)
	{
		PackShenbing.M2C_SHENBING_INJECT msg = obj as PackShenbing.M2C_SHENBING_INJECT;
		ParseInfo(msg.shenbing, false, true, true);
		int add = msg.add_exp;

		string text;
		// A multiplier of 1 shows the plain text with the gained exp. Any other value uses the
		// crit text. Example: multi 2 and add_exp 100 pass 2 and 100 as its arguments.
		if (msg.multi == 1)
		{
			text = Lang.GetString("SHENG_BING_ADVANCE", add);
		}
		else
		{
			text = Lang.GetString("SHENG_BING_ADVANCE_BAO_JI", msg.multi, add);
		}
		BaseMM.notice.ShowTip(text);
	}
	
	// 注入
	private void RecvInjectFail(object obj)
	{
		// With no subscriber, the handler returns before doing anything.
		if (InjectFailEvent == null) return;
		PackShenbing.M2C_SHENBING_INJECT_FAIL msg = obj as PackShenbing.M2C_SHENBING_INJECT_FAIL;

		InjectFailEvent();
	}

	// 升级
	private int lastlevel;

	/// <summary>
	/// Before sending, stores the current level in lastlevel, so ParseInfo can report the old and
	/// new level when the reply arrives.
	/// </summary>
	public void SendUpgradeLevel()
	{
		PackShenbing.C2M_SHENBING_JUEXING msg = new PackShenbing.C2M_SHENBING_JUEXING();
		lastlevel = info.info.level;
		msg.sort_id = info.info.sort_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHENBING_JUEXING, msg);
	}

	private void RecvUpgradeLevel(object obj)
	{
		PackShenbing.M2C_SHENBING_JUEXING msg = obj as PackShenbing.M2C_SHENBING_JUEXING;
		// fire_upgrade_level is true here only, so PrepUpgradeLevelEvent fires solely for upgrade
		// replies.
		ParseInfo(msg.shenbing, true, false, true);
	}

	/*********************** static function*************/
	public static entity.ShenbingBase FindBase(int prof, int level, bool raise_error = true)
	{
		// Returns the first row matching both prof and level, or null. Callers probing a level
		// that may not exist pass raise_error false to skip the log.
		entity.ShenbingBase test = DB.ShenbingBaseList.Find(x => x.prof == prof && x.level == level);
		if(raise_error && test == null)
		{
			Log.LogError("Shengbin , prof={0}, level={1}", prof, level);
		}
		return test;
	}


	public static entity.ShenbingDetail FindDetail(int level, int element, int star)
	{
		// Returns null on a miss and always logs it.
		entity.ShenbingDetail test = DB.ShenbingDetailList.Find(x => x.level == level && x.element == element && x.star == star);
		if (test == null)
		{
			Log.LogError("Shengbin , level={0}, element={1} , star ={2}", level, element, star);
		}
		return test;
	}

	public static Hashtable GetDetailValue(object sd, int prof)
	{
		// Professions 1, 2 and 3 map to their own effect table; any other value yields null.
		return prof == 1 ? (sd as entity.ShenbingDetail).total_effect_values_1 :
			(prof == 2 ? (sd as entity.ShenbingDetail).total_effect_values_2 :
			(prof == 3 ? (sd as entity.ShenbingDetail).total_effect_values_3 : null));
	}

	public List<PackShenbing.xilian_effects> GetXiLianEffectAll(int own = 0, List<PackShenbing.xilian_info> other_infos = null)
	{
		List<PackShenbing.xilian_effects> eft_list = new List<PackShenbing.xilian_effects>();
		// An explicit list from other_infos takes precedence over the model's own refinement list;
		// with neither present, the result is an empty list, not null.
		List<PackShenbing.xilian_info> info_list = other_infos != null ? other_infos : 
			(xilian_info != null ? xilian_info.infos : null);
		if(info_list != null)
		{
			foreach(PackShenbing.xilian_info info in info_list)
			{
				// own == 0 means no filter; otherwise only effects with that owner are kept.
				// Entries without an additional effect are skipped.
				if(info.addi_effect != null && (own == 0 || own == info.addi_effect.own))
				{
					eft_list.Add(info.addi_effect);
				}
			}
		}
		return eft_list;
	}

	// 获取洗炼信息
	public void SendGetXiLianInfo(bool use_cache)
	{
		// With use_cache, the request is skipped once xilian_info exists.
		if (use_cache && xilian_info != null)
		{
			return;
		}
		PackShenbing.C2M_SHENBING_XILIAN_GET msg = new PackShenbing.C2M_SHENBING_XILIAN_GET();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHENBING_XILIAN_GET, msg);
	}

	private void RecvGetXiLianInfo(object obj)
	{
		PackShenbing.M2C_SHENBING_XILIAN_GET msg = obj as PackShenbing.M2C_SHENBING_XILIAN_GET;
		// A fresh container is made so that the later refinement handlers pass their null check.
		xilian_info = new ShenBingXiLianInfo();
		_UpdateXiLianInfo(msg.xilians);
	}

	/// <summary>
	/// Sorts and extends the list it is given, which is the list inside the received message. It
	/// then stores that list and raises XiLianInfoChangeEvent. Callers must ensure xilian_info is
	/// non-null.
	/// </summary>
	private void _UpdateXiLianInfo(List<PackShenbing.xilian_info> list)
	{
		if(list == null)
		{
			list = new List<PackShenbing.xilian_info>();
		}
		// 计算下个元素的id
		int prof = PluginMM.role.model.role.prof;
		list.Sort((a, b) => {
			return a.sort_id - b.sort_id;
		});
		int next_sort_id = 0;
		if(list.Count > 0)
		{
			// The highest sort_id is checked against base levels for the role's profession.
			// Example: ids 1, 2, 3 plus a level-4 row give a placeholder of -4; with no level-4
			// row, none is added. An empty list always gets -1.
			int max = list[list.Count - 1].sort_id;
			ShenbingBase base_next = FindBase(prof, max + 1, false);
			if(base_next != null)
			{
				next_sort_id = max + 1;
			}
		}
		else
		{
			next_sort_id = 1;
		}

		if(next_sort_id > 0) // 生成占位符
		{
			// The negative sort_id marks the entry as a placeholder for the next unlockable slot,
			// distinct from real entries.
			list.Add(new PackShenbing.xilian_info(){
				sort_id = - next_sort_id
			});
		}

		xilian_info.infos = list;

		if (XiLianInfoChangeEvent != null)
		{
			XiLianInfoChangeEvent();
		}
	}

	public void SendXiLian(int sort_id, int gold)
	{
		PackShenbing.C2M_SHENBING_XILIAN msg = new PackShenbing.C2M_SHENBING_XILIAN();
		msg.sort_id = sort_id;
		msg.gold_num = gold;
		// Set before sending; RecvXiLian clears it on every reply, including errors.
		is_send_xilian = true;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHENBING_XILIAN, msg);
	}

	public bool is_send_xilian;

	private void RecvXiLian(object obj)
	{
		PackShenbing.M2C_SHENBING_XILIAN msg = obj as PackShenbing.M2C_SHENBING_XILIAN;

		is_send_xilian = false;

		string err_msg = null;

		// On a server error, only the error tip is shown and the refinement data is left
		// unchanged.
		if (msg.err_id != 0)
		{
			err_msg = PluginMM.serverMsgControl.model.GetErrorMsg(msg.err_id);
			BaseMM.notice.ShowTip(err_msg);
			return;
		}
		if (xilian_info == null)
		{
			return;
		}
		_UpdateXiLianInfo(msg.xilians);
	}

	// 确认保留
	public void SendXiLianConfirm(int sort_id, int order_ty)
	{
		PackShenbing.C2M_SHENBING_XILINA_CONFIRM msg = new PackShenbing.C2M_SHENBING_XILINA_CONFIRM();
		msg.sort_id = sort_id;
		// order_ty is sent as the message's order_by.
		msg.order_by = order_ty;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHENBING_XILINA_CONFIRM, msg);
	}

	private void RecvXiLianConfirm(object obj)
	{
		PackShenbing.M2C_SHENBING_XILINA_CONFIRM msg = obj as PackShenbing.M2C_SHENBING_XILINA_CONFIRM;
		if(xilian_info == null)
		{
			return;
		}
		_UpdateXiLianInfo(msg.xilians);
	}

	// 洗炼图纸碎片
	public void SendXiLianBaodi()
	{
		PackShenbing.C2M_SHENBING_XILIAN_BAODI_ACTIVE msg = new PackShenbing.C2M_SHENBING_XILIAN_BAODI_ACTIVE();
		// Cleared before the request, so null means the reply has not arrived yet.
		baodi_info = null;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHENBING_XILIAN_BAODI_ACTIVE, msg);
	}

	private void RecvXiLianBaodi(object obj)
	{
		PackShenbing.M2C_SHENBING_XILIAN_BAODI_ACTIVE msg = obj as PackShenbing.M2C_SHENBING_XILIAN_BAODI_ACTIVE;
		// The whole reply message is kept as the activation state.
		baodi_info = msg;
		if(XiLianBaodiChangeEvent == null)
		{
			return;
		}
		XiLianBaodiChangeEvent();
	}
	// 获取效果值的字符串显示
	public static string GetEffectStr(int own, int quality, object eft_name, object eft_value, object split_ch, 
		bool show_value = true, bool is_only_show_attack_min = false)
	{
		// The owner label is looked up by appending own to a fixed key prefix.
		string own_str = Lang.GetString("SHENGBING_OWN" + own);

		// This effect name is displayed using the formatting for ROLE_ATCSPEED.
		if (eft_name as string == "RIVENGE_HURT_PLUS")
		{
			eft_name = "ROLE_ATCSPEED";
		}
		string eft_str =  EquipUtils.FormatEffectStr_Line
			(eft_name.ToString(), eft_value.ToString(), null, "#bdc5ec", is_only_show_attack_min, true, true, show_value);
		var quality_style = EntityUtils.GetColorStyleByQuality(quality);

		string result = own_str + split_ch + eft_str;
		
		// For EXSUCK_HURT or names starting with MAX, the owner prefix and separator are dropped
		// and only the effect text is kept.
		if ((eft_name as string == "EXSUCK_HURT") || (eft_name as string).StartsWith("MAX"))
		{
			result = eft_str;
		}
		// The whole line is coloured by quality, whichever branch built it.
		result = HtmlUtils.SetColor(result, quality_style);
		return result;
	}

	public static string GetEffectStr(System.Object eft, object split_ch)
	{
		// Unpacks a refinement effect into the full overload, leaving show_value and
		// is_only_show_attack_min at their defaults.
		return GetEffectStr((eft as PackShenbing.xilian_effects).own,
		                    (eft as PackShenbing.xilian_effects).quality,
		                    (eft as PackShenbing.xilian_effects).effect_type,
		                    (eft as PackShenbing.xilian_effects).effect_value.ToString(),
		                    split_ch);
	}

	// 保存洗炼属性
	public void SendSaveResult(int sort_id, int order_by)
	{
		PackShenbing.C2M_SHENBING_XILIAN_SAVE msg = new PackShenbing.C2M_SHENBING_XILIAN_SAVE();
		msg.sort_id = sort_id;
		msg.order_by = order_by;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHENBING_XILIAN_SAVE, msg);
	}

	private void ON_M2C_SHENBING_XILIAN_SAVE(object obj)
	{
		PackShenbing.M2C_SHENBING_XILIAN_SAVE msg = obj as PackShenbing.M2C_SHENBING_XILIAN_SAVE;
		if(xilian_info != null)
		{
			_UpdateXiLianInfo(msg.xilians);
		}
		// The tip is shown even when xilian_info is null and the update is skipped.
		BaseMM.notice.ShowTip(Lang.GetString("SHEN_BING_XILIAN_OK_SAVE"));
	}

	// 覆盖
	public void ConfirmSave(int sort_id, int order_by)
	{
		PackShenbing.C2M_SHENBING_XILIAN_CONFIRM_FROM_SAVE msg = new PackShenbing.C2M_SHENBING_XILIAN_CONFIRM_FROM_SAVE();
		msg.sort_id = sort_id;
		msg.order_by = order_by;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHENBING_XILIAN_CONFIRM_FROM_SAVE, msg);
	}

	private void ON_M2C_SHENBING_XILIAN_CONFIRM_FROM_SAVE(object obj)
	{
		PackShenbing.M2C_SHENBING_XILIAN_CONFIRM_FROM_SAVE msg = obj as PackShenbing.M2C_SHENBING_XILIAN_CONFIRM_FROM_SAVE;
		if(xilian_info != null)
		{
			_UpdateXiLianInfo(msg.xilians);
		}
		// Shows the same tip as a plain save.
		BaseMM.notice.ShowTip(Lang.GetString("SHEN_BING_XILIAN_OK_SAVE"));
	}

	// 放弃
	public void RemoveSave(int sort_id, int order_by, int has_num)
	{
		PackShenbing.C2M_SHENBING_XILIAN_REMOVE_SAVE msg = new PackShenbing.C2M_SHENBING_XILIAN_REMOVE_SAVE();
		msg.sort_id = sort_id;
		msg.order_by = order_by;
		// has_num is passed through unchanged alongside the slot and order.
		msg.has_num = has_num;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHENBING_XILIAN_REMOVE_SAVE, msg);
	}

	private void ON_M2C_SHENBING_XILIAN_REMOVE_SAVE(object obj)
	{
		PackShenbing.M2C_SHENBING_XILIAN_REMOVE_SAVE msg = obj as PackShenbing.M2C_SHENBING_XILIAN_REMOVE_SAVE;
		if(xilian_info != null)
		{
			_UpdateXiLianInfo(msg.xilians);
		}
	}
	// 屯噬特效开关的回应
	private void RecvTunshiSwitch(object obj)
	{
		PackShenbing.M2C_SHENBING_TUNSHI_SWITCH msg = obj as PackShenbing.M2C_SHENBING_TUNSHI_SWITCH;
		// Patches only the flag in place, without a full ParseInfo. InfoChangeEvent still fires
		// when info is null.
		if (info != null)
			info.info.ts_close = msg.ts_close;
		if (InfoChangeEvent != null)
			InfoChangeEvent();
	}

	// 屯噬

	public void ShowTunshiEffect(bool b)
	{
		PackShenbing.C2M_SHENBING_TUNSHI_SWITCH msg = new PackShenbing.C2M_SHENBING_TUNSHI_SWITCH();
		// The flag is inverted: showing the effect (b true) sends ts_close false.
		msg.ts_close = !b;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SHENBING_TUNSHI_SWITCH, msg);
	}


}
