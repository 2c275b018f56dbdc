/*
 * Runs a panel that lists five dragons and shows a 3D preview and skill details for the selected
 * one, then sends button clicks on to the dragon model. OnInit finds the list and toggle widgets
 * and builds the preview room once. OnShow subscribes to model and package events, selects
 * MaxStarDragonId and calls UpdateUI, which rebuilds the list, the selection and the item count.
 * OnChange parses the selected toggle's object name back into _select_dragon_id, so item names
 * must keep the "item{id}" form set in OnInitDragon. OnHide unsubscribes and OnTerm destroys the
 * room.
 */
using entity;
using mygui2;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class XunLongMainPanel : MyPanel2
{
	/// <summary>
	/// Created in OnInit and destroyed in OnTerm; also drives the roar loop in _PlayRandomAttack.
	/// </summary>
	private GuiAppearRoom _dragon_room;
	private XunLongModel _model;
	private List _list;
	private ToggleGroup _toggle;
	/// <summary>
	/// Key into DB.DragonTrainMap for every detail and click; set on show from MaxStarDragonId and
	/// on list change from the toggle name.
	/// </summary>
	private int _select_dragon_id;

	protected override void OnInit()
	{
		base.OnInit();
		_list = FindChild<List>("bottom_group/list", false, true);
		// The toggle group sits on the same object as the list, so its toggles are the list items.
		_toggle = FindChild<ToggleGroup>("bottom_group/list", false, true);
		_model = PluginMM.xunlong.model;
		_depth = 3000;
		_dragon_room = CustomRoom.CreateRoom<GuiAppearRoom>("dragon_room");
		_dragon_room.SetImage(FindChild<RawImage>("dragon_room", false, true));
		_dragon_room.SetTouchArea(FindChild("touch_area", false, true));
		_dragon_room.SetCameraAdjust(0.28f, 0.59f, -0.77f);
		_dragon_room.ViewType = AppearViewType.All;
		_dragon_room.RotateY = -45f;
	}

	protected override void OnTerm()
	{
		if ((UnityEngine.Object)_dragon_room)
		{
			_dragon_room.Destroy();
			_dragon_room = null;
		}
	}

	protected override void OnShow()
	{
		// These handlers are removed again in OnHide; unbalanced show and hide calls would run
		// UpdateUI more than once per event.
		PluginMM.xunlong.model.EventDragonInfoUpdate += UpdateUI;
		PluginMM.packageControl.model.OnPackageUpdate += HandleOnPackageUpdate;
		_select_dragon_id = PluginMM.xunlong.model.MaxStarDragonId;
		UpdateUI();
	}

	/// <summary>
	/// Writes the current count of equip 21011218 into the bottom text; runs on package updates and
	/// at the end of UpdateUI.
	/// </summary>
	private void HandleOnPackageUpdate()
	{
		int equipNumberByID = PluginMM.packageControl.model.GetEquipNumberByID(21011218, false);
		SetText("bottom/num_text", string.Format("{0}", equipNumberByID));
	}

	protected override void OnHide()
	{
		PluginMM.xunlong.model.EventDragonInfoUpdate -= UpdateUI;
		PluginMM.packageControl.model.OnPackageUpdate -= HandleOnPackageUpdate;
	}

	private void UpdateUI()
	{
		// Id 100 comes first, then ids 1 to 4, giving five list entries.
		List<DragonTrain> list = new List<DragonTrain>();
		list.Add(_model.GetDragon(100));
		for (int i = 1; i <= 4; i++)
		{
			list.Add(_model.GetDragon(i));
		}
		_list.UpdateItems(list, OnInitDragon, 0);
		// Must follow UpdateItems, because SelectItemById finds items by the names that
		// OnInitDragon gives them.
		UpdateSelectDragon();
		HandleOnPackageUpdate();
		mygui_ext.SetRawImage(FindChild("bottom_group/default/icon", false, true), DB.EquipBaseMap[21011218].pic_id.ToString());
	}

	private void OnInitDragon(GameObject item, DragonTrain dragon_base)
	{
		// OnChange parses this name back, so "item3" yields id 3.
		item.name = $"item{dragon_base.id}";
		mygui_ext.SetData(item, dragon_base);
		mygui_ext.SetActive(item, "outlying/dragon_head_mask", false, true);
		mygui_ext.SetRawImage(mygui_ext.FindChild(item, "main/head_icon", false, true), $"atlas/头像/{dragon_base.res_id}");
		GameObject gameObject = mygui_ext.FindChild(item, "main/lock_mask", false, true);
		bool flag = _model.DragonInfo.dragon_train_ids.Contains(dragon_base.id);
		// The star badge shows only for dragons in dragon_train_ids that have at least one star
		// and a type other than 100; all other items hide it.
		if (dragon_base.dragon_star >= 1 && dragon_base.dragon_type != 100 && flag)
		{
			gameObject.SetActive(true);
			mygui_ext.SetText(mygui_ext.FindChild(gameObject, "star_num", false, true), dragon_base.dragon_star.ToString());
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

	private void UpdateSelectDragon()
	{
		_toggle.SelectItemById($"item{_select_dragon_id}");
		DragonTrain dragonTrain = DB.DragonTrainMap[_select_dragon_id];
		SetText("title_text", dragonTrain.title);
		// The rate is a multiplier, so 1.25 gives 125 - 100 = 25, shown as "+25%".
		SetText("max_star/score_bonus/num_text", Lang.GetString("+{0}%", (int)Mathf.Round(100f * dragonTrain.score_add_rate - 100f)));
		DragonAppearData dragonAppearData = new DragonAppearData();
		dragonAppearData.res_id = dragonTrain.res_id;
		dragonAppearData.nick = dragonTrain.title;
		dragonAppearData.texiao_id = dragonTrain.texiao_id;
		// The model is reloaded only when the res_id changes, which also resets the rotation and
		// restarts the roar task.
		if (dragonAppearData.res_id != _dragon_room.GetAppearResID())
		{
			_dragon_room.SetAppearData(dragonAppearData);
			_dragon_room.RotateY = -45f;
			base.StartTask("PlayRandomAttack", _PlayRandomAttack());
		}
		GameObject gameObject = FindChild("dragon_attribute", false, true);
		// Only the first skill id is shown, with the details stored under key 1.
		int num = ConvertUtils.ToInt(dragonTrain.skill_ids[0].ToString());
		SkillBase skillBase = DB.SkillBaseMap[num];
		SkillDetail skillDetail = DB.SkillDetailDict[num][1];
		mygui_ext.SetSprite(mygui_ext.FindChild(gameObject, "dragon_sprite", false, true), "atlas/龙王战龙/龙王战属性" + skillBase.picture);
		mygui_ext.SetText(gameObject, "skill_box/name_text", skillBase.title);
		mygui_ext.SetText(gameObject, "main/intro_scroll_view/viewport/intro_text", skillDetail.intro);
		// Dragons already in dragon_train_ids get the battle button. Others get the add button
		// only at vip 7 or higher, and see no_skill_text below that.
		if (_model.DragonInfo.dragon_train_ids.Contains(_select_dragon_id))
		{
			SetActive("bottom/battle_btn", true);
			SetActive("max_star/add_btn", false);
			SetActive("no_skill_text", false);
			return;
		}
		SetActive("bottom/battle_btn", false);
		bool flag = PluginMM.role.model.role.vip < 7;
		if (flag)
		{
			SetActive("max_star/add_btn", false);
			SetActive("no_skill_text", true);
		}
		else
		{
			SetActive("max_star/add_btn", true);
			SetActive("no_skill_text", false);
		}
	}

	private IEnumerator _PlayRandomAttack()
	{
		// Type 100 dragons get no roar loop.
		if (DB.DragonTrainMap[_select_dragon_id].dragon_type == 100)
		{
			yield break;
		}
		yield return 1000;
		SimpleEffect effect = null;
		// When the task leaves, this stops any live effect and sends OnRoarStop, so the roar never
		// outlives the task.
		Task.SetLeave(delegate
		{
			if ((object)effect != null)
			{
				effect.StopNow();
			}
			_dragon_room.SendNotice(ObjNotice.OnRoarStop);
		});
		while (true)
		{
			// The map is read again on each pass, so the loop follows the current selection.
			DragonTrain dragonTrain = DB.DragonTrainMap[_select_dragon_id];
			int resID = dragonTrain.res_id;
			// The effect name is res_id * 10 + 2, so res_id 35 gives "352"; the effect is attached
			// to the bip_mouth bone.
			effect = BaseApp.simpleEffect.AddEffect($"{resID * 10 + 2}", Vector3.zero, 0f, 6f, null, _dragon_room.GetBone("bip_mouth"), null, false, false);
			_dragon_room.SendNotice(ObjNotice.OnRoar);
			// Unity's int Random.Range excludes the upper bound, so the wait falls between 8000
			// and 9999.
			yield return UnityEngine.Random.Range(8000, 10000);
			effect.StopNow();
			effect = null;
		}
	}

	protected override void OnChange(string id)
	{
		if (!(id != "bottom_group/list"))
		{
			Toggle selectedItem = _list.gameObject.GetComponent<ToggleGroup>().GetSelectedItem();
			_select_dragon_id = StringUtils2.SplitInt(((UnityEngine.Object)selectedItem.gameObject).name, "item");
			UpdateSelectDragon();
		}
	}

	protected override void OnClick(string id)
	{
		// These are fetched on every click, even for cases that never use them.
		EquipBase equipBase = DB.EquipBaseMap[21011218];
		int equipNumberByID = PluginMM.packageControl.model.GetEquipNumberByID(equipBase.id, false);
		DragonTrain dragonTrain = DB.DragonTrainMap[_select_dragon_id];
		switch (id)
		{
		case "lock_group/battle_btn":
			base.Hide();
			break;
		case "bottom/doc_icon":
			PluginMM.xunlong.ShowHelpPanel();
			break;
		case "base_icon/add_btn":
			PluginMM.packageControl.ShowItemTip(21011218);
			break;
		case "bottom/battle_btn":
			if (!InActivity())
			{
				break;
			}
			// If a train dragon is already chosen, entry is direct. With none chosen and no equip
			// left, a confirm prompt shows the price first. Otherwise entry is direct.
			if (_model.DragonInfo.selected_train_dragon_id > 0)
			{
				_model.Enter(_select_dragon_id);
			}
			else if (equipNumberByID <= 0)
			{
				string title = "";
				string content = Lang.GetString("{0}材料数量不足，是否前往获得？", equipBase.title, TipsUtils.GetConsumeTips(PluginMM.equipControl.model.GetEquipPrice(equipBase.id), true));
				CommonMessagePanel.ShowYesNo(title, content, delegate
				{
					_model.Enter(_select_dragon_id);
				});
			}
			else
			{
				_model.Enter(_select_dragon_id);
			}
			break;
		case "max_star/add_btn":
		{
			if (!InActivity())
			{
				break;
			}
			// Value stays 0 when no train dragon is chosen. A different chosen dragon gets a
			// silver-cost prompt, and the same dragon enters at once.
			int value = 0;
			if (_model.DragonInfo.selected_train_dragon_id > 0)
			{
				value = _model.DragonInfo.selected_train_dragon_id.Value;
			}
			if (value <= 0)
			{
				if (equipNumberByID <= 0)
				{
					// With no equip in stock, the quoted cost is the equip price plus the "yinbi"
					// price.
					int num = PluginMM.equipControl.model.GetEquipPrice(equipBase.id) + PluginMM.equipControl.model.GetEquipPrice("yinbi", 99999);
					string title2 = "";
					string content2 = Lang.GetString("消耗{0}提升{1}的星级至{2}星？", TipsUtils.GetConsumeTips(num, true), equipBase.title, dragonTrain.title);
					CommonMessagePanel.ShowYesNo(title2, content2, delegate
					{
						_model.Enter(_select_dragon_id);
					});
				}
				else
				{
					string title3 = "";
					string content3 = Lang.GetString("消耗{0}提升{1}的星级？", TipsUtils.GetConsumeTips(PluginMM.equipControl.model.GetEquipPrice("yinbi", 99999), true), dragonTrain.title);
					CommonMessagePanel.ShowYesNo(title3, content3, delegate
					{
						_model.Enter(_select_dragon_id);
					});
				}
			}
			else if (value != _select_dragon_id)
			{
				string title4 = "";
				string content4 = Lang.GetString("消耗{0}提升{1}的星级？", TipsUtils.GetConsumeTips(PluginMM.equipControl.model.GetEquipPrice("yinbi", 99999), true), dragonTrain.title);
				CommonMessagePanel.ShowYesNo(title4, content4, delegate
				{
					_model.Enter(_select_dragon_id);
				});
			}
			else
			{
				_model.Enter(_select_dragon_id);
			}
			break;
		}
		}
	}

	private bool InActivity()
	{
		int serverTimeSec = TimeUtils.GetServerTimeSec();
		// The window is inclusive at both ends. Outside it the tip is shown and false is returned,
		// so callers drop the click.
		bool flag = serverTimeSec >= _model.TimeInfo.war_prepare_sec && serverTimeSec <= _model.TimeInfo.war_end_sec;
		if (!flag)
		{
			BaseMM.notice.ShowTip(Lang.GetString("龙王争霸正在举行中，请稍后再来吧！"));
		}
		return flag;
	}
}
