/*
 * Drives a fruit panel: a list of owned fruit types, and a detail area for the selected one where
 * inject items raise a fruit's score toward the next level's need_blood and, once it is reached,
 * level-up items are spent to upgrade. OnInit subscribes to inject, level-up and package-change
 * events, and OnTerm removes the same three, so the two must stay paired. Each event handler
 * returns while the panel is hidden, so OnShow redraws everything through UpdateUI. Every redraw
 * reads fruit state from _ctrl.model.dhh_fruit_dic and level rows from DB.GuoShiMap, keyed by
 * _ctrl.GetGuoshiId(type, level).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 灵果界面
/// </summary>
class DHHFruitPanel:MyPanel2
{
	/// <summary>
	/// Item consumed by injecting; its owned count gates the inject buttons and is shown in the
	/// consume area.
	/// </summary>
	const int inject_item_id=21011022;

	DHHFruitControl _ctrl;
	/// <summary>
	/// Suffix for inject effect task names; DHHFruitInjectOK cycles it through 0..6, so names
	/// repeat after seven injections.
	/// </summary>
	int fruit_inject_effect_idx;

	protected override void OnInit()
	{
		_ctrl.model.DHHFruitInjectOK+=DHHFruitInjectOK;
		_ctrl.model.DHHFruitUpLevOK+=DHHFruitUpLevOK;
		PluginMM.packageControl.model.OnPackageItemUpdate+=OnPackageItemUpdate;
	}

	protected override void OnShow()
	{
		var go_particle=FindChild("qipao_ice");
		ParticleSystemUtils.EnableEmission(go_particle,true);
		UpdateUI();
	}

	protected override void OnHide()
	{
		var go_particle=FindChild("qipao_ice");
		ParticleSystemUtils.EnableEmission(go_particle,false);
		ClearEffect(go_particle);
	}

	protected override void OnChange(string id)
	{
		// Only a selection change in the fruit list redraws the detail area.
		if(id!="ownfruits") return;
		UpdateRightUI(GetSelFruitBase());
	}

	protected override void OnClick(string id)
	{
		switch(id)
		{
		case "autoupgrade_open":
			var title=Lang.GetString("dhh_autoupgrade_title");
			// Empty when no attribute is unlocked on any fruit, in which case the
			// dhh_autoupgrade_null text is shown instead.
			var all_effects=GetAllEffectsTotalStr();
			var desc=string.IsNullOrEmpty(all_effects)?
						   Lang.GetString("dhh_autoupgrade_null"):all_effects;
			var help=CommonHelpPanel.ShowHelp(title,desc);
			help.SetTitleSize(20);
			break;
		case "help":
			CommonHelpPanel.ShowHelp(Lang.GetString("help_zf_dhhfruitcomposite"));
			break;
		case "inject":
			// Sends one inject only while at least one inject item is owned; otherwise a tip names
			// the missing item.
			if(PluginMM.packageControl.model.GetEquipNumberByID(inject_item_id)>0)
				_ctrl.model.SendInject(GetSelFruitType(),1);
			else BaseMM.notice.ShowTip(Lang.GetString("equip_upgrade2",DB.EquipBaseMap[inject_item_id].title));
			break;
		case "inject_confirm":
			if(PluginMM.packageControl.model.GetEquipNumberByID(inject_item_id)>0)
			{
				var sel_fruit_type=GetSelFruitType();
				var sel_fruit=_ctrl.model.dhh_fruit_dic[sel_fruit_type];
				var sel_fruit_base=DB.GuoShiMap[_ctrl.GetGuoshiId(sel_fruit_type,1)];
				// Computed at click time and captured by the confirm callback, so the amount sent
				// is the one shown in the dialog.
				var max_inject_num=GetMaxEnInjectENum(sel_fruit_type);
				CommonMessagePanel.ShowYesNo("",
					Lang.GetString("dhh_inject_confirm",sel_fruit_base.title,sel_fruit.level,
						max_inject_num,DB.EquipBaseMap[inject_item_id].title),() =>
						{ _ctrl.model.SendInject(sel_fruit_type,max_inject_num); });
			}
			else BaseMM.notice.ShowTip(Lang.GetString("equip_upgrade2",DB.EquipBaseMap[inject_item_id].title));
			break;
		case "upgrade_confirm":
			var up_fruit_type=GetSelFruitType();
			var up_fruit=_ctrl.model.dhh_fruit_dic[up_fruit_type];
			var up_next_id=_ctrl.GetGuoshiId(up_fruit_type,up_fruit.level+1);
			var up_next_base=DB.GuoShiMap.HasKey(up_next_id)?DB.GuoShiMap[up_next_id]:null;
			// With no next-level row this is true and the request goes out unchecked; otherwise
			// only the first id/count pair of lvup_need_item is compared with the owned count.
			var upgrade_need_enough=up_next_base==null||
				PluginMM.packageControl.model.GetEquipNumberByID(System.Convert.ToInt32(up_next_base.lvup_need_item[0]))>=
				System.Convert.ToInt32(up_next_base.lvup_need_item[1]);
			if(upgrade_need_enough)
				_ctrl.model.SendUpLev(up_fruit_type);
			else BaseMM.notice.ShowTip(Lang.GetString("equip_upgrade2",DB.EquipBaseMap[System.Convert.ToInt32(up_next_base.lvup_need_item[0])].title));
			break;
		case "btn_buy":
			var buy_fruit_type=GetSelFruitType();
			var buy_fruit=_ctrl.model.dhh_fruit_dic[buy_fruit_type];
			var buy_next_id=_ctrl.GetGuoshiId(buy_fruit_type,buy_fruit.level+1);
			var buy_next_base=DB.GuoShiMap.HasKey(buy_next_id)?DB.GuoShiMap[buy_next_id]:null;
			// At max level there is nothing to buy.
			if(buy_next_base==null)
				break;
			// Once the score has reached need_blood the missing thing is the level-up item, so its
			// source is shown; before that it is the inject item.
			if(buy_fruit.score>=buy_next_base.need_blood)
				PluginMM.packageControl.ShowItemGet(buy_next_base.lvup_need_item[0]);
			else PluginMM.packageControl.ShowItemGet(inject_item_id);
			break;
		}
	}

	protected override void OnTerm()
	{
		_ctrl.model.DHHFruitInjectOK-=DHHFruitInjectOK;
		_ctrl.model.DHHFruitUpLevOK-=DHHFruitUpLevOK;
		PluginMM.packageControl.model.OnPackageItemUpdate-=OnPackageItemUpdate;
	}

	void DHHFruitInjectOK()
	{
		if(!Visible)
			return;

		StartTask("dhh_InjectEffect"+fruit_inject_effect_idx,PlayInjectEffect());
		fruit_inject_effect_idx++;

		// Wraps the effect index to keep task names within seven values.
		if(fruit_inject_effect_idx>=7)
			fruit_inject_effect_idx=0;

		UpdateFruitsUI();
		UpdateRightUI(GetSelFruitBase());
	}

	void DHHFruitUpLevOK()
	{
		if(!Visible)
			return;

		PlayEffect("dhh_LevelUpEffect",gameObject,Vector2.zero,5,-5);
		UpdateFruitsUI();
		UpdateRightUI(GetSelFruitBase());
	}

	void OnPackageItemUpdate()
	{
		if(!Visible)
			return;

		UpdateConsumeUI();
		UpdateRightUI(GetSelFruitBase());
	}

	void UpdateUI()
	{
		if(!Visible)
			return;

		UpdateFruitsUI();
		UpdateConsumeUI();
		UpdateRightUI(GetSelFruitBase());

	}

	void UpdateFruitsUI()
	{
		var list=FindChild<List>("@ownfruits");
		list.UpdateItems(_ctrl.GetOwnSeedFruitTypes(),SetFruitItemData,0);
	}

	void SetFruitItemData(GameObject go_item,int fruit_type)
	{
		go_item.SetData(fruit_type);
		var fruit=_ctrl.model.dhh_fruit_dic[fruit_type];
		//图片
		var fruit_base=DB.GuoShiMap[_ctrl.GetGuoshiId(fruit_type,1)];
		go_item.FindChild("icon/fruit_step").SetSprite("fruit_step_sm"+fruit_base.res_id);
		var next_fruit_base_id=_ctrl.GetGuoshiId(fruit_type,fruit.level+1);
		var next_fruit_base=DB.GuoShiMap.HasKey(next_fruit_base_id)?
								DB.GuoShiMap[next_fruit_base_id]:null;
		var go_upgrade=go_item.FindChild("status/upgrade");
		var go_slider=go_upgrade.FindChild("slider_bg");
		var go_unable=go_item.FindChild("status/unable");

		// A missing next-level row means max level, so the progress bar is swapped for the unable
		// status.
		if(next_fruit_base!=null)
		{
			go_upgrade.SetActiveIfNeed(true);
			go_unable.SetActiveIfNeed(false);
			//slider
			var val=fruit.score*100/next_fruit_base.need_blood;
			go_slider.FindChild<ClipSlider>("slider").Value=val/100f;
			//等级
			go_slider.FindChild("level").SetText("LV."+fruit.level);
		}
		else
		{
			go_upgrade.SetActiveIfNeed(false);
			go_unable.SetActiveIfNeed(true);
		}

		// The flag name includes the item's object name, so each list entry keeps its own red dot.
		var flag_name="fruit_status"+go_item.name;
		if(!_ctrl.IsEnInjuctOrUpLev(fruit_type,true))
		{
			UILogic.RemoveFlag(flag_name);
		}
		else
		{
			UILogic.AddFlag(flag_name,FlagType.RedDot,null,false,-14,-19);
		}
	}

	void UpdateConsumeUI()
	{
		var go_consume=FindChild("consume");
		var item=DB.EquipBaseMap[inject_item_id];
		go_consume.FindChild("icon").SetRawImage(item.pic_id.ToString());
		var num=PluginMM.packageControl.model.GetEquipNumberByID(inject_item_id);
		go_consume.FindChild("num").SetText(Lang.GetString("dhh_num","",
			HtmlUtils.SetColor(num.ToString(),num>0?TextStyleId.LowLight:TextStyleId.HighLight)));
	}

	/// <summary>
	/// Shows one of three states for the selected fruit: max level, inject mode while the score is
	/// below need_blood, or upgrade mode listing the required items. Each branch sets the
	/// visibility of every widget it uses, so a widget left out of a branch keeps its state from
	/// the previous redraw.
	/// </summary>
	void UpdateRightUI(entity.GuoShi sel_fruit_base)
	{
		var fruit=_ctrl.model.dhh_fruit_dic[sel_fruit_base.guoshi_type];
		//next upgrade
		var next_fruit_base_id=_ctrl.GetGuoshiId(sel_fruit_base.guoshi_type,fruit.level+1);
		var next_fruit_base=DB.GuoShiMap.HasKey(next_fruit_base_id)?
								 DB.GuoShiMap[next_fruit_base_id]:null;

		var go_fruit_right=FindChild("fruit");
		var go_max=go_fruit_right.FindChild("max_level");
		var go_inject=go_fruit_right.FindChild("inject");
		var go_inject_confirm=go_fruit_right.FindChild("inject_confirm");
		var go_status_upgrade=go_fruit_right.FindChild("status/upgrade");
		var go_upgrade_confirm=go_fruit_right.FindChild("upgrade_confirm");
		var go_effects=go_fruit_right.FindChild("cond_label");
		var go_buy_fruit=go_fruit_right.FindChild("btn_buy");
		var go_left_en_inject=go_fruit_right.FindChild("left_enject");
		var go_need_equip=go_fruit_right.FindChild("equip");
		var go_desc=go_fruit_right.FindChild("desc");
		var go_next_desc=go_fruit_right.FindChild("next_desc");
		//图片
		go_fruit_right.FindChild("fruit_img").SetSprite("fruit_step_sm"+sel_fruit_base.res_id);
		go_buy_fruit.SetActiveIfNeed(false);

		if(next_fruit_base==null)
		{
			// At max level the caller's row may be another level's row, so the row for the current
			// level is loaded for its title and description.
			sel_fruit_base=DB.GuoShiMap[_ctrl.GetGuoshiId(sel_fruit_base.guoshi_type,fruit.level)];
			go_max.SetActiveIfNeed(true);
			//字体
			go_fruit_right.FindChild("fruit_name").SetText(sel_fruit_base.title+" LV."+fruit.level);
			go_desc.SetTextAndActive(sel_fruit_base.des);
			go_status_upgrade.SetActiveIfNeed(false);
			go_inject.SetActiveIfNeed(false);
			go_inject_confirm.SetActiveIfNeed(false);
			go_upgrade_confirm.SetActiveIfNeed(false);
			go_need_equip.SetActiveIfNeed(false);
			go_next_desc.SetActiveIfNeed(false);
			go_effects.SetTextAndActive(GetEffectsTotalStr(fruit));
			return;
		}

		go_max.SetActiveIfNeed(false);
		//字体
		go_fruit_right.FindChild("fruit_name").SetText(next_fruit_base.title+" LV."+fruit.level+" —— LV."+(fruit.level+1));

		//需要灵力
		var need_blood_enough=fruit.score>=next_fruit_base.need_blood;
		if(!need_blood_enough)
		{
			go_status_upgrade.SetActiveIfNeed(true);
			go_need_equip.SetActiveIfNeed(false);
			go_upgrade_confirm.SetActiveIfNeed(false);
			//进度
			UpdateScoreProcess(next_fruit_base,fruit);
			// A level-0 fruit gets the not-active note appended to its description.
			go_desc.SetTextAndActive(sel_fruit_base.des+(fruit.level<1?Lang.GetString("dhh_not_active"):""));
			go_next_desc.SetActiveIfNeed(false);
			//效果介绍
			go_effects.SetTextAndActive(GetEffectsStr(next_fruit_base,fruit.score));
			var has_inject_item=PluginMM.packageControl.model.GetEquipNumberByID(inject_item_id)>0;
			// Without inject items the buy button replaces both inject buttons.
			go_buy_fruit.SetActiveIfNeed(!has_inject_item);
			go_inject.SetActiveIfNeed(has_inject_item);
			go_inject_confirm.SetActiveIfNeed(has_inject_item);
			go_left_en_inject.SetActiveIfNeed(true);
			return;
		}

		go_effects.SetActiveIfNeed(false);
		go_status_upgrade.SetActiveIfNeed(false);
		go_inject.SetActiveIfNeed(false);
		go_inject_confirm.SetActiveIfNeed(false);
		go_upgrade_confirm.SetActiveIfNeed(true);
		// A level-0 fruit has no current effect, so the description is emptied.
		go_desc.SetTextAndActive(fruit.level>=1?
			HtmlUtils.SetColor(Lang.GetString("dhh_cur_effect"),TextStyleId.AttrTitle)+"\n"+sel_fruit_base.des:"");
		go_next_desc.SetTextAndActive(HtmlUtils.SetColor(Lang.GetString("dhh_next_effect"),TextStyleId.AttrTitle)+"\n"+next_fruit_base.des);

		//需要果物
		var upgrade_need_equips=EquipUtils.EquipIdNumArr2EquipItems(next_fruit_base.lvup_need_item);
		var upgrade_need_enough=true;
		var need_equips="";
		foreach(var need_equip_item in upgrade_need_equips)
		{
			var equip_id=need_equip_item.equip_id;
			var stack_num=need_equip_item.stack_num;
			var own_num=PluginMM.packageControl.model.GetEquipNumberByID(equip_id);
			need_equips+=DB.EquipBaseMap[equip_id].title+": "+
						 HtmlUtils.SetColor(own_num.ToString(),own_num<stack_num?TextStyleId.HighLight:TextStyleId.AttrGreen)+
						 "/"+stack_num+"\n";
			// Any single item short of its count marks the whole requirement as unmet, which
			// brings up the buy button.
			if(own_num<stack_num)
				upgrade_need_enough=false;
		}

		go_buy_fruit.SetActiveIfNeed(!upgrade_need_enough);
		go_need_equip.SetTextAndActive(need_equips.TrimEnd());
		go_left_en_inject.SetActiveIfNeed(false);
	}

	void UpdateScoreProcess(entity.GuoShi next_fruit_base,PackGuoShi.one_guoshi fruit)
	{
		var go_score=FindChild("score");
		var go_slider=go_score.FindChild("slider_bg");
		// Same truncated integer percent as the list bar, plus a raw score/need_blood label.
		var val=fruit.score*100/next_fruit_base.need_blood;
		go_slider.FindChild<ClipSlider>("slider").Value=val/100f;
		go_slider.FindChild("value").SetText(fruit.score+"/"+next_fruit_base.need_blood);
	}

	/// <summary>
	/// Returns one line per attribute of the level row, each green once unlocked and gray until
	/// then. Entry i unlocks at (i+1)*20 percent of need_blood: score 45 of 100 gives 45, so
	/// entries 0 and 1 (20, 40) are green and entry 2 (60) is gray.
	/// </summary>
	string GetEffectsStr(entity.GuoShi fruit_base,int score)
	{
		var effects=fruit_base.add_attr;
		var my_percent=(double)score/(double)fruit_base.need_blood;
		var str="";
		for(int i=0;i<effects.Count;i++)
		{
			var effect=effects[i] as Hashtable;
			var val=(i+1)*20<=(int)(my_percent*100);
			var desc_arr=EquipUtils.FormatEffectStr(effect);
			str+=HtmlUtils.SetColor(desc_arr[0],val?TextStyleId.AttrGreen:TextStyleId.AttrGray)+"\n";
		}

		var trimmed=str.TrimEnd();
		return trimmed;
	}

	string GetEffectsTotalStr(PackGuoShi.one_guoshi fruit)
	{
		var total_effect=new entity.Effects();
		// Covers levels 1 through level+1: reached levels count at 100 percent and the next level
		// at the current score ratio, using the same 20-percent steps. Example: level 2 with score
		// 30 of 50 adds every entry of levels 1 and 2, plus entries 0..2 of level 3 (60 percent).
		// A missing row, as past max level, is skipped.
		for(int i=1;i<=fruit.level+1;i++)
		{
			var fruit_id=_ctrl.GetGuoshiId(fruit.guoshi_type,i);
			if(!DB.GuoShiMap.HasKey(fruit_id))
				continue;
			var fruit_base=DB.GuoShiMap[fruit_id];
			//当前果实
			var percent=i<=fruit.level?1d:(double)fruit.score/(double)fruit_base.need_blood;
			for(int j=0;j<fruit_base.add_attr.Count;j++)
			{
				var effects=fruit_base.add_attr[j] as Hashtable;
				var val=(j+1)*20<=(int)(percent*100);
				if(!val)
					continue;
				EntityUtils.EntityObjSum(ref total_effect,effects);
			}
		}

		var desc_arr=EquipUtils.FormatEffectStr(total_effect);
		var effects_all=string.Join("\n",desc_arr.ToArray());

		return effects_all;
	}

	string GetAllEffectsTotalStr()
	{
		var total_effect=new entity.Effects();

		// Same summation as GetEffectsTotalStr, over every fruit type in dhh_fruit_types, with
		// attributes combined into one entity.Effects.
		foreach(var golden_fruit_type in _ctrl.model.dhh_fruit_types)
		{
			var fruit=_ctrl.model.dhh_fruit_dic[golden_fruit_type];

			for(int i=1;i<=fruit.level+1;i++)
			{
				var fruit_id=_ctrl.GetGuoshiId(fruit.guoshi_type,i);
				if(!DB.GuoShiMap.HasKey(fruit_id))
					continue;
				var fruit_base=DB.GuoShiMap[fruit_id];
				//当前果实
				var percent=i<=fruit.level?1d:(double)fruit.score/(double)fruit_base.need_blood;
				for(int j=0;j<fruit_base.add_attr.Count;j++)
				{
					var effects=fruit_base.add_attr[j] as Hashtable;
					var val=(j+1)*20<=(int)(percent*100);
					if(!val)
						continue;
					EntityUtils.EntityObjSum(ref total_effect,effects);
				}
			}
		}

		var desc_arr=EquipUtils.FormatEffectStr(total_effect);
		var effects_all=string.Join("\n",desc_arr.ToArray());

		return effects_all;
	}

	int GetSelFruitType()
	{
		// Falls back to type 1 when nothing in the list is selected.
		var fruit_type=1;
		var sel_fruit=FindChild<ToggleGroup>("@ownfruits").GetFirstSelected();
		if(sel_fruit!=null)
			fruit_type=Convert.ToInt32(sel_fruit.GetData());

		return fruit_type;
	}

	entity.GuoShi GetSelFruitBase()
	{
		//选择进阶果实
		var fruit_type=GetSelFruitType();
		var fruit=_ctrl.model.dhh_fruit_dic[fruit_type];
		// A level-0 fruit is shown through its level-1 row, so a valid row key is always asked
		// for.
		var fruit_base=DB.GuoShiMap[_ctrl.GetGuoshiId(fruit_type,fruit.level>0?fruit.level:1)];
		return fruit_base;
	}

	int GetMaxEnInjectENum(int fruit_type)
	{
		var fruit=_ctrl.model.dhh_fruit_dic[fruit_type];
		var next_fruit_base_id=_ctrl.GetGuoshiId(fruit_type,fruit.level+1);
		var max_inject_num=1;
		if(DB.GuoShiMap.HasKey(next_fruit_base_id))
		{
			var next_fruit_base=DB.GuoShiMap[next_fruit_base_id];

			var need_num=next_fruit_base.need_blood-fruit.score;
			var own_num=PluginMM.packageControl.model.GetEquipNumberByID(inject_item_id);

			// The smaller of the score still missing and the inject items owned: 30 missing with
			// 12 owned gives 12. With no next-level row it stays 1.
			max_inject_num=need_num<own_num?need_num:own_num;
		}
		return max_inject_num;
	}

	IEnumerator PlayInjectEffect()
	{
		var effect_time=1f;
		var go_from=FindChild("qipao_ice");
		var go_to=FindChild("score");
		var to_pos=new Vector3(go_to.transform.position.x,go_to.transform.position.y,go_to.transform.position.z);
		var effect=PlayEffect("dhh_inject_fly",go_from,Vector2.zero,effect_time,-5);
		var from_pos=go_from.transform.position;
		// Takes the target's x and y but keeps the effect's own z, so the flight stays on the
		// effect's depth.
		to_pos.z=effect.transform.position.z;
		Task.RunSubTask(TweenUtils.EffectMovePos(effect.transform,from_pos,to_pos,effect_time,false,null));
		// 1200 per second of effect_time; the effect is stopped once this wait ends.
		var wait_time=(int)(effect_time*1200f);
		yield return wait_time;
		effect.StopNow();
	}
}
