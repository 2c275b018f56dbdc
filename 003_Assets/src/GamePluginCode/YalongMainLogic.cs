/*
 * Shows one role's yalong collection, selected by Gcid, as a selectable list with a detail view of
 * the chosen entry: name, quality, fight capacity, tianfu effect, skill, growth stats and a 3D
 * model preview. OnInit creates the list, toggle groups and preview room, so it must run before
 * OnShow. OnShow loads the data, and for the main role it subscribes to model events that call
 * back into UpdateUI and UpdatePackSize. UpdateUI rebuilds the list, then UpdateSelectDragon fills
 * the detail view for _selected_dragon_id. The stats text has two modes, switched by
 * _show_shuxing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using mygui2;
using entity;

public class YalongMainLogic : UILogic
{
	/// <summary>
	/// Id of the role whose data is shown; set it before the panel is shown, since OnShow reads it.
	/// </summary>
	public ulong Gcid;

	private bool _is_main_role;
	/// <summary>
	/// Data fetched in OnShow; every update method reads it, and none of them checks it for null.
	/// </summary>
	private PackYalong.M2C_YALONG_GET_INFO _yalong;
	private GuiAppearRoom _dragon_room;
	private ToggleGroup _toggle;
	private ToggleGroup _toggle_shuxing;
	private UnityEngine.UI.List _item_list;
	/// <summary>
	/// Id of the selected entry, where 0 means none is selected yet; OnChange sets it from the name
	/// of the clicked item.
	/// </summary>
	private int _selected_dragon_id;
	/// <summary>
	/// True shows the combined effect string; false shows six colour-graded growth lines.
	/// </summary>
	private bool _show_shuxing;
	
	protected override void OnInit ()
	{
		_item_list = FindChild<UnityEngine.UI.List>("panel/dragon_list");
		_toggle = FindChild<ToggleGroup>("panel/dragon_list");
		_toggle_shuxing = FindChild<ToggleGroup>("panel/right_bg/radiogroup2");
		// The room renders the model into the RawImage, and the touch area lets the user drag the
		// model. -45 is also the rotation UpdateSelectDragon restores whenever the model changes.
		_dragon_room = CustomRoom.CreateRoom<GuiAppearRoom>("panel/model_img");
		_dragon_room.SetImage (FindChild<RawImage>("panel/model_img"));
		_dragon_room.SetTouchArea(FindChild("panel/touch_area"));
		_dragon_room.SetCameraAdjust(0.28f, 0.59f, 3.6f);
		_dragon_room.ViewType = AppearViewType.All;
		_dragon_room.RotateY = (-45.0f);
	}
	
	protected override void OnTerm ()
	{
		if(_dragon_room)
		{
			_dragon_room.Destroy();
			_dragon_room = null;
		}
	}
	
	protected override void OnShow ()
	{
		// Selecting index 0 matches _show_shuxing being true, so the radio group and the text mode
		// start in step.
		_show_shuxing = true;
		FindChild<ToggleGroup>("panel/right_bg/radiogroup2").SelectItemByIndex(0);
		_yalong = PluginMM.other_role.model.GetYalong(Gcid);
		if(_yalong == null)
		{
			Log.LogError("异兽数据为空");
			return;
		}
		// Only the main role gets live updates, the train and history buttons, the pack-size
		// counter and the expand button.
		_is_main_role = Gcid == PluginMM.role.model.role.gcid;
		if(_is_main_role)
		{
			// Each subscription here needs the matching removal in OnHide; otherwise a second
			// OnShow would add the handlers twice.
			PluginMM.yalong.model.EventYalongListUpdate += UpdateUI;
			PluginMM.yalong.model.EventProssessUpdate += UpdateUI;
			PluginMM.yalong.model.EventPosSizeUpdate += UpdatePackSize;
		}
		_selected_dragon_id = 0;
		UpdateUI();
	}
	
	protected override void OnHide ()
	{
		if(!_is_main_role)
		{
			return;
		}
		PluginMM.yalong.model.EventYalongListUpdate -= UpdateUI;
		PluginMM.yalong.model.EventProssessUpdate -= UpdateUI;
		PluginMM.yalong.model.EventPosSizeUpdate -= UpdatePackSize;
	}
	
	public void UpdateUI()
	{
		UpdateDragonList();
		SetActive("panel/bottom/train_btn", _is_main_role);
		SetActive("panel/bottom/history_btn", _is_main_role);
		if(_is_main_role)
		{
			UpdatePackSize();
		}
		// Other roles never see the expand button; for the main role it shows only when
		// HasBetterFushen is true.
		if(!_is_main_role)
		{
			SetActive("panel/pos_size_img/expand_btn", false);
			return;
		}
		SetActive("panel/pos_size_img/expand_btn", PluginMM.yalong.HasBetterFushen());
	}

	void UpdatePackSize()
	{
		// Shows used slots over capacity, for example 12/40.
		SetText("panel/pos_size_img/posNum", string.Format("{0}/{1}", _yalong.yalongs.Count, _yalong.pos_size));
	}
	
	void UpdateDragonList()
	{
		List<PackYalong.ChYalong> list;
		// The main role's list is sorted in place and shows every entry; another role's list is
		// filtered to entries that have a possess record.
		if(_is_main_role)
		{
			// 自己的异兽需要排序
			SortYalong();
			list = _yalong.yalongs;
		}
		else
		{
			list = new List<PackYalong.ChYalong>();
			foreach(var a in _yalong.yalongs)
			{
				if(GetFushen(a.id)==null)
				{
					continue;
				}
				list.Add(a);
			}
		}
		_item_list.UpdateItems(list, OnInitDragon, 0);
		// Defaults the selection to the first row, but only when nothing was selected, so a
		// refresh keeps the current choice.
		if(_selected_dragon_id == 0 && list.Count > 0)
		{
			_selected_dragon_id = list[0].id;
		}
		UpdateSelectDragon();
	}
	
	void UpdateSelectDragon()
	{
		if(_selected_dragon_id == 0 && _yalong.yalongs.Count > 0)
		{
			_selected_dragon_id = _yalong.yalongs[0].id;
		}
		// The _toggle highlight and the detail fields below both follow _selected_dragon_id.
		_toggle.SelectItemById(string.Format("({0})", _selected_dragon_id));
		PackYalong.ChYalong chyalong = null;
		foreach(var a in _yalong.yalongs)
		{
			if(a.id == _selected_dragon_id)
			{
				chyalong = a;
				break;
			}
		}
		if(chyalong == null)
		{
			Log.LogError("异兽数据为空");
			return;
		}
		entity.YalongBase eb = DB.YalongBaseMap[chyalong.yalong_id];
		PackYalong.Possess fushen = GetFushen(chyalong.id);
		UpdateShuxing();
		
		GameObject name_node = FindChild("panel/left_bg");
		Text name_text = name_node.FindChild<Text>("jieshao_bg/desc");
		name_text.text = eb.title;
		name_text.color = PetUIExt.GetPetnameColor(eb.quality);
		name_node.FindChild("chengzhang_bg/quality_name").SetText(Lang.GetString("yalong_aptitude", chyalong.aptitude));
		PetUIExt.SetPetQualityIcon(name_node.FindChild("chengzhang_bg/quality"), eb.quality);
		
		GameObject shuxing_node = FindChild("panel/right_bg");
		// Fight capacity is default_fc until the entry has a possess record; from then on the
		// record's value is shown instead.
		int nian = chyalong.default_fc;
		if(fushen != null)
		{
			nian = fushen.fight_capacity;
		}
		shuxing_node.FindChild<ArtText>("capatity_bg/num").text = nian.ToString();
		
		entity.YalongTianfu yalong_tianfu = DB.YalongTianfuMap[chyalong.tianfu];
		int fs_level = 1;
		float value = 0.0f;
		if(fushen != null)
		{
			fs_level = fushen.level;
		}
		// Rows are [level, value] pairs scanned in order; the last row whose level is at most
		// fs_level wins. With rows [1,5],[3,8],[5,12] and fs_level 4 the value is 8. This assumes
		// the rows are sorted by level, and if the first row is above fs_level the value stays 0.
		foreach(ArrayList a in yalong_tianfu.effect_values)
		{
			int level = ConvertUtils.ToInt(a[0].ToString());
			float level_value = ConvertUtils.ToFloat(a[1].ToString());
			if(level > fs_level)
			{
				break;
			}
			value = level_value;
		}
		string tf_str = EquipUtils.FormatEffectStr_Line(yalong_tianfu.effect, value.ToString(),
	                                             	null, "", false, true, true, true);
		shuxing_node.FindChild("fushen_bg/desc").SetText(tf_str);
		
		string tf_icon = "bg033";
		switch(yalong_tianfu.effect)
		{
		case "tianfu_attack":
			tf_icon = "pet_caozuoku";
			break;
		case "tianfu_defence":
		case "tianfu_hp":
			tf_icon = "pet_caozuoku2";
			break;
		}
		shuxing_node.FindChild("fushen_bg/lockimg/bg_img").SetSprite(tf_icon);
		
		int skill_id = 0;
		// Uses the same level scan as the tianfu rows, so the skill is the last one unlocked at or
		// below fs_level.
		foreach(ArrayList a in eb.skills)
		{
			int level = ConvertUtils.ToInt(a[0].ToString());
			int id = ConvertUtils.ToInt(a[1].ToString());
			if(level > fs_level)
			{
				break;
			}
			skill_id = id;
		}
		entity.YalongSkill skill = DB.YalongSkillMap[skill_id];
		shuxing_node.FindChild("fushen_bg/skill_bg/skill_title").SetText(skill.title);
		shuxing_node.FindChild("fushen_bg/skill_bg/skill_desc").SetText(skill.desc);
		
		// Reloading is skipped when the model is unchanged, so the user's drag rotation survives a
		// refresh; a new model resets the rotation to -45.
		if(_dragon_room.GetAppearResID() == eb.res_id)
		{
			return;
		}
		_dragon_room.SetAppearData(eb.res_id);
		_dragon_room.RotateY = (-45.0f);
	}
	
	void UpdateShuxing()
	{
		PackYalong.ChYalong chyalong = null;
		foreach(var a in _yalong.yalongs)
		{
			if(a.id == _selected_dragon_id)
			{
				chyalong = a;
				break;
			}
		}
		if(chyalong == null)
		{
			Log.LogError("异兽数据为空");
			return;
		}
		entity.YalongBase eb = DB.YalongBaseMap[chyalong.yalong_id];
		PackYalong.Possess fushen = GetFushen(chyalong.id);
		PackChEquip.Effects effect = chyalong.grow_up;
		int fs_level = 1;
		int tianfu = chyalong.tianfu;
		if(fushen != null)
		{
			fs_level = fushen.level;
		}
		string str;
		string info;
		// In the first mode the whole text comes from GetEffectString, built from base data,
		// growth, level and tianfu.
		if(_show_shuxing)
		{
			str = PluginMM.yalong.GetEffectString(eb, effect, fs_level, tianfu);
			SetText("panel/right_bg/shuxing_bg/ItemList/extra_info/Text", str);
			return;
		}
		
		// Both attack bounds go to the formatter for the min_attack line, so that one line can
		// present the attack range.
		Hashtable atk = new Hashtable();
		atk["min_attack"] = effect.min_attack.Value;
		atk["max_attack"] = effect.max_attack.Value;
		StringBuilder sb = new StringBuilder();
		
		str = EquipUtils.FormatEffectStr_Line("生命值", effect.max_hp.Value.ToString(),
		                               			null, "%", false, true, false, true);
		// The last argument indexes eb.effect_ranges, so the order 0 to 5 here must match the
		// order of rows in that table.
		str = GetColorChengzhang(str, effect.max_hp.Value, eb.effect_ranges, 0);
		sb.Append(str);
		sb.Append("\n");
		str = EquipUtils.FormatEffectStr_Line("min_attack", effect.min_attack.Value.ToString(),
		                               	atk, "%", false, true, false, true);
		str = GetColorChengzhang(str, effect.min_attack.Value, eb.effect_ranges, 1);
		sb.Append(str);
		sb.Append("\n");
		str = EquipUtils.FormatEffectStr_Line("物理防御", effect.defence_phy.Value.ToString(),
		                               			null, "%", false, true, false, true);
		str = GetColorChengzhang(str, effect.defence_phy.Value, eb.effect_ranges, 2);
		sb.Append(str);
		sb.Append("\n");
		str = EquipUtils.FormatEffectStr_Line("法术防御", effect.defence_magic.Value.ToString(),
		                               			null, "%", false, true, false, true);
		str = GetColorChengzhang(str, effect.defence_magic.Value, eb.effect_ranges, 3);
		sb.Append(str);
		sb.Append("\n");
		str = EquipUtils.FormatEffectStr_Line("伤害值提升", effect.addi_harm.Value.ToString(),
		                               			null, "%", false, true, false, true);
		str = GetColorChengzhang(str, effect.addi_harm.Value, eb.effect_ranges, 4);
		sb.Append(str);
		sb.Append("\n");
		str = EquipUtils.FormatEffectStr_Line("伤害减免", effect.reduce_harm.Value.ToString(),
		                               			null, "%", false, true, false, true);
		str = GetColorChengzhang(str, effect.reduce_harm.Value, eb.effect_ranges, 5);
		sb.Append(str);
		info = sb.ToString();
		SetText("panel/right_bg/shuxing_bg/ItemList/extra_info/Text", info);
	}

	/// <summary>
	/// Grades a value by where it falls in its [min, max] row. With min 100, max 200 and value 195,
	/// growth is 0.95, which takes the band for 0.9 and above. Values below min clamp to 0 and take
	/// the lowest band. The range table must have exactly six rows, or the text is returned
	/// uncoloured.
	/// </summary>
	string GetColorChengzhang(string ori_str, long value, ArrayList range, int range_pos)
	{
		if(range == null || range.Count != 6)
		{
			Log.LogError("成长区间数组不正确");
			return ori_str;
		}
		ArrayList arr = (ArrayList)range[range_pos];
		long min = ConvertUtils.ToLong(arr[0].ToString());
		long max = ConvertUtils.ToLong(arr[1].ToString());
		float chengzhang = ((float)(value - min) / (float)(max - min));
		if(chengzhang < 0)
		{
			chengzhang = 0.0f;
		}
		if(chengzhang >= 1.0f)
		{
			ori_str = EquipUtils.GetColorString(ori_str, "<color=\"#FF3333\">[");
		}
		else if(chengzhang >= 0.9f)
		{
			ori_str = EquipUtils.GetColorString(ori_str, "<color=\"#9809E2\">[");
		}
		else if(chengzhang >= 0.7f)
		{
			ori_str = EquipUtils.GetColorString(ori_str, "<color=\"#0099cc\">[");
		}
		else if(chengzhang >= 0.4f)
		{
			ori_str = EquipUtils.GetColorString(ori_str, "<color=\"#33CC33\">[");
		}
		else
		{
			ori_str = EquipUtils.GetColorString(ori_str, "<color=\"#FFFFFF\">[");
		}
		return ori_str;
	}
	
	/// <summary>
	/// Naming the item dragon_item_&lt;id&gt; is what lets OnChange recover the entry id from the
	/// selected toggle.
	/// </summary>
	void OnInitDragon(GameObject item, PackYalong.ChYalong yalong)
	{
		PackYalong.Possess check = GetFushen(yalong.id);
		entity.YalongBase eb = DB.YalongBaseMap[yalong.yalong_id];
		item.SetActive("using", check != null, true);
		item.name = "dragon_item_"+yalong.id;
		item.SetData(yalong);
		item.FindChild("base_img/icon").SetSprite(YaLongFushenPanel.GetBorder(eb.quality));
		item.FindChild("img/model").SetRawImage(string.Format("Appearance/{0}/ui.bytes", eb.res_id));
		if(check != null)
		{
			item.FindChild("name_bg/body_level").SetText("lv."+check.level);
		}
		else
		{
			item.FindChild("name_bg/body_level").SetText("");
		}
		item.FindChild("name_bg/face_img").SetActive(false);
	}
	
	protected override void OnChange (string id)
	{
		if(id == "dragon_item_selected")
		{
			Toggle t = _item_list.gameObject.GetComponent<ToggleGroup>().GetSelectedItem();
			// Parses the id back out of the name that OnInitDragon gave the item.
			_selected_dragon_id = StringUtils2.SplitInt(t.gameObject.name, "dragon_item_");
			UpdateSelectDragon();
		}
		if(id == "radiogroup2_item_selected")
		{
			int idx = base.FindChild<ToggleGroup>("panel/right_bg/radiogroup2").GetSelectedItemIndex();
			// Index 0 selects the effect-string mode; any other index selects the growth lines.
			_show_shuxing = idx == 0;
			UpdateShuxing();
		}
	}
	
	protected override void OnClick (string id)
	{
		if(id == "panel/bottom/history_btn")
		{
			YaLongFushenPanel p = new YaLongFushenPanel();
			p.Show();
			return;
		}
		if(id != "panel/pos_size_img/add_btn")
		{
			return;
		}
		// 300 is the slot cap used both here and in the maxnum calculation below.
		if(_yalong.pos_size >= 300)
		{
			CommonMessagePanel.ShowCustom1("", Lang.GetString("yalong_pos_full"), Lang.GetString("common_confirm"), null, null, 0);
			return;
		}
		int itemid = 21010601;
		EquipBase eb = DB.EquipBaseMap[itemid];
		int itemnum = PluginMM.packageControl.model.GetEquipNumberByID(itemid, false);
		int price = PluginMM.equipControl.model.GetEquipPrice(itemid);
		string bagnum = Lang.GetString("line1_1_1",itemnum,eb.title);
		
		string priceStr = Lang.GetString("line1_1_2");
		string itemDesc = Lang.GetString("line1_select_yalong_info");
		
		// Caps the purchase count by the free room divided by slots per item, rounded up. For
		// example, pos_size 280 and function_value1 8 give ceil(20/8) = 3, so the last item may
		// exceed the cap.
		int maxnum = (int)(Mathf.Ceil((float)(300-_yalong.pos_size)/eb.function_value1));
		
		// The chosen amount goes straight to AddPackSize. A later size event then refreshes the
		// counter through UpdatePackSize.
		Action<int> callback = input_value=>{
			PluginMM.yalong.model.AddPackSize(input_value);
		};
		CommonBuyInfo buyInfo = new CommonBuyInfo();
		buyInfo.itemid = itemid;
		buyInfo.GetItemDesc = itemDesc;
		buyInfo.MoneyDesc = priceStr;
		CommonNumberInputPanel.ShowBuyCancel(bagnum,buyInfo,1,maxnum,callback);
	}
	
	//扶身异兽信息
	public PackYalong.Possess GetFushen(int id)
	{
		// Linear search of possess by entry id; null means the entry has no possess record.
		foreach(var a in _yalong.possess)
		{
			if(a.id == id)
			{
				return a;
			}
		}
		return null;
	}



 #region 排序规则
	/// <summary>
	/// Sorts the data list itself, so every later read of _yalong.yalongs sees the new order.
	/// </summary>
	private void SortYalong()
	{
		_yalong.yalongs.Sort(YalongSort);
	}
	
	// 排序规则
	// 0、符身>非符身异兽
	// 1、品质
	// 2、资质
	
	// -1时，a>b
	// 0时，a=b
	// 1时， a<b
	private int YalongSort(PackYalong.ChYalong a, PackYalong.ChYalong b)
	{
		PackYalong.Possess aFushen = GetFushen(a.id);
		PackYalong.Possess bFushen = GetFushen(b.id);
		entity.YalongBase eba = DB.YalongBaseMap[a.yalong_id];
		entity.YalongBase ebb = DB.YalongBaseMap[b.yalong_id];
		
		// 0
		if(aFushen!=null&&bFushen==null)
		{
			return -1;
		}
		if(aFushen==null&&bFushen!=null)
		{
			return 1;
		}
		
		// 1
		if(eba.quality>ebb.quality)
		{
			return -1;
		}
		if(eba.quality<ebb.quality)
		{
			return 1;
		}
		
		// 2
		if(a.aptitude>b.aptitude)
		{
			return -1;
		}
		if(a.aptitude<b.aptitude)
		{
			return 1;
		}
		
		return 0;
	}
 #endregion
}
