/*
 * Drives a panel for rerolling the effects of a divine weapon. On init it builds a 3D scene room,
 * subscribes to two model events and requests data. Those events redraw a left list of entries and
 * a right side showing the selected entry's title, guarantee progress, rolled effects, model
 * preview and material count. Nearly every redraw goes through UpdateCurSel, which re-reads the
 * left selection and refreshes the _cur_ fields, so code reads those fields only after it returns
 * true. Clicks pass the current entry and the chosen effect's list index to the plugin or model.
 */
using System;
using System.Collections.Generic;
using mygui2;
using entity;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using PackShenbing;

//神兵洗练面板
class ShenBingXiLianLogic : UILogic
{
	List _left_list;
	ToggleGroup _left_group;
	List _attr_list;
	GameObject _baodi_info;
	 
	GuiSceneRoom _room;
	GameObject _tai;
	obj.ItemAppear _appear;

	/// <summary>
	/// Selected entry and its three lookup records, always reassigned together by UpdateCurSel.
	/// </summary>
	xilian_info _cur_info;
	ShenbingBase _cur_sbase;
	EquipBase _cur_ebase;
	ShenbingXilianBase _cur_xbase;

    protected override void OnInit()
    {	
		_left_list = FindChild<List>("left/list",false,true);
		_left_group = _left_list.GetComponent<ToggleGroup>();

		RawImage image = FindChild<RawImage>("miao/tai/rooms",false,true);
		_room = CustomRoom.CreateRoom<GuiSceneRoom>("ShenBingXiLian");
		// UpdateRoom returns early while the room is loading, so this load event is what shows the
		// model when a selection already exists.
		_room.OnRoomLoadEvent += UpdateRoom;
		_room.LoadScene("shenbing_demo_room");
		_room.SetImage(image);

		_baodi_info = FindChild("right/up/baodi_info",false,true);

		// Both handlers are removed in OnTerm; keep the pairs matched so a closed panel is not
		// redrawn.
		PluginMM.shenbing.model.XiLianInfoChangeEvent += UpdateUI;
		PluginMM.shenbing.model.XiLianBaodiChangeEvent += UpdateBaodi;
		PluginMM.shenbing.model.SendGetXiLianInfo(true);
	}

    protected override void OnTerm()
    {
		PluginMM.shenbing.model.XiLianInfoChangeEvent -= UpdateUI;
		PluginMM.shenbing.model.XiLianBaodiChangeEvent -= UpdateBaodi;
		if (_appear != null)
		{
			_appear.Destroy(false);
			_appear = null;
		}

		if (_room != null)
		{
			_room.Destroy();
			_room = null;
		}
    }

    protected override void OnShow()
    {
    	//可能正好刷新完 发个请求
    	PluginMM.shenbing.model.SendXiLianBaodi();

		UpdateUI();

    	// On the first show, nothing is selected yet, so it defaults to the first entry and fills
    	// the right side directly.
    	if (!_left_group.HasSelection())
    	{
    		_left_group.SelectItemByIndex(0);
    		UpdateRightSide();
    	}
    }

    protected override void OnChange(string id)
    {
    	// Only changes coming from the left toggle group refresh the right side; change events
    	// from other controls are ignored.
    	if (_cur_sender != _left_group)
    		return;
    	UpdateRightSide();
    }

    // 控制模型旋转
    protected override void OnDrag(string id)
    {
    	if (id != "miao/tai/rooms")
    		return;

    	if (_tai == null)
    		return;

    	DragEventData drag_data = _cur_event_data.drag_data;
		Vector2 dir = drag_data.GetDeltaDragRate();
		// The horizontal drag rate is scaled to degrees, so a rate of 0.5 turns the platform by
		// -90 degrees about the vertical axis.
		float angleV = -dir.x * 180;
		_tai.transform.Rotate(Vector3.up, angleV);
    }

    protected override void OnClick(string id)
    {
	    if (id == "title/close")
	    {
			ShenBingSaveResultPanel.ShowResultPanel(_cur_info.sort_id);
	    	return;
    	}

		if (id == "right/down/assurance/btn0/chaos_effect")
		{
			PluginMM.shenbing.XiLian(_cur_info);
			return;
		}

		if (id == "right/down/saved/confirm_btn")
		{
			xilian_effects eft = mygui_ext.FindData<xilian_effects>(_cur_sender);
			if (eft == null)
				return;
			
			// The effect's position in chaos_effects is what gets sent, so the rendered list and
			// this list must stay in the same order.
			int idx = _cur_info.chaos_effects.IndexOf(eft);
			// The save request is only sent if the player accepts the yes/no dialog shown below.
			Action fun = delegate()
				{
					PluginMM.shenbing.model.SendSaveResult(_cur_info.sort_id, idx);
				};
			string title = "";
			CommonMessagePanel.ShowYesNo(title, Lang.GetString("ShenBingXiLian_SaveTips",
				TipsUtils.GetConsumeTips(PluginMM.equipControl.model.GetEquipPrice("xilian_save_price",99999),true)),fun, null);
			return;
		}

		if (id == "right/down/assurance/confirm_btn")
		{
			xilian_effects eft = mygui_ext.FindData<xilian_effects>(_cur_sender);
			if (eft == null)
				return;

			int idx = _cur_info.chaos_effects.IndexOf(eft);
			PluginMM.shenbing.XiLianConfirm(_cur_info, idx);
			return;
		}
    }

    void UpdateUI()
    {
    	ShenBingXiLianInfo xi_info = PluginMM.shenbing.model.xilian_info;
    	if (xi_info == null)
    		return;
    	if (!Visible)
    		return;
    	UpdateLeftList(xi_info);
    	UpdateRightSide();
    }

    void UpdateBaodi()
    {
    	if (!Visible)
    		return;
    	if (!UpdateCurSel())
    		return;

		xilian_boadi boadi_info = null;
		M2C_SHENBING_XILIAN_BAODI_ACTIVE active = PluginMM.shenbing.model.baodi_info;
		// The guarantee counts as inactive when there is no data or the time is outside the
		// window. With start 100 and end 200, only a time from 101 to 199 shows progress.
		bool timeup = active == null;
		if (!timeup)
		{
			int now = TimeUtils.GetServerTimeSec();
			timeup = now >= active.end_time;
			if (!timeup)
			{
				timeup = now <= active.start_time;
			}
		}

		if (!timeup)
		{
			// Picks the guarantee record whose sort_id matches the selected entry.
			boadi_info = active.baodis.Find(x => { return x.sort_id == _cur_info.sort_id; });
		}

		_baodi_info.SetActive(boadi_info != null);

		if (boadi_info == null)
			return;

		float rate = MathUtils.GetRate(boadi_info.now_cnt, boadi_info.baodi_cnt);
		// The bar is scaled horizontally by the rate, leaving its height unchanged.
		mygui_ext.FindChild(_baodi_info, "info/time_line/speed_bar",false,true).transform.localScale = new Vector3(rate,1,1);

		// The rate is turned into a rounded percent, so 0.456 is shown as 46.
		int rate100 = Mathf.RoundToInt(rate*100f);
		string str = Lang.GetString("ShenBingXiLian_baodi", rate100);
		mygui_ext.SetText(_baodi_info, "info/form/text", str);
    }

    void UpdateLeftList(ShenBingXiLianInfo info)
    {
		_left_list.UpdateItems(info.infos, UpdateLeftItem);
    }

    void UpdateLeftItem(GameObject go, xilian_info data)
    {
		string str;
		string icon;
		// Positive sort_id entries show their added effect, or a gray placeholder when it is
		// missing. Other entries show a gray label numbered by the negated id, so -3 uses icon
		// num2_3.
		if (data.sort_id > 0)
		{
			icon = string.Format("ShenBing/num1_{0}",data.sort_id);
	    	if (data.addi_effect == null || string.IsNullOrEmpty(data.addi_effect.effect_type))
	    	{
	    		str = Lang.GetString("ShenBingXiLian_a_name");
	    		str = HtmlUtils.SetColor(str, TextStyleId.GRAY);
	    	}
	    	else
	    	{
	    		str = ShenBingModel.GetEffectStr(data.addi_effect,"·");
	    	}
		}
		else
		{
			int level = -data.sort_id;
			icon = string.Format("ShenBing/num2_{0}",level);
			str = Lang.GetString("ShenBingXiLian_b_name", level);
			str = HtmlUtils.SetColor(str, TextStyleId.GRAY);
		}

		// The entry is stored on the item object; OnClick reads effect data back the same way with
		// FindData.
		mygui_ext.SetData(go, data);
		mygui_ext.SetSprite(go, "num/icon", icon);
		mygui_ext.SetText(go, "name", str);
    }

    bool UpdateCurSel()
    {
    	_cur_info = _left_group.GetSelectedItemData() as xilian_info;
    	if (_cur_info == null)
    		return false;

    	// The absolute value is used for the base lookups, so -3 and 3 resolve to the same
    	// records.
    	int shen_bing_id = _cur_info.sort_id;
    	if (shen_bing_id < 0)
    		shen_bing_id = -shen_bing_id;

    	// The close button opens the save result panel and is enabled only for entries with a
    	// positive sort_id.
    	FindChild("title/close",false,true).GetComponent<Button>().interactable = _cur_info.sort_id > 0;

    	int prof = PluginMM.role.model.role.prof;
        _cur_sbase = ShenBingModel.FindBase(prof, shen_bing_id, true);
        _cur_ebase = DB.EquipBaseMap[_cur_sbase.shenbing_equip_id];
        _cur_xbase = DB.ShenbingXilianBaseMap[shen_bing_id];
    	return true;
    }

    void UpdateRightSide()
    {
		if (!UpdateCurSel())
			return;

		SetText("right/up/name",_cur_ebase.title);
		SetText("right/up/level_title/text",_cur_xbase.intro);

		UpdateBaodi();
		UpdateRoom();

		List<xilian_effects> chaos_effects = _cur_info.chaos_effects;
		bool is_next = chaos_effects == null? false : chaos_effects.Count > 0;
		base.SetActive("right/down/assurance/btn0/vip/msg", is_next);
		if (is_next)
		{
			FindChild<List>("right/down/assurance/effect",false,true).UpdateItems(chaos_effects, UpdateChaosEffectItem);
		}

		UpdateNeedEquip();
    }

    void UpdateRoom()
    {
    	if (!Visible)
    		return;

    	if (!UpdateCurSel())
    		return;

    	if (_room.IsLoading)
    		return;

		int base_id;
		int level;
    	EquipUtils.GetShenbingBianxingInfo(_cur_ebase.id, out level, out base_id);

    	// The preview is created once, under the "tai" child named by profession, so prof 2 uses
    	// "node2". Setting _tai here is also what enables drag rotation.
    	if (_appear == null)
    	{
    		_tai = _room.FindObject("tai");
    		int prof = PluginMM.role.model.role.prof;
    		string str_node = "node" + prof;
    		GameObject node = mygui_ext.FindChild(_tai, str_node, false, true);
        	_appear = new obj.ItemAppear();
        	_appear.Init(node, true);
    	}

        ItemAppearData _data = new ItemAppearData();
		_data.res_id = base_id;
		// The particle id is derived from the model id, so 1234 gives 123401.
		_data.partical_id = base_id * 100 + 1;
        _appear.SetData(_data, null);
    }

    void UpdateChaosEffectItem(GameObject go, xilian_effects eft)
    {
    	mygui_ext.SetData(go, eft);
		string str = ShenBingModel.GetEffectStr(eft, "、");
		mygui_ext.SetText(go, "name", str);

    	bool is_save = false;
    	bool can_save = true;

    	// Below the VIP level that opens saving, can_save is false and is_save stays false.
    	if (PluginMM.role.model.role.vip >= PluginMM.shenbing.GetSaveOpenVipLevel(1))
    	{
    		if (_cur_info.save_effects != null)
    		{
    			foreach (var item in _cur_info.save_effects)
    			{
    				// Counts as saved when a saved effect with the same owner and type has a value
    				// at least as high. The added effect is then checked the same way.
    				if (item.own != eft.own || item.effect_type != eft.effect_type)
    					continue;
    				if (item.effect_value >= eft.effect_value)
    					is_save = true;
    			}
    		}

    		if (!is_save && _cur_info.addi_effect != null
    			&& _cur_info.addi_effect.own == eft.own
    			&& _cur_info.addi_effect.effect_type == eft.effect_type
    			&& _cur_info.addi_effect.effect_value >= eft.effect_value)
    		{
    			is_save = true;
    		}
    	}
    	else
    	{
    		can_save = false;
    	}

		// The save button needs both saving unlocked and no match. The confirm button is hidden
		// only when a match exists.
		mygui_ext.SetActive(go, "right/down/saved/confirm_btn", !is_save && can_save, true);
		mygui_ext.SetActive(go, "right/down/assurance/confirm_btn", !is_save, true);
    }

    void UpdateNeedEquip()
    {
		GameObject root1 = FindChild("content1",false,true);
		int equip_base_id, need_count, had_count;
		equip_base_id = _cur_xbase.xilian_equip_id;
		need_count = _cur_xbase.xilian_equip_num;
		had_count = PluginMM.packageControl.model.GetEquipNumberByID(equip_base_id, false);

		EquipBase ebase = DB.EquipBaseMap[equip_base_id];

		RawImage image = mygui_ext.FindChild<RawImage>(root1, "icon", false, true);
		mygui_ext.SetRawImage(image, ebase.pic_id.ToString());
		mygui_ext.SetTips(image, ebase);

	    Text count = mygui_ext.FindChild<Text>(root1, "haveneedNum", false, true);
				
		count.text = string.Format("{0}/{1}", had_count, need_count);

		// The count is green once the player has enough, so 5/5 is green and 3/5 is red.
		count.color = TextStyleUtils.GetColor(had_count >= need_count ? TextStyleId.GREEN1 : TextStyleId.RED);
	}
}
