/*
 * Shows the refinement slots of one selected tier, with a lower page (base entries below level 5)
 * and an upper page (level 5 and up). The upper page is offered only at level 5 or higher, and
 * entering it requires owning goddess 119. OnInit caches the five slot panels and creates two
 * render rooms. OnShow subscribes to EventJinglian, resets state and calls UpdateUI, which
 * rebuilds the tier toggles and then calls OnToggleSelected to fill the slots and
 * UpdateNvshenAppear to set the model. The shared fields _last_select_index and _show_weilai give
 * every data id as index + 1, plus 4 on the upper page. btn_lvup confirms and calls XiLian, and
 * the model event then runs _OnXilian to play comparison effects before redrawing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using obj;

public class YueQiXilianLogic : UILogic
{
	/// <summary>
	/// Renders the "Scene_YueQi" scene into backimg; created in OnInit and destroyed in OnTerm.
	/// </summary>
	GuiSceneRoom m_backani;
	/// <summary>
	/// Shows the appearance model; its appear data keeps yueqi_id so UpdateNvshenAppear can skip
	/// reloading the same tier.
	/// </summary>
	GuiAppearRoom _dragon_room;
	/// <summary>
	/// Zero-based toggle index; -1 means nothing is chosen yet, and UpdateUI turns that into 0.
	/// </summary>
	int _last_select_index;
	/// <summary>
	/// True on the upper page; every data id computed from the selection then gets 4 added.
	/// </summary>
	bool _show_weilai;
	
	/// <summary>
	/// These lists hold five entries each, filled in OnInit, where list index i-1 is slot i.
	/// </summary>
	List<Animation> _anim_list = new List<Animation>();
	
	List<GameObject> _ditu_list = new List<GameObject>();
	List<GameObject> _attrib_list = new List<GameObject>();
	List<GameObject> _jiantous = new List<GameObject>();
	/// <summary>
	/// One looping quality effect per slot, or null; OnShow refills it with five nulls so
	/// OnToggleSelected can index j-1.
	/// </summary>
	List<SimpleEffect> _effect_list = new List<SimpleEffect>();
	
	protected override void OnInit()
	{
		_anim_list.Clear();
		_ditu_list.Clear();
		_attrib_list.Clear();
		_jiantous.Clear();
		
		// Slots 1 to 5 match Panel_1..Panel_5 and Ufx_liuquan1..5.
		for (int i = 1; i <= 5; ++i)
		{
			var ani = FindChild<Animation>(string.Format("Ufx_Boss/Ufx_liuquan{0}", i));
			_anim_list.Add(ani);
			
			GameObject panel = FindChild(string.Format("Panel_{0}", i));
			
			_attrib_list.Add(panel.FindChild("Text"));
			_ditu_list.Add(panel.FindChild("ditu"));
			_jiantous.Add(panel.FindChild("jiantou"));
		}
		
		m_backani = CustomRoom.CreateRoom<GuiSceneRoom>("XilianScene");
		m_backani.SetImage(FindChild<RawImage>("backimg"));
		
		string file = resource.PrefabBundle.GetResName("Scene_YueQi");
		m_backani.LoadScene(file);
		
		_dragon_room = CustomRoom.CreateRoom<GuiAppearRoom>("Panel_yuqi/XilianScene");
		_dragon_room.SetImage(FindChild<RawImage>("Panel_yuqi/XilianScene"));
		_dragon_room.ViewType = AppearViewType.All;
	}
	
	/// <summary>
	/// pos is a zero-based slot index into _jiantous.
	/// </summary>
	void SetJiantou(int pos, bool b)
	{
		_jiantous[pos].SetActive(b);
	}
	
	void ClearJiantou()
	{
		foreach (var it in _jiantous)
		{
			it.SetActive(false);
		}
	}
	
	protected override void OnTerm()
	{
		if (m_backani)
		{
			m_backani.Destroy();
			m_backani = null;
		}
		if (_dragon_room)
		{
			_dragon_room.Destroy();
			_dragon_room = null;
		}
	}
	
	protected override void OnShow()
	{
		// Subscribed here and removed in OnHide, so refinement results are handled only while the
		// panel is visible.
		PluginMM.yue_qi.model.EventJinglian += HandleEventJinglian;
		ClearEffect();
		ClearJiantou();
		
		// ClearEffect has emptied the list, so it must be padded back to five slots before any
		// index access.
		for (int i = 1; i <= 5; ++i)
		{
			_effect_list.Add(null);
		}
		
		StopAllAnim();
		
		_last_select_index = -1;
		
		// The upper page starts selected only when level is at least 5 and goddess 119 is owned.
		if (PluginMM.yue_qi.model.YueqiInfo.level < 5)
		{
			_show_weilai = false;
		}
		else if (!PluginMM.goddess.model.HaveGoddess(119))
		{
			_show_weilai = false;
		}
		else
		{
			_show_weilai = true;
		}
		
		UpdateUI();
	}
	
	/// <summary>
	/// Reacts only when the refined level is the data id currently shown, e.g. index 1 on the lower
	/// page expects level 2 and on the upper page level 6; other levels are ignored here.
	/// </summary>
	void HandleEventJinglian(int level, PackYueqi.M2C_YUEQI_GET_CH_INFO old_info)
	{
		if (_show_weilai)
		{
			if (level == (_last_select_index + 1 + 4))
			{
				StartTask("_OnXilian", _OnXilian(old_info));
			}
		}
		else
		{
			if (level == (_last_select_index + 1))
			{
				StartTask("_OnXilian", _OnXilian(old_info));
			}
		}
	}
	
	/// <summary>
	/// Compares old_info with the model's current info for the same tier; the xilian list index is
	/// the data id minus 1.
	/// </summary>
	IEnumerator _OnXilian(PackYueqi.M2C_YUEQI_GET_CH_INFO old_info)
	{
		// The leave action runs UpdateUI when the task ends, so slots are redrawn with the new
		// values after the effects.
		Task.SetLeave(() =>
		              {
		                  UpdateUI();
		              });
		
		ClearJiantou();
		
		int index = _last_select_index;
		
		if (_show_weilai)
		{
			index += 4;
		}
		
		// Loop slot i maps to Panel_{i+1}; an arrow and up effect appear only when the effect
		// value rose.
		for (int i = 0; i < old_info.xilian[index].xilians.Count; ++i)
		{
			GameObject obj = FindChild(string.Format("Panel_{0}/efl", i + 1));
			
			var xilian = old_info.xilian[index].xilians[i];
			var new_xilian = PluginMM.yue_qi.model.YueqiInfo.xilian[index].xilians[i];
			
			if (new_xilian.effect_value > xilian.effect_value)
			{
				PlayEffect("xilian_up", obj, Vector2.zero, 1, -5);
				SetJiantou(i, true);
			}
			
			// One effect id is used when the quality changed, the other when it stayed the same.
			int res_id = 34073280;
			
			if (xilian.quality == new_xilian.quality)
			{
				res_id = 34073270;
			}
			
			PlayEffect(res_id.ToString(), obj, Vector2.zero, 1, -5);
		}
		
		yield return 1000;
	}
	
	protected override void OnHide()
	{
		PluginMM.yue_qi.model.EventJinglian -= HandleEventJinglian;
	}
	
	/// <summary>
	/// Stops every live effect and empties the list; callers must refill it to five entries before
	/// indexing.
	/// </summary>
	void ClearEffect()
	{
		foreach (var it in _effect_list)
		{
			if (it != null)
				it.StopNow();
		}
		_effect_list.Clear();
	}
	
	public void UpdateUI()
	{
		var yueqi = PluginMM.yue_qi.model.YueqiInfo;
		
		// Without refinement info or at level 0, only an error is logged and nothing is drawn.
		if (yueqi == null || yueqi.level == 0)
		{
			Log.LogError("null yueqi == null");
			return;
		}
		
		if (yueqi.level < 5)
		{
			SetActive("btn_switch", false);
		}
		else
		{
			SetActive("btn_switch", true);
			
			if (_show_weilai == false)
			{
				SetText("btn_switch/Text", Lang.GetString("YueQiXiLian_dangqian"));
				FindChild("btn_switch").SetSprite("btn_switch_next");
			}
			else
			{
				SetText("btn_switch/Text", Lang.GetString("YueQiXiLian_weilai"));
				FindChild("btn_switch").SetSprite("btn_switch_back");
			}
		}
		
		// Tier filter, e.g. at level 6 the upper page lists entries of levels 5 and 6 and the
		// lower page levels 1 to 4.
		List<entity.YueqiBase> list = new List<entity.YueqiBase>();
		
		if (_show_weilai == false)
		{
			foreach (var it in DB.YueqiBaseList)
			{
				if (it.level < 5 && it.level <= yueqi.level)
				{
					list.Add(it);
				}
			}
		}
		else
		{
			foreach (var it in DB.YueqiBaseList)
			{
				if (it.level >= 5 && it.level <= yueqi.level)
				{
					list.Add(it);
				}
			}
		}
		
		var list2 = FindChild<UnityEngine.UI.List>("Panel_yuqi/Toggle_group");
		
		// UpdateItems calls OnInitToggle for each listed entry.
		list2.UpdateItems<entity.YueqiBase>(list, OnInitToggle, 0);
		
		// After show or a page switch the index is -1, so the first tier is selected.
		if (_last_select_index == -1)
		{
			_last_select_index = 0;
		}
		
		var toggle_group = FindChild<UnityEngine.UI.ToggleGroup>("Panel_yuqi/Toggle_group");
		
		toggle_group.SelectItemByIndex(_last_select_index);
		
		// Called directly because selecting by index here is not relied on to raise OnChange.
		OnToggleSelected();
	}
	
	void OnToggleSelected()
	{
		int i = _last_select_index + 1;
		
		if (_show_weilai)
		{
			i += 4;
		}
		
		// Data id: index + 1 on the lower page, index + 5 on the upper page.
		PackYueqi.yueqi_xilian info = PluginMM.yue_qi.model.GetXilianInfo(i);
		
		if (info == null)
		{
			Log.LogError("tips kong");
			return;
		}
		
		entity.YueqiBase base_yueqi = DB.YueqiBaseMap[i];
		
		SetText("Panel_yuqi/Text3", DB.EquipBaseMap[base_yueqi.yueqi_equip_id].title);
		
		int n = 0;
		int g = 0;
		int m = 0;
		
		// Counts are cumulative: a quality 7 slot counts toward n, g and m. For qualities
		// 3,5,7,2,1, n=3, g=2, m=1.
		foreach (var one in info.xilians)
		{
			if (one.quality >= 3)
			{
				n++;
			}
			if (one.quality >= 5)
			{
				g++;
			}
			if (one.quality >= 7)
			{
				m++;
			}
		}
		
		// A met goal shows plain text; an unmet one is wrapped in the Green_22 style. Goals are 3,
		// 4 and 5 slots at the thresholds above.
		if (n >= 3)
		{
			SetText("Panel_yuqi/Text2", Lang.GetString("YueQiSeniorXiLian_59"));
		}
		else
		{
			SetText("Panel_yuqi/Text2", HtmlUtils.SetColor(Lang.GetString("YueQiSeniorXiLian_59"), TextStyleId.Green_22));
		}
		
		if (g >= 4)
		{
			SetText("Panel_yuqi/Text4", Lang.GetString("YueQiSeniorXiLian_66"));
		}
		else
		{
			SetText("Panel_yuqi/Text4", HtmlUtils.SetColor(Lang.GetString("YueQiSeniorXiLian_66"), TextStyleId.Green_22));
		}
		
		if (m >= 5)
		{
			SetText("Panel_yuqi/Text5", Lang.GetString("YueQiSeniorXiLian_67"));
		}
		else
		{
			SetText("Panel_yuqi/Text5", HtmlUtils.SetColor(Lang.GetString("YueQiSeniorXiLian_67"), TextStyleId.Green_22));
		}
		
		// Slots up to open_num show data from xilians[j-1]; the rest get a lock icon, empty texts
		// and no effect.
		for (int j = 1; j <= 5; ++j)
		{
			GameObject obj = FindChild(string.Format("Panel_{0}/efl", j));
			
			if (j <= info.open_num)
			{
				PackYueqi.xilian_info one_info = info.xilians[j - 1];
				
				string ico = "ico_shushengqianzhuang.unity3d/ico_wjqz";
				int res_id = 34073290;
				
				// Quality pairs share an icon and effect id; qualities outside 1 to 8 keep the
				// defaults set above.
				switch (one_info.quality)
				{
					case 1:
					case 2:
						res_id = 34073300;
						ico = "ico_shushengqianzhuang.unity3d/ico_wjqzz";
						break;
					case 3:
					case 4:
						res_id = 34073310;
						ico = "ico_shushengqianzhuang.unity3d/ico_wjqand";
						break;
					case 5:
					case 6:
						res_id = 34073320;
						ico = "ico_shushengqianzhuang.unity3d/ico_wjqhj";
						break;
					case 7:
					case 8:
						res_id = 34073330;
						ico = "ico_shushengqianzhuang.unity3d/ico_wjqtd";
						break;
				}
				
				obj.FindChild("ico", false, true).SetSprite(ico);
				
				// The effect is restarted only when the slot has none or a different id, so an
				// unchanged quality keeps its looping effect running across redraws.
				if (_effect_list[j - 1] == null || _effect_list[j - 1].res_id != res_id.ToString())
				{
					if (_effect_list[j - 1] != null)
						_effect_list[j - 1].StopNow();
					_effect_list[j - 1] = PlayEffect(res_id.ToString(), obj, Vector2.zero, float.MaxValue, -5);
				}
				
				string desc = ShenBingModel.GetEffectStr(info.own, one_info.quality, one_info.effect_type, one_info.effect_value.ToString(), ":", false, true);
				_attrib_list[j - 1].SetText(desc);
				
				var sty = EntityUtils.GetColorStyleByQuality(one_info.quality);
				
				// rate_ values are fractions shown as percent rounded to three decimals: 0.123456
				// becomes 12345.6, rounds to 12346, and shows "12.346%".
				if (one_info.effect_type.StartsWith("rate_"))
				{
					double num = Math.Round(Convert.ToDouble(one_info.effect_value) * 100 * 1000) / 1000;
					string val = num.ToString() + "%";
					_attrib_list[j - 1].SetText("shuxingdi", HtmlUtils.SetColor(string.Format("{0}", val), sty));
				}
				else
				{
					_attrib_list[j - 1].SetText("shuxingdi", HtmlUtils.SetColor(string.Format("{0}", one_info.effect_value), sty));
				}
			}
			else
			{
				_attrib_list[j - 1].SetText((string)null);
				_attrib_list[j - 1].SetText("shuxingdi", (string)null);
				obj.FindChild("ico", false, true).SetSprite("ico_shushengqianzhuang.unity3d/ico_suo");
				
				if (_effect_list[j - 1] != null)
				{
					_effect_list[j - 1].StopNow();
					_effect_list[j - 1] = null;
				}
			}
		}
		
		UpdateNvshenAppear();
	}
	
	/// <summary>
	/// Returns early when the room already shows this yueqi_id; otherwise builds new data with base
	/// id 116 (lower page) or 119 (upper page), then plays a looping custom animation and sets the
	/// camera by index.
	/// </summary>
	void UpdateNvshenAppear()
	{
		var data = _dragon_room.GetAppearData();
		
		NvshenAppearData new_data = data as NvshenAppearData;
		
		int yueqi_id = _last_select_index + 1;
		
		if (_show_weilai == true)
		{
			yueqi_id += 4;
		}
		
		if (new_data != null && new_data.yueqi_id == yueqi_id)
		{
			return;
		}
		
		new_data = new NvshenAppearData();
		
		if (_show_weilai == false)
		{
			new_data.SetBaseId(116);
		}
		else
		{
			new_data.SetBaseId(119);
		}
		
		new_data.yueqi_id = yueqi_id;
		_dragon_room.SetAppearData(new_data);
		
		string fname = "";
		
		if (_show_weilai == false)
		{
			// Indexes outside 0 to 3 leave fname empty and the camera unchanged.
			switch (_last_select_index)
			{
				case 0:
					fname = "Win/pifeng_san_5";
					break;
				case 1:
					fname = "Win/pifeng_er_4";
					break;
				case 2:
					fname = "Win/pifeng_yi_3";
					break;
				case 3:
					fname = "Win/pifeng_jinjia_2";
					break;
			}
		}
		else
		{
			switch (_last_select_index)
			{
				case 0:
					fname = "Win/pifeng_san_5";
					break;
				case 1:
					fname = "Win/Pifeng_xintiandi_6";
					break;
				case 2:
					fname = "Win/pifeng_weilai_7";
					break;
				case 3:
					fname = "Win/pifeng_weilai_8";
					break;
			}
		}
		
		ObjAnimPlayInfo info = new ObjAnimPlayInfo();
		
		info.type = ObjAnimType.Custom;
		info.fname = fname;
		info.play_mode = ObjAnimPlayMode.Play;
		info.custom_anim_wrap_mode = WrapMode.Loop;
		_dragon_room.SendNotice(ObjNotice.OnPlayCustom, info);
		
		if (_show_weilai == false)
		{
			switch (_last_select_index)
			{
				case 2:
					_dragon_room.SetCameraAdjust(0.0f, 2.0f, 6.1f);
					break;
				case 3:
					_dragon_room.SetCameraAdjust(0.3f, -0.5f, 8.2f);
					break;
				case 0:
				case 1:
					_dragon_room.SetCameraAdjust(0.5f, -1.5f, 4.8f);
					break;
			}
		}
		else
		{
			switch (_last_select_index)
			{
				case 3:
					_dragon_room.SetCameraAdjust(0.3f, -0.5f, 8.2f);
					break;
				case 0:
				case 1:
				case 2:
					_dragon_room.SetCameraAdjust(0.5f, -1.5f, 4.8f);
					break;
			}
		}
	}
	
	/// <summary>
	/// Both text children get the title of the tier's equipment.
	/// </summary>
	void OnInitToggle(GameObject item, entity.YueqiBase yueqi)
	{
		string name = DB.EquipBaseMap[yueqi.yueqi_equip_id].title;
		item.SetText("title", name);
		item.SetText("Text", name);
	}
	
	/// <summary>
	/// Refreshes the slots for the new index without rebuilding the toggle list; other ids are
	/// ignored.
	/// </summary>
	protected override void OnChange(string id)
	{
		if (id == "Panel_yuqi/Toggle_group")
		{
			_last_select_index = FindChild<UnityEngine.UI.ToggleGroup>("Panel_yuqi/Toggle_group").GetSelectedItemIndex();
			StopAllAnim();
			ClearJiantou();
			OnToggleSelected();
		}
		else
		{
			return;
		}
	}
	
	/// <summary>
	/// Rewinds "Win/pifeng_kaiqi" to time 0 and samples it, so the first frame is applied before
	/// stopping; this leaves the slots in their closed pose.
	/// </summary>
	void StopAllAnim()
	{
		foreach (var it in _anim_list)
		{
			var ani_state = it["Win/pifeng_kaiqi"];
			ani_state.time = 0.0f;
			it.Sample();
			it.Stop();
		}
		foreach (var it in _ditu_list)
		{
			if (it != null)
				it.SetActive(false);
		}
	}
	
	/// <summary>
	/// pos is a one-based slot. A slot beyond open_num only shows a tip; otherwise all slots are
	/// reset and this one alone plays and shows its ditu.
	/// </summary>
	void PlayAnim(int pos)
	{
		int num = _last_select_index + 1;
		
		if (_show_weilai)
		{
			num += 4;
		}
		
		var info = PluginMM.yue_qi.model.GetXilianInfo(num);
		
		if (info.open_num < pos)
		{
			// Slot 4 gets its own message; any other locked slot gets the slot-5 message.
			if (_show_weilai)
			{
				if (pos == 4)
				{
					BaseMM.notice.ShowTip(Lang.GetString("YueQi_91", (int)3, (int)4), false, false);
				}
				else
				{
					BaseMM.notice.ShowTip(Lang.GetString("YueQi_91", (int)7, (int)5), false, false);
				}
			}
			else
			{
				if (pos == 4)
				{
					BaseMM.notice.ShowTip(Lang.GetString("YueQi_83", (int)5, (int)4), false, false);
				}
				else
				{
					BaseMM.notice.ShowTip(Lang.GetString("YueQi_83", (int)10, (int)5), false, false);
				}
			}
			return;
		}
		
		StopAllAnim();
		_anim_list[pos - 1].Play();
		_ditu_list[pos - 1].SetActive(true);
	}
	
	protected override void OnClick(string id)
	{
		if (id == "btn_switch")
		{
			// The goddess check also applies when switching back to the lower page.
			if (!PluginMM.goddess.model.HaveGoddess(119))
			{
				BaseMM.notice.ShowTip(Lang.GetString("YueQiXiLian_need_goddess"), false, false);
				return;
			}
			
			_show_weilai = !_show_weilai;
			// Resetting to -1 makes UpdateUI select the first tier of the new page.
			_last_select_index = -1;
			StopAllAnim();
			ClearJiantou();
			UpdateUI();
			return;
		}
		
		if (id == "xilian_help")
		{
			// The help text is filled with the titles of the skills in slots 2 to 4, or empty
			// strings where a slot has none.
			entity.SkillBase skill1 = PluginMM.skill.model.GetSkillBySlotPos(2);
			entity.SkillBase skill2 = PluginMM.skill.model.GetSkillBySlotPos(3);
			entity.SkillBase skill3 = PluginMM.skill.model.GetSkillBySlotPos(4);
			
			CommonHelpPanel.ShowHelp(Lang.GetString(
				"YueQiXiLian_54", 
				skill1 == null ? "" : skill1.title, 
				skill2 == null ? "" : skill2.title, 
				skill3 == null ? "" : skill3.title), TextAnchor.UpperLeft);
			return;
		}
		
		if (id == "btn_lvup")
		{
			StopAllAnim();
			
			int info_index = _last_select_index + 1;
			
			if (_show_weilai)
			{
				info_index += 4;
			}
			
			// Same data id rule as OnToggleSelected, used for the refinement cost entry.
			var info = DB.YueqiXilianBaseMap[info_index];
			
			int own_num = PluginMM.packageControl.model.GetEquipNumberByID(info.xilian_equip_id, false);
			
			int need_num = info.xilian_equip_num;
			
			if (own_num < need_num)
			{
				int price = PluginMM.equipControl.model.GetEquipPrice(info.xilian_equip_id);
				
				// The shortfall is bought at unit price, e.g. price 50, need 3, own 1 gives 100.
				price *= (need_num - own_num);
				
				// When gold is short, the confirm action opens the item source instead of
				// refining.
				if (price > PluginMM.role.model.role.gold)
				{
					CommonMessagePanel.ShowYesNo(
						"",
						Lang.GetString("common_gold_lack"),
						()=>
						{
							PluginMM.packageControl.ShowItemGet(info.xilian_equip_id);
						}, null
						, "", 0);
				}
				else
				{
					CommonMessagePanel.ShowYesNo(
						"",
						Lang.GetString(
							"YueQi_55", 
							TipsUtils.GetConsumeTips(price, true)
						),
						()=>
						{
							PluginMM.yue_qi.model.XiLian(info_index);
						}, null
						, "common_active_label_7", 0);
				}
			}
			else
			{
				// With enough materials, the player confirms spending the listed item count before
				// XiLian is sent.
				CommonMessagePanel.ShowYesNo
					(""
				     , Lang.GetString
				     (
				     	"XilianSure_93"
				     	, DB.EquipBaseMap[info.xilian_equip_id].title
				     	, info.xilian_equip_num
				     )
				     , ()=>
				     {
				     	PluginMM.yue_qi.model.XiLian(info_index);
				     }
				     , null
				     , "Xilian_sure_cancel"
				     , 0
				    );
			}
			
			return;
		}
		
		// The buttons do not map in order: btn_edit_2 opens slot 5, and btn_edit_3 to btn_edit_5
		// open slots 2 to 4.
		if (id == "btn_edit_1")
		{
			PlayAnim(1);
			return;
		}
		
		if (id == "btn_edit_2")
		{
			PlayAnim(5);
			return;
		}
		
		if (id == "btn_edit_3")
		{
			PlayAnim(2);
			return;
		}
		
		if (id == "btn_edit_4")
		{
			PlayAnim(3);
			return;
		}
		
		if (id == "btn_edit_5")
		{
			PlayAnim(4);
			return;
		}
		
		if (id == "btn_lvup_info")
		{
			YueQiHeXianTotalPanel yueQiHeXian = new YueQiHeXianTotalPanel();
			yueQiHeXian.Show();
			return;
		}
	}
}
