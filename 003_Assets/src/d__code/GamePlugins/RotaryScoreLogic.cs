/*
 * Displays one score dial per sort, plus today's score, the remaining activity time and how many
 * of the consumable item the player owns. Showing the panel requests fresh data from the model and
 * redraws. Model events either redraw the panel or, when an action result arrives, animate that
 * sort's needle before redrawing. Clicking turn_btn checks that the dial is not full, builds a
 * cost prompt and, on confirmation, sends the action. The spin animation and SetRotaryItemData
 * compute the needle angle with the same formula, so the animated needle stops where the redraw
 * puts it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UI = UnityEngine.UI;

//玩家评分
class RotaryScoreLogic : mygui2.UILogic
{
	private RotaryScoreControl _ctrl;
	public OpeActivityMenu cur_opeinfo;
	
	/// <summary>
	/// Must stay paired with the unsubscriptions in OnTerm, or the model keeps calling handlers on
	/// a terminated panel.
	/// </summary>
	protected override void OnInit()
	{
		
		_ctrl.model.RotaryScoreInfoUpEvent += RotaryScoreInfoUpEvent;
		_ctrl.model.RotaryScoreActionEvent += RotaryScoreActionEvent;
	}

	protected override void OnShow()
	{
		// UpdateUI draws whatever data is already cached, or hides everything if there is none;
		// the reply to this request arrives through RotaryScoreInfoUpEvent.
		_ctrl.model.SendGetRotaryScoreInfo();
		UpdateUI();
	}

	protected override void OnHide()
	{
		
	}

	protected override void OnTerm()
	{
		
		_ctrl.model.RotaryScoreInfoUpEvent -= RotaryScoreInfoUpEvent;
		_ctrl.model.RotaryScoreActionEvent -= RotaryScoreActionEvent;
	}

	protected override void OnClick( string id )
	{
		if( id == "suc_rule_btn" )
		{
			_ctrl.ShowRotaryScorePreviewPanel();
		}		
		else if( id == "turn_btn" )
		{
			// DoZhuanDong reads the RotaryJiFen row that SetRotaryItemData attached to the clicked
			// button.
			DoZhuanDong();
		}		
		else if( id == "buy_btn" )
		{
			PluginMM.shop.ShowPanel("701002", 0);
		}
	}

	/// 积分发生变化
    private void RotaryScoreInfoUpEvent()
    {
    	UpdateUI();
    }	

	/// 开始转动外盘
	private void RotaryScoreActionEvent( int sort_id )
	{
		// A hidden panel skips the animation, and no redraw happens here.
		if( !Visible ) return;

    	StartTask("Play_Effect_Tag", PlayRotaryEffect(sort_id));
	}	

	IEnumerator PlayRotaryEffect(int sort_id)
	{	
		PackRotaryJiFen.RotaryJiFenDetail rotary_score = null;
		UI.List _list = FindChild<UI.List>("idList_Prizes",false,true);		
		RectTransform _rect = null;

		//开始搜索要转动的项
		for(int i = 0; i < _list.ItemCount; i++)
		{
			var _item = _list.GetItem(i);				
			// Items were tagged with their sort_id in SetRotaryItemData; if several match, the
			// last one wins.
			if(Convert.ToInt32(mygui_ext.GetData(_item)) == sort_id)
			{
				_rect = _item.FindChild<RectTransform>("img_ZhuanPan",false,true);
			}
		}
		// With no matching dial there is nothing to animate, so the panel just redraws.
		if(_rect == null)
		{
			UpdateUI();
			yield break;
		}

		rotary_score = _ctrl.model.rotary_score_data.detail_dic[sort_id];
		entity.RotaryJiFen rotary_jifen = DB.RotaryJiFenList.Find(x=>x.sort_id == sort_id && x.rotary_level == rotary_score.rotary_level);
		// Example: odds_start 1 and odds_end 4 give 4 slots and an offset of 45; odds_value 3
		// gives 45 + 180 = 225, which is mirrored to 135 because there are more than 2 slots. With
		// 2 slots the angle is 90 or 270 and is not mirrored.
		int rotary_count = rotary_jifen.odds_end - rotary_jifen.odds_start + 1;					
		float rotary_offset = 180.0f / rotary_count;					
		//最后要停下的角度
		float end_angle = rotary_offset + rotary_offset * 2 * (rotary_score.odds_value - rotary_jifen.odds_start);
		if(rotary_count > 2) end_angle = 360f - end_angle;

		// Speeds are in degrees per millisecond because delta_time is server milliseconds;
		// acceleration reaches max_speed after 800 ms and deceleration falls back to start_speed
		// over 380 ms.
		float start_speed = 0.225f;
		float max_speed = 0.72f;
		float add_speed = (max_speed - start_speed) / 800f;
		float sub_speed = (max_speed - start_speed) / 380f;
		float rotary_angle = 0f;
		float rotary_speed;
		// Each pass counts the angle down to 0, the first from the current z and later ones from
		// 360 plus the overshoot; a needle starting at or below 120 gets one extra full turn
		// before the final pass.
		int level_count = _rect.localEulerAngles.z <= 120f ? 5 : 4;
		int stop_level = _rect.localEulerAngles.z <= 120f ? 4 : 3;
		long start_time = TimeUtils.GetServerTimeMs();
		long slow_time = 0;

		for(int now_level = 0; now_level < level_count; now_level++)
		{
			rotary_angle = now_level == 0 ? _rect.localEulerAngles.z : 360f + rotary_angle;
			long last_time = TimeUtils.GetServerTimeMs();
			while(rotary_angle > 0f)
			{
				yield return null;
				long now_time = TimeUtils.GetServerTimeMs();
				long delta_time = now_time - last_time;
				last_time = now_time;
				//先慢慢加速
				rotary_speed = start_speed + add_speed * (now_time - start_time);
				if(rotary_speed > max_speed) rotary_speed = max_speed;
				//快到终点时慢慢减速
				if(now_level == stop_level || (end_angle >= 120f && now_level == stop_level - 1 && rotary_angle <= 240f - (360f - end_angle)))
				{
					// slow_time is taken once, at the first slowing frame, so the deceleration
					// ramp is continuous across passes.
					if(slow_time == 0) slow_time = now_time;
					rotary_speed = max_speed - sub_speed * (now_time - slow_time);
					if(rotary_speed < start_speed) rotary_speed = start_speed;
				}
				rotary_angle -= rotary_speed * delta_time;
				// Clamping lands the needle exactly on end_angle before the loop breaks.
				if(now_level == stop_level && rotary_angle <= end_angle) rotary_angle = end_angle;
				_rect.localEulerAngles = new Vector3(0f,0f,rotary_angle);
				if(now_level == stop_level && rotary_angle <= end_angle) break;
			}
		}
		//更新界面数据
		UpdateUI();
	}	

	/// 显示玩家评分信息
	public void UpdateUI()
    {
		if(!Visible) return;

    	var go_top = FindChild("img_CarRotaryScorePanel",false,true);		
		if(null == _ctrl.model.rotary_score_data)
		{
			// Without data, every child is hidden and nothing else is drawn.
			mygui_ext.SetChildsActiveIfNeed(this.gameObject, false);
			return;
		}		

		mygui_ext.SetChildsActiveIfNeed(this.gameObject, true);
		UpdateTimeOutUI(go_top);//检查是否开启了活动
		UpdateScoreInfoUI(go_top);//更新玩家当前积分		
		UpdateRotarysUI();//更新外环玩法的
		UpdateConsumeUI();//更新道具消耗面板
    }

    /// 更新时间信息
    private void UpdateTimeOutUI(GameObject go_top)
    {
    	var go_TimeOut = go_top.FindChild("img_TimeOut",false,true);
		go_TimeOut.SetActiveIfNeed(true);
    	// Under 4 days left, a countdown refreshes every 0.5 s through GetTimeoutText; otherwise
    	// whole days are shown, because integer division turns 5.5 days into 5.
    	if(cur_opeinfo.etime - TimeUtils.GetServerTimeSec() < 4 * 24 * 3600) 
		{
			go_TimeOut.FindChild<UI.Text>("text_Time3",false,true).SetDynText(new mygui2.GetDynTextHandler(GetTimeoutText), 
					cur_opeinfo.etime,0.5f);
		}		
		else
		{
			go_TimeOut.SetText(
					(cur_opeinfo.etime - TimeUtils.GetServerTimeSec())/ 24 / 3600 + Lang.GetString("ui_fgzrotary_score_panel_str3"));			
		}
    }

    /// 更新玩家评分积分
    private void UpdateScoreInfoUI(GameObject go_top)
    {
    	var go_score = go_top.FindChild("text_JiFen",false,true);    	
		go_score.FindChild("text_Num",false,true).SetText(_ctrl.model.rotary_score_data.jifen_today.ToString());
    	go_score.FindChild("text_Name",false,true).SetText(Lang.GetString("ui_fgzrotary_score_panel_str1"));
    }

	/// 更新积分转动盘
    private void UpdateRotarysUI()
    {
    	var _list = base.FindChild<UI.List>("idList_Prizes",false,true);
		// Calls SetRotaryItemData once per detail entry.
		_list.UpdateItems<PackRotaryJiFen.RotaryJiFenDetail>(_ctrl.model.rotary_score_data.detail_list, SetRotaryItemData);
    }

    //设置每个转盘的名称、刻度、指针和等级
    void SetRotaryItemData(GameObject go_item, PackRotaryJiFen.RotaryJiFenDetail item_data)
	{
		mygui_ext.SetText(go_item.FindChild("text_Name",false,true), Lang.GetString("ui_rotary_score_sort_"+item_data.sort_id, Lang.GetString("ui_prize_sort_"+item_data.sort_id)));
        var rotary_jifen = DB.RotaryJiFenList.Find(x=>x.sort_id == item_data.sort_id && x.rotary_level == item_data.rotary_level);
		var rotary_count = rotary_jifen.odds_end - rotary_jifen.odds_start + 1;
		// The divider and reward-label images are picked by slot count, so every count in the
		// table needs matching assets.
		mygui_ext.SetRawImage(go_item.FindChild("img_AverageDivider",false,true), "GUIT_UI_Divider" + rotary_count);
		var rotary_offset = 180f / rotary_count;
		// Same formula as in PlayRotaryEffect; change both together.
		var rotary_angle = rotary_offset + rotary_offset * 2 * (item_data.odds_value - rotary_jifen.odds_start);
		if(rotary_count > 2) rotary_angle = 360f - rotary_angle;
		go_item.FindChild<RectTransform>("img_ZhuanPan",false,true).localEulerAngles = new Vector3(0f, 0f, rotary_angle);
		
		var go_rewards = go_item.FindChild("img_Rewards",false,true);
		// Every label group is hidden, then only the one for this slot count is shown; labels
		// 1..count read odds_start..odds_end.
		mygui_ext.SetChildsActiveIfNeed(go_rewards, false);
		var go_lan = go_rewards.FindChild("tran_Rewards"+rotary_count,false,true);
		go_lan.SetActive(true);
		//显示每个刻度的值
		for(int i = 1; i <= rotary_count; i++)
		{
			var item = go_lan.FindChild("label_Rewards"+i,false,true);
			mygui_ext.SetText(item, (i + rotary_jifen.odds_start - 1).ToString());
		}
		mygui_ext.SetText(go_item.FindChild("img_JiFenLevel",false,true), "LV."+item_data.rotary_level);
		// These tags are read back by DoZhuanDong (row) and PlayRotaryEffect (sort_id).
		mygui_ext.SetData(go_item.FindChild("turn_btn",false,true), rotary_jifen);
		mygui_ext.SetData(go_item, item_data.sort_id);
	}	

	/// 检测时间信息
    private static string GetTimeoutText(object text, object data)
    {
        // data is the end time in seconds; once it has passed, a fixed string replaces the
        // countdown.
        var timeout = Convert.ToInt32(data);
        var time = timeout - TimeUtils.GetServerTimeSec();
        return time > 0 ? TimeUtils.Format_Time_By_Seconds(time, true) : Lang.GetString("ui_hdact_no_jx");
    }

    /// 更新消耗道具面板
    private void UpdateConsumeUI()
    {
        // The same item id is hard-coded in DoZhuanDong.
        var _equip = DB.EquipBaseMap[21011128];//外环道具ID
		GameObject _go = FindChild("img_CarRotaryScorePanel_item",false,true);
		mygui_ext.SetRawImage(_go.FindChild("GUIT_UI_DaoJu001",false,true), _equip.pic_id.ToString());
		var _item_num = PluginMM.packageControl.model.GetEquipNumberByID(_equip.id);
		// Cyan when at least one is owned, red at zero.
		_go.FindChild("text_num",false,true).SetTextAndStyle(Lang.GetString("ui_zhuandong_lack_hint", "", _item_num),_item_num > 0 ? 
				UI.TextStyleId.S_CYAN_STROKE_13 :UI.TextStyleId.S_RED_STROKE_13);		
    }

	/// 发送转动外环协议
	void DoZhuanDong()
	{
		var rotary_jifen_base = mygui_ext.GetData(_cur_sender) as entity.RotaryJiFen;
		string info;
		var _equip_id = 21011128;//外环道具id
		var have_num = PluginMM.packageControl.model.GetEquipNumberByID(_equip_id);
		var need_num = rotary_jifen_base.cost_equip_num;
	
		//判断活动是否满级
		var tt = rotary_jifen_base.odds_end <= _ctrl.model.rotary_score_data.detail_dic[rotary_jifen_base.sort_id].odds_value;
		if(tt)
		{
			BaseMM.notice.ShowTip(Lang.GetString("ui_event_full_level"));
			return;
		}
		var _equip = DB.EquipBaseMap[_equip_id];
		var itemName = Lang.GetString("ui_rotary_score_sort_"+rotary_jifen_base.sort_id, Lang.GetString("ui_prize_sort_"+rotary_jifen_base.sort_id));
		if(have_num < need_num)
		{
			// When short of items and this function is open, the shop tip replaces the prompt.
			if(IsFuncOpen(FuncOpen.random_num_activity))
			{
				PluginMM.shop.model.GoActiveShopTip(_equip_id);
				return;
			}
			if(have_num > 0)
			{
				// Only the shortfall is priced, e.g. need 3, have 1, price 50 gives 100.
				info = Lang.GetString("ui_zhuandong_consume_hint", Lang.GetString("ui_zhuandong_lack_hint", _equip.title, have_num) + Lang.GetString("JinBi") + TipsUtils.GetConsumeTips(PluginMM.equipControl.model.GetEquipPrice(_equip_id) * (need_num - have_num), true), itemName);
			}
			else
			{
				info = Lang.GetString("ui_zhuandong_consume_hint", TipsUtils.GetConsumeTips(PluginMM.equipControl.model.GetEquipPrice(_equip_id) * need_num, true), itemName);
			}
		}
		else
		{
			info = Lang.GetString("ui_zhuandong_consume_hint", Lang.GetString("ui_zhuandong_lack_hint", _equip.title, need_num), itemName);
		}
		CommonMessagePanel.ShowYesNo("", info, () => 
		{
			// Sent only on confirmation; the result returns through RotaryScoreActionEvent, which
			// starts the animation.
			_ctrl.model.SendRotaryScoreAction(rotary_jifen_base.sort_id);
		}, null, "ui_zhuandong_btn");
	}
}
