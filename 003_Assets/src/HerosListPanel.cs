/*
 * Shows a list of hero gates that refreshes whenever the hero model raises its info-update event.
 * OnInit must run first, because it caches the model that the other members read. OnShow
 * subscribes to the event and OnHide unsubscribes, so the panel only refreshes while visible. Each
 * row draws its gate from DB, picks a fight power by gate type, shows the best buffer tier that
 * power has passed, and previews the gate's rewards. The row's go button joins the gate attached
 * to that row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;
using UnityEngine;
using entity;

public class HerosListPanel : mygui2.MyPanel2
{
	private HerosModel _model = null;
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		base.OnInit();
		_model = PluginMM.heros.model;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		// Showing twice without a hide in between would add the handler twice, and each update
		// would then redraw the list twice.
		_model.EventHeroInfoUpdate += UpdateUI;
		PluginMM.heros.CheckMainPanelEffect(false);
		UpdateUI();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
		_model.EventHeroInfoUpdate -= UpdateUI;
		PluginMM.heros.CheckMainPanelEffect(true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateUI()
	{
		// While the model has no info yet, the list keeps its current rows.
		if (_model.HeorsInfo != null)
		{
			UnityEngine.UI.List list = this.FindChild<UnityEngine.UI.List>("imgListBg64/imgListBg_Underline/list_heroTeam", false, true);
			list.UpdateItems<int>(_model.HeorsInfo.gateids, this.OnInitItem, 0);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnInitItem(GameObject item, int id)
	{
		Heroic gate = DB.HeroicMap[id];
		mygui_ext.SetData(item, gate);

		HerosContitonBuffer reachedInfo = null;
		HerosContitonBuffer firstInfo = null;
		// Power stays 0 for gate types outside 1 to 4, or when no matching pet detail is found.
		int power = 0;
		ObjBehaviour role = PluginMM.mainRole.GetMainRole();

		switch (gate.gate_type)
		{
			case 1:
				item.SetText("@txt_needlv", Lang.GetString("UI_HERO_FIGHT_CONDITION_GOD", gate.level));
				power = PluginMM.goddess.model.GetTemplateGodPower();
				item.SetSprite("backgrounp_other.unity3d/img_listBt", "img_listBt_god");
				break;
			case 2:
				item.SetText("@txt_needlv", Lang.GetString("UI_HERO_FIGHT_CONDITION_FIRE", gate.level));
				ChPet firePet = null;
				if (PluginMM.pet.model.GetHtPetDetail((int)EFIGHT.PET_FIRE, out firePet))
				{
					power = firePet.fight_capacity;
				}
				item.SetSprite("backgrounp_other.unity3d/img_listBt", "img_listBt_fire");
				break;
			case 3:
				item.SetText("@txt_needlv", Lang.GetString("UI_HERO_FIGHT_CONDITION_PET", gate.level));
				ChPet pet = null;
				if (PluginMM.pet.model.GetHtPetDetail((int)EFIGHT.PET, out pet))
				{
					power = pet.fight_capacity;
				}
				item.SetSprite("backgrounp_other.unity3d/img_listBt", "img_listBt_pet");
				break;
			case 4:
				item.SetText("@txt_needlv", Lang.GetString("UI_HERO_FIGHT_CONDITION_POWER", gate.level));
				ChPet fightPet = PluginMM.pet.model.GetFightPet(true);
				if (fightPet != null)
				{
					power = fightPet.fight_capacity;
				}
				item.SetSprite("backgrounp_other.unity3d/img_listBt", "img_listBt_n");
				break;
		}

		//遍历bufferconditin表寻找符合条件的buffer
		foreach (HerosContitonBuffer conditionInfo in DB.HerosContitonBufferList)
		{
			// firstInfo is the gate's first row in table order, and reachedInfo is the last row
			// whose threshold is strictly below power. With thresholds 100, 200 and 300 and power
			// 250, the 200 row is reached; with power 100, no row is reached.
			if (conditionInfo.gate_id != gate.id)
				continue;
			if (firstInfo == null)
				firstInfo = conditionInfo;
			if (power <= conditionInfo.contion_fc)
				continue;
			reachedInfo = conditionInfo;
		}

		string content;
		int conditionFc;
		// When no tier is reached, the first tier is shown greyed with its own threshold, so the
		// player sees the next goal.
		if (reachedInfo == null)
		{
			content = string.Format("<color=#9a9a9a>{0}</color>", DB.BufferBaseMap[firstInfo.add_buffer].tips);
			conditionFc = firstInfo.contion_fc;
		}
		else
		{
			content = string.Format("{0}", DB.BufferBaseMap[reachedInfo.add_buffer].tips);
			conditionFc = reachedInfo.contion_fc;
		}

		string conditionKey = null;
		switch (gate.gate_type)
		{
			case 1:
				conditionKey = "UI_HERO_FIGHT_BUFFER_GOD";
				break;
			case 2:
				conditionKey = "UI_HERO_FIGHT_BUFFER_FIRE";
				break;
			case 3:
				conditionKey = "UI_HERO_FIGHT_BUFFER_PET";
				break;
			case 4:
				conditionKey = "UI_HERO_FIGHT_BUFFER_POWER";
				break;
		}
		// Only gate types 1 to 4 add a threshold line; any other type shows the tips alone.
		if (conditionKey != null)
		{
			content = content + string.Format("\n{0}", Lang.GetString(conditionKey, conditionFc));
		}
		item.SetText("txt_content", content);

		List<EquipItem> equipItems = new List<EquipItem>();
		// Each entry maps an equipment id to a stack count, and both are parsed through their
		// string form.
		foreach (DictionaryEntry kv in gate.preview_rewards)
		{
			EquipItem info = new EquipItem();
			info.equip_id = ConvertUtils.ToInt(kv.Key.ToString());
			info.stack_num = ConvertUtils.ToInt(kv.Value.ToString());
			equipItems.Add(info);
		}
		item.FindChild<UnityEngine.UI.List>("imgAwardArrDi/list_previewAward", false, true).UpdateItems<EquipItem>(equipItems, this.OnInitRewardDetail, 0);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnInitRewardDetail(GameObject item, EquipItem info)
	{
		item.SetEquipBoxUI(info.equip_id, info.stack_num, 0, 2, true, false, true, -1);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		if (id.StartsWith("img_listBt_s/bt_go"))
		{
			// The row object carries the Heroic that OnInitItem attached with SetData, so any
			// row's go button joins that row's gate.
			Heroic data = mygui_ext.GetData(_cur_sender.gameObject) as Heroic;
			if (data != null)
			{
				_model.Join(data.id);
			}
		}
	}
}
