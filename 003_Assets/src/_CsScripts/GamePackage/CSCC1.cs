/*
 * Drives a pet panel tab where the player views, activates, upgrades and dresses shenge items of
 * the selected pet, each grouped under one of three avatar types. UpdateUI is the central refresh:
 * it reads the selected pet from the parent panel, picks the avatar-type bar, then the shenge item
 * in that type's list, and hands both to UpdateUIBase, which redraws the 3D appearance, effect
 * text, material cost, dress button and reach button. Button clicks send requests through the
 * shenge model, and that model's success events, subscribed only while shown, play effects. Most
 * widget names and text pieces come from Str by integer id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

internal class PetShengeLogic : UiLogicSelTab
{
	private GuiAppearRoom _pet_room;
	private PetShengeControl _shenge_ctrl;
	private PetControl _pet_ctrl;
	private IPetMPanel _pet_main_panel;
	private bool is_preview_shenge;

	/// <summary>
	/// Resolves a string by integer id through the helper call; every Str id in this class goes
	/// through here.
	/// </summary>
	private static string Str(int id)
	{
		return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
	}

	/// <summary>
	/// Creates the preview room that renders the pet, binds it to a raw image and a touch area, and
	/// caches the parent panel. If the parent logic is not an IPetMPanel, _pet_main_panel stays
	/// null and later calls through it would fail.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		_pet_room = CustomRoom.CreateRoom<GuiAppearRoom>(Str(474078));
		_pet_room.SetImage(FindChild<RawImage>(Str(474112), false, true));
		_pet_room.SetTouchArea(FindChild(Str(474144), false, true));
		_pet_room.ViewType = AppearViewType.All;
		_pet_room.RotateY = 0f;
		_pet_main_panel = GetParentLogic() as IPetMPanel;
	}

	/// <summary>
	/// Subscribes to the activation and upgrade success events before the forced refresh; OnHide
	/// removes the same two handlers, so show and hide must stay paired to avoid double handlers.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		_shenge_ctrl.model.ShengeJihuoOKEvent += ShengeJihuoOKEvent;
		_shenge_ctrl.model.ShengeUpgradeOKEvent += ShengeUpgradeOKEvent;
		UpdateUI(true);
	}

	/// <summary>
	/// On successful activation, plays the quality-up transition from the old look to the new one.
	/// The old resource ids use a three-slot list of zeros, plus the avatar type and res id of the
	/// shenge that was dressed before when old_dress_order_by is above zero. The new ids use the
	/// pet's current dress list.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ShengeJihuoOKEvent(int ch_pet_id, int order_by, int old_dress_order_by)
	{
		if (!Visible)
		{
			return;
		}
		entity.ChPet ch_pet = PluginMM.pet.model.GetPet(ch_pet_id, 0ul, true, false);
		entity.PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
		entity.PetShengeBase old_shenge_base = null;
		if (old_dress_order_by > 0)
		{
			old_shenge_base = PetOtherUtils.GetShengeBase(pet_base.sort_id, old_dress_order_by);
		}
		List<int> old_dress = new List<int> { 0, 0, 0 };
		PetShengeResIds old_res_ids;
		if (old_shenge_base != null)
		{
			old_res_ids = PetOtherUtils.GetPetShengeResIds(old_dress, pet_base, old_shenge_base.avatar_type, old_shenge_base.res_id);
		}
		else
		{
			old_res_ids = PetOtherUtils.GetPetShengeResIds(old_dress, pet_base, 0, 0);
		}
		PetShengeResIds new_res_ids = PetOtherUtils.GetPetShengeResIds(ch_pet.shenge_dress_orderbys, pet_base, 0, 0);
		// The effect coroutine runs as a named task owned by this logic.
		StartTask(Str(474188), PluginMM.pet_strong_ctrl.PlayPetUpQualityEffect(ch_pet.pet_id, ch_pet.pet_id, ch_pet.star, old_res_ids, new_res_ids));
	}

	/// <summary>
	/// Upgrade success only plays a fixed five-second effect on the left bar area; the data refresh
	/// is left to other updates.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ShengeUpgradeOKEvent(int ch_pet_id)
	{
		if (!Visible)
		{
			return;
		}
		PlayEffect(Str(241612), FindChild(Str(276604), false, true), Vector2.zero, 5f, -5);
	}

	/// <summary>
	/// Every button reads its target shenge from the data that the update methods attach with
	/// SetData, so a click acts on whatever item was last drawn.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		if (id == Str(474224))
		{
			entity.ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
			entity.PetShengeBase shenge_base = mygui_ext.GetData(_cur_sender) as entity.PetShengeBase;
			_shenge_ctrl.model.SendJihuo(ch_pet.id, shenge_base.order_by);
		}
		else if (id == Str(241448))
		{
			entity.ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
			entity.PetShengeBase shenge_base = mygui_ext.GetData(_cur_sender) as entity.PetShengeBase;
			_shenge_ctrl.model.SendUpgrade(ch_pet.id, shenge_base.order_by);
		}
		else if (id == Str(474246))
		{
			// The dress button toggles. is_dress is true when the pet has no dress list or does
			// not wear this item, so the request dresses it; otherwise the same request undresses
			// it.
			entity.ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
			entity.PetShengeBase shenge_base = mygui_ext.GetData(_cur_sender) as entity.PetShengeBase;
			bool is_dress = ch_pet.shenge_dress_orderbys == null || !ch_pet.shenge_dress_orderbys.Contains(shenge_base.order_by);
			_shenge_ctrl.model.SendDressAppear(ch_pet.id, shenge_base.order_by, is_dress);
		}
		else if (id == Str(474282))
		{
			entity.PetShengeBase shenge_base = mygui_ext.GetData(_cur_sender) as entity.PetShengeBase;
			PluginMM.pet_shenge.ShowShengeReachPanel(_pet_main_panel.GetSelectedChPet(), shenge_base);
		}
	}

	/// <summary>
	/// Reacts only to the avatar-type bar group and the shenge list. After a full refresh it
	/// redraws the base area with the fresh choice. A bar change rebuilds the item list with
	/// is_show true, so the selection jumps to the dressed or first item of the new type, while a
	/// list change keeps the clicked item.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnChange(string id)
	{
		if (id != Str(474316) && id != Str(474342))
		{
			return;
		}
		UpdateUI(false, false);
		entity.ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
		if (ch_pet == null)
		{
			return;
		}
		entity.PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
		int sel_avatar_type = Convert.ToInt32(mygui_ext.GetData(FindChild<ToggleGroup>(Str(474370), false, true).GetFirstSelected()));
		entity.PetShengeBase sel_shenge_base;
		if (id == Str(474316))
		{
			sel_shenge_base = UpdateShengeItemsUI(FindChild(Str(276590), false, true), ch_pet, pet_base, sel_avatar_type, true);
		}
		else
		{
			sel_shenge_base = FindChild<List>(Str(474406), false, true).GetFirstSelectedData() as entity.PetShengeBase;
		}
		UpdateUIBase(false, ch_pet, pet_base, sel_avatar_type, sel_shenge_base, false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
		_shenge_ctrl.model.ShengeJihuoOKEvent -= ShengeJihuoOKEvent;
		_shenge_ctrl.model.ShengeUpgradeOKEvent -= ShengeUpgradeOKEvent;
	}

	/// <summary>
	/// The implicit Unity bool check skips the teardown when the room was never created or was
	/// already destroyed.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnTerm()
	{
		if (!_pet_room)
		{
			return;
		}
		_pet_room.Destroy();
		_pet_room = null;
	}

	/// <summary>
	/// Redraws only when the update concerns the selected pet. is_pet_update is the inverse of
	/// is_preview_shenge: when the detail had not yet been fetched, the redraw keeps the selected
	/// shenge on the model. Otherwise UpdatePetAppear gets null. The flag is cleared on every
	/// visible call, including ones for other pets.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnPetUpdate(entity.ChPet ch_pet_in)
	{
		if (!Visible)
		{
			return;
		}
		entity.ChPet sel_ch_pet = _pet_main_panel.GetSelectedChPet();
		if (ch_pet_in.id == sel_ch_pet.id)
		{
			UpdateUI(false, !is_preview_shenge);
		}
		is_preview_shenge = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSelectedCPet(entity.ChPet cpet)
	{
		UpdateUI();
	}

	/// <summary>
	/// is_show true, used on show, resets the bar and list selections to their defaults instead of
	/// keeping the current ones. The preview flag is taken before GetPet, which may request the pet
	/// detail.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateUI(bool is_show = false, bool is_pet_update = false)
	{
		if (!Visible)
		{
			return;
		}
		entity.ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
		if (ch_pet == null)
		{
			return;
		}
		is_preview_shenge = !_pet_ctrl.model.IsPetGetDetail(ch_pet.id);
		_pet_ctrl.model.GetPet(ch_pet.id, 0ul, true, false);
		entity.PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
		PetUIExt.SetPetNick(FindChild(Str(474446), false, true), pet_base.id, 0, "", ch_pet.jieshu, ch_pet.shenge_id_hm);
		int sel_avatar_type = UpdateBarsUI(FindChild(Str(276604), false, true), is_show);
		entity.PetShengeBase sel_shenge_base = UpdateShengeItemsUI(FindChild(Str(276590), false, true), ch_pet, pet_base, sel_avatar_type, is_show);
		UpdateUIBase(is_show, ch_pet, pet_base, sel_avatar_type, sel_shenge_base, is_pet_update);
	}

	/// <summary>
	/// sel_shenge_base must not be null, since its order_by is read directly. sel_item stays null
	/// when the pet has not activated that shenge, and that null is what the effect and cost panels
	/// treat as not activated.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateUIBase(bool is_show, entity.ChPet ch_pet, entity.PetBase pet_base, int sel_avatar_type, entity.PetShengeBase sel_shenge_base, bool is_pet_update = false)
	{
		GameObject go_right = FindChild(Str(276590), false, true);
		UpdatePetAppear(ch_pet, pet_base, sel_avatar_type, is_pet_update ? null : sel_shenge_base);
		entity.ChPetShengeItem sel_item = null;
		if (ch_pet.shenges != null)
		{
			ch_pet.shenges.TryGetValue(sel_shenge_base.order_by, out sel_item);
		}
		UpdateEffectsUI(go_right, ch_pet, pet_base, sel_shenge_base, sel_item);
		UpdateConsumeUI(go_right, ch_pet, pet_base, sel_shenge_base, sel_item);
		bool is_jihuo = sel_item != null;
		List<int> dress_orderbys = ch_pet.shenge_dress_orderbys;
		GameObject go_dress = FindChild(Str(474246), false, true);
		// Dressing is offered only for an activated item and only when the root logic is the
		// player's own role.
		mygui_ext.SetActiveIfNeed(go_dress, is_jihuo && ObjUtils.IsSelfRole<mygui2.UILogic>(GetRootLogic()));
		mygui_ext.SetData(go_dress, sel_shenge_base);
		mygui_ext.SetSprite(go_dress, (dress_orderbys != null && dress_orderbys.Contains(sel_shenge_base.order_by)) ? Str(474496) : Str(474466));
		UpdateReachBtnUI(ch_pet, pet_base, sel_avatar_type, sel_shenge_base);
	}

	/// <summary>
	/// Shows the highest suit level already reached. min_level is the lowest level among the pet's
	/// shenges that share this sort_id and suit, and it drops to 0 as soon as one of them is not
	/// activated. Then reach_level is the largest suit need_level that does not exceed min_level.
	/// Example: suit tiers need 3, 5 and 10, item levels 4, 7 and 6, so min_level is 4 and
	/// reach_level is 3. With no matching items, min_level stays -1 and the text shows 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateReachBtnUI(entity.ChPet ch_pet, entity.PetBase pet_base, int sel_avatar_type, entity.PetShengeBase sel_shenge_base)
	{
		int min_level = -1;
		int suit_id = sel_shenge_base.suit_id;
		foreach (entity.PetShengeBase shenge_base in DB.PetShengeBaseList)
		{
			if (shenge_base.sort_id != pet_base.sort_id || suit_id != shenge_base.suit_id)
			{
				continue;
			}
			if (ch_pet.shenges == null || !ch_pet.shenges.ContainsKey(shenge_base.order_by))
			{
				min_level = 0;
				break;
			}
			int level = ch_pet.shenges[shenge_base.order_by].level;
			if (min_level == -1 || min_level > level)
			{
				min_level = level;
			}
		}
		int reach_level = 0;
		if (min_level > 0)
		{
			CsvDataCache<int, entity.PetShengeSuitBase> suit_map = DB.PetShengeSuitBaseMap;
			int[] keys = suit_map.GetAllKeys();
			for (int i = 0; i < keys.Length; i++)
			{
				entity.PetShengeSuitBase suit_base = suit_map[keys[i]];
				if (sel_shenge_base.suit_id == suit_base.suit_id && suit_base.need_level <= min_level && suit_base.need_level > reach_level)
				{
					reach_level = suit_base.need_level;
				}
			}
		}
		GameObject go_reach = FindChild(Str(474282), false, true);
		mygui_ext.SetText(go_reach, Str(217412) + reach_level);
		mygui_ext.SetData(go_reach, sel_shenge_base);
	}

	/// <summary>
	/// Tags bars 1 to 3 with their avatar type, then returns the selected bar's type. When showing,
	/// or when no bar is selected, it selects bar 1 and returns 1.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private int UpdateBarsUI(GameObject go_left, bool is_show)
	{
		GameObject go_bars = mygui_ext.FindChild(go_left, Str(474316), false, true);
		for (int avatar_type = 1; avatar_type <= 3; avatar_type++)
		{
			GameObject go_bar = mygui_ext.FindChild(go_bars, Str(200984) + avatar_type, false, true);
			mygui_ext.SetData(go_bar, avatar_type);
		}
		ToggleGroup toggle_group = go_bars.GetComponent<ToggleGroup>();
		Toggle sel_toggle = toggle_group.GetFirstSelected();
		if (!is_show && sel_toggle != null)
		{
			return Convert.ToInt32(mygui_ext.GetData(sel_toggle));
		}
		toggle_group.SelectItemById(Str(200984) + 1);
		return 1;
	}

	/// <summary>
	/// For each of the three bars, shows the selected shenge for its own type, the dressed one for
	/// other types, or else the type's first entry. shenge_dress_orderbys, when present, is indexed
	/// by avatar_type - 1 and so needs three slots. A level of 0 grays the icon and frame and
	/// blanks the level text.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetBarsEquipItem(entity.ChPet ch_pet, entity.PetBase sel_pet_base, entity.PetShengeBase sel_shenge_base)
	{
		GameObject go_bars = FindChild(Str(474370), false, true);
		for (int avatar_type = 1; avatar_type <= 3; avatar_type++)
		{
			GameObject go_bar = mygui_ext.FindChild(go_bars, Str(200984) + avatar_type, false, true);
			entity.PetShengeBase shenge_base;
			if (sel_shenge_base.avatar_type == avatar_type)
			{
				shenge_base = sel_shenge_base;
			}
			else if (ch_pet.shenge_dress_orderbys == null || ch_pet.shenge_dress_orderbys[avatar_type - 1] <= 0)
			{
				shenge_base = PetOtherUtils.GetFirstShengeBaseByAvatarType(sel_pet_base.sort_id, avatar_type);
			}
			else
			{
				shenge_base = PetOtherUtils.GetShengeBase(sel_pet_base.sort_id, ch_pet.shenge_dress_orderbys[avatar_type - 1]);
			}
			int level = 0;
			if (ch_pet.shenges != null && ch_pet.shenges.ContainsKey(shenge_base.order_by))
			{
				level = ch_pet.shenges[shenge_base.order_by].level;
			}
			mygui_ext.SetRawImage(mygui_ext.FindChild(go_bar, Str(222564), false, true), shenge_base.pic_id.ToString());
			mygui_ext.SetText(mygui_ext.FindChild(go_bar, Str(13566), false, true), (level > 0) ? level.ToString() : "");
			ugui_ext.SetGray(mygui_ext.FindChild<RawImage>(go_bar, Str(222564), false, true), level == 0);
			ugui_ext.SetGray(go_bar.GetComponent<Image>(), level == 0);
			// The red dot is keyed by bar name and is set when any shenge of that avatar type can
			// be upgraded or activated, stopping at the first hit.
			string flag_name = Str(474528) + go_bar.name;
			bool has_red_flag = false;
			foreach (entity.PetShengeBase shenge in PetOtherUtils.GetShengeBaseList(sel_pet_base.sort_id, shenge_base.avatar_type))
			{
				entity.ChPetShengeItem shenge_item = null;
				if (ch_pet.shenges != null)
				{
					ch_pet.shenges.TryGetValue(shenge.order_by, out shenge_item);
				}
				if (PluginMM.pet_shenge.IsHasUpgradeOrJihuoRedFlag(ch_pet, shenge.order_by, shenge_item))
				{
					has_red_flag = true;
					break;
				}
			}
			if (has_red_flag)
			{
				mygui2.UILogic.AddFlag(flag_name, mygui2.FlagType.RedDot, null, false, -14f, -19f);
			}
			else
			{
				mygui2.UILogic.RemoveFlag(flag_name);
			}
		}
	}

	/// <summary>
	/// Requires at least one shenge for the sort and avatar type, since entry 0 is the default.
	/// With one entry the list is hidden. With several, the list is refilled and the choice is the
	/// kept selection (when not showing), the dressed item for this type, or the first item. The
	/// bars are redrawn afterwards because they depend on the final choice.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private entity.PetShengeBase UpdateShengeItemsUI(GameObject go_right, entity.ChPet ch_pet, entity.PetBase sel_pet_base, int sel_avatar_type, bool is_show)
	{
		GameObject go_title = mygui_ext.FindChild(go_right, Str(474596), false, true);
		GameObject go_list = mygui_ext.FindChild(go_right, Str(474342), false, true);
		List<entity.PetShengeBase> shenge_list = PetOtherUtils.GetShengeBaseList(sel_pet_base.sort_id, sel_avatar_type);
		entity.PetShengeBase sel_shenge_base = shenge_list[0];
		if (shenge_list.Count > 1)
		{
			mygui_ext.SetActiveIfNeed(go_list, true);
			List list = go_list.GetComponent<List>();
			list.UpdateItems<entity.PetShengeBase>(shenge_list, SetShengeItemUI, 0);
			object sel_data = list.GetFirstSelectedData();
			if (!is_show && sel_data != null)
			{
				sel_shenge_base = sel_data as entity.PetShengeBase;
			}
			else if (ch_pet.shenge_dress_orderbys == null || ch_pet.shenge_dress_orderbys[sel_avatar_type - 1] <= 0)
			{
				list.SelectItemByData(shenge_list[0], true, true);
			}
			else
			{
				sel_shenge_base = PetOtherUtils.GetShengeBase(sel_pet_base.sort_id, ch_pet.shenge_dress_orderbys[sel_avatar_type - 1]);
				list.SelectItemByData(sel_shenge_base, true, true);
			}
			mygui_ext.SetText(go_title, sel_shenge_base.title);
		}
		else
		{
			mygui_ext.SetText(go_title, sel_shenge_base.title);
			mygui_ext.SetActiveIfNeed(go_list, false);
		}
		SetBarsEquipItem(ch_pet, sel_pet_base, sel_shenge_base);
		return sel_shenge_base;
	}

	/// <summary>
	/// List item callback. It reads the selected pet again for each row, shows the level or blank
	/// text, grays unactivated rows, and sets or clears a per-row red dot.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetShengeItemUI(GameObject go_shenge_item, entity.PetShengeBase shenge_base)
	{
		mygui_ext.SetData(go_shenge_item, shenge_base);
		mygui_ext.SetRawImage(mygui_ext.FindChild(go_shenge_item, Str(222564), false, true), shenge_base.pic_id.ToString());
		int level = 0;
		entity.ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
		entity.ChPetShengeItem shenge_item = null;
		if (ch_pet.shenges == null || !ch_pet.shenges.ContainsKey(shenge_base.order_by))
		{
			mygui_ext.SetText(mygui_ext.FindChild(go_shenge_item, Str(13566), false, true), "");
		}
		else
		{
			shenge_item = ch_pet.shenges[shenge_base.order_by];
			level = shenge_item.level;
			mygui_ext.SetText(mygui_ext.FindChild(go_shenge_item, Str(13566), false, true), level.ToString());
		}
		ugui_ext.SetGray(mygui_ext.FindChild<RawImage>(go_shenge_item, Str(222564), false, true), level == 0);
		string flag_name = Str(474624) + go_shenge_item.name;
		if (PluginMM.pet_shenge.IsHasUpgradeOrJihuoRedFlag(ch_pet, shenge_base.order_by, shenge_item))
		{
			mygui2.UILogic.AddFlag(flag_name, mygui2.FlagType.RedDot, null, false, -14f, -19f);
		}
		else
		{
			mygui2.UILogic.RemoveFlag(flag_name);
		}
	}

	/// <summary>
	/// When not activated, shows the level 1 effects as a preview. When activated, shows the
	/// current level, and it shows the next level and the per-stat gain only when a next-level row
	/// exists and the viewer is the own role. The return value is true only when no next-level row
	/// exists.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool UpdateEffectsUI(GameObject go_right, entity.ChPet ch_pet, entity.PetBase pet_base, entity.PetShengeBase sel_shenge_base, entity.ChPetShengeItem sel_item)
	{
		bool is_jihuo = sel_item != null;
		bool is_max_level = false;
		GameObject go_effects = mygui_ext.FindChild(go_right, Str(246534), false, true);
		GameObject go_not_jihuo = mygui_ext.FindChild(go_effects, Str(474696), false, true);
		GameObject go_jihuo = mygui_ext.FindChild(go_effects, Str(474726), false, true);
		GameObject go_desc = mygui_ext.FindChild(go_effects, Str(44306), false, true);
		GameObject go_cur_effect = mygui_ext.FindChild(go_desc, Str(303530), false, true);
		GameObject go_next_effect = mygui_ext.FindChild(go_desc, Str(303568), false, true);
		Text cur_effect_text = go_cur_effect.GetComponent<Text>();
		bool is_self = ObjUtils.IsSelfRole<mygui2.UILogic>(GetRootLogic());
		mygui_ext.SetActiveIfNeed(go_not_jihuo, !is_jihuo);
		mygui_ext.SetActiveIfNeed(go_jihuo, is_jihuo);
		if (!is_jihuo)
		{
			entity.PetShengeUpgradeBase first_upgrade_base = PetOtherUtils.GetPetShengeUpgradeBase(pet_base.sort_id, sel_shenge_base.order_by, 1);
			string first_effect = string.Join(Str(204864), EquipUtils.FormatEffectStrEx(first_upgrade_base.effect_values, Str(226502), false, true).ToArray());
			mygui_ext.SetText(go_cur_effect, Str(474774) + first_effect.Replace(Str(204864), Str(474804)).Replace(Str(219648), Str(474876)));
			mygui_ext.SetActiveIfNeed(go_next_effect, false);
			cur_effect_text.lineSpacing = 1.2f;
			return is_max_level;
		}
		int cur_level = sel_item.level;
		int next_level = cur_level + 1;
		GameObject go_cur_level = mygui_ext.FindChild(go_jihuo, Str(474760), false, true);
		GameObject go_next_level = mygui_ext.FindChild(go_jihuo, Str(263584), false, true);
		GameObject go_arrow = mygui_ext.FindChild(go_jihuo, Str(285858), false, true);
		mygui_ext.SetText(go_cur_level, Str(244286) + cur_level);
		mygui_ext.SetTextAndActive(go_next_level, Str(244286) + next_level);
		entity.PetShengeUpgradeBase cur_upgrade_base = PetOtherUtils.GetPetShengeUpgradeBase(pet_base.sort_id, sel_shenge_base.order_by, cur_level);
		entity.PetShengeUpgradeBase next_upgrade_base = PetOtherUtils.GetPetShengeUpgradeBase(pet_base.sort_id, sel_shenge_base.order_by, next_level);
		is_max_level = next_upgrade_base == null;
		bool show_next = !is_max_level && is_self;
		string cur_effect = string.Join(Str(204864), EquipUtils.FormatEffectStrEx(cur_upgrade_base.effect_values, Str(222610) + (show_next ? "" : Str(226502)), false, true).ToArray());
		mygui_ext.SetActiveIfNeed(go_next_effect, show_next);
		mygui_ext.SetActiveIfNeed(go_next_level, show_next);
		mygui_ext.SetActiveIfNeed(go_arrow, show_next);
		if (!show_next)
		{
			mygui_ext.SetText(go_cur_effect, Str(474774) + cur_effect.Replace(Str(204864), Str(474804)).Replace(Str(219648), Str(221844)));
			cur_effect_text.lineSpacing = 1.2f;
			return is_max_level;
		}
		cur_effect_text.lineSpacing = 1f;
		mygui_ext.SetText(go_cur_effect, Str(474836) + cur_effect.Replace(Str(204864), Str(474804)).Replace(Str(219648), Str(312436)).Replace(Str(204864), Str(474868)));
		// The next-effect text color reflects whether the owned material count covers the next
		// upgrade's cost.
		int equip_num = PluginMM.packageControl.model.GetEquipNumberByID(next_upgrade_base.need_equip_id, false);
		TextStyleId style_id = (equip_num >= next_upgrade_base.need_equip_num) ? TextStyleId.Eff_NumNextLevel : TextStyleId.Eff_NumNone;
		Hashtable next_effects = next_upgrade_base.effect_values;
		Hashtable cur_effects = cur_upgrade_base.effect_values;
		string next_effect_str = "";
		// For each current stat in sorted order, the gain is next minus current, for example 150 -
		// 100 gives 50. A stat missing at the next level only adds a separator, so the lines stay
		// aligned with the current column.
		foreach (DictionaryEntry entry in HashtableUtils.SortedItems(cur_effects, null))
		{
			string key = Convert.ToString(entry.Key);
			if (!next_effects.ContainsKey(key))
			{
				next_effect_str += Str(204864);
				continue;
			}
			double diff = Convert.ToDouble(next_effects[key]);
			double cur_value = Convert.ToDouble(entry.Value);
			diff -= cur_value;
			Hashtable diff_effects = next_effects;
			// For this one key the formatter also reads a companion value, so a copy of the
			// next-level table is made with both values replaced by their differences, and a
			// missing current companion counts as 0. The copy leaves next_effects unchanged for
			// later keys.
			if (key == Str(22520))
			{
				diff_effects = new Hashtable();
				foreach (DictionaryEntry item in next_effects)
				{
					diff_effects[item.Key] = item.Value;
				}
				diff_effects[Str(22496)] = Convert.ToDouble(next_effects[Str(22496)]) - (cur_effects.ContainsKey(Str(22496)) ? Convert.ToDouble(cur_effects[Str(22496)]) : 0.0);
				diff_effects[Str(22520)] = diff;
			}
			string line = EquipUtils.FormatEffectStr_Line(key, diff.ToString(), diff_effects, "", false, false, true, true);
			if (line != null)
			{
				next_effect_str = next_effect_str + Str(204864) + line + Str(204864);
			}
		}
		mygui_ext.SetTextAndStyle(go_next_effect, next_effect_str.TrimEnd(), style_id);
		return is_max_level;
	}

	/// <summary>
	/// Resets the max-level and not-activated panes first, then chooses one state. Other players'
	/// pets show only the not-activated notice, when it applies. Otherwise the cost is the level 1
	/// row for activation or the next-level row for upgrade, and no next row means the max-level
	/// pane replaces the cost panel.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateConsumeUI(GameObject go_right, entity.ChPet ch_pet, entity.PetBase pet_base, entity.PetShengeBase sel_shenge_base, entity.ChPetShengeItem sel_item)
	{
		bool is_jihuo = sel_item != null;
		GameObject go_consume = mygui_ext.FindChild(go_right, Str(285480), false, true);
		GameObject go_max_level = mygui_ext.FindChild(go_right, Str(474902), false, true);
		GameObject go_not_jihuo = mygui_ext.FindChild(go_right, Str(474922), false, true);
		mygui_ext.SetActiveIfNeed(go_max_level, false);
		mygui_ext.SetActiveIfNeed(go_not_jihuo, false);
		if (!ObjUtils.IsSelfRole<mygui2.UILogic>(GetRootLogic()))
		{
			if (!is_jihuo)
			{
				mygui_ext.SetActiveIfNeed(go_not_jihuo, true);
			}
			mygui_ext.SetActiveIfNeed(go_consume, false);
			return;
		}
		mygui_ext.SetActiveIfNeed(go_consume, true);
		GameObject go_equip = mygui_ext.FindChild(go_consume, Str(474952), false, true);
		GameObject go_progress = mygui_ext.FindChild(go_consume, Str(282816), false, true);
		GameObject go_jihuo_btn = mygui_ext.FindChild(go_consume, Str(474224), false, true);
		GameObject go_upgrade_btn = mygui_ext.FindChild(go_consume, Str(241448), false, true);
		// Both buttons carry the selected shenge so OnClick knows the target; only one of them is
		// visible at a time.
		mygui_ext.SetData(go_jihuo_btn, sel_shenge_base);
		mygui_ext.SetData(go_upgrade_btn, sel_shenge_base);
		mygui_ext.SetActiveIfNeed(go_jihuo_btn, !is_jihuo);
		mygui_ext.SetActiveIfNeed(go_upgrade_btn, is_jihuo);
		mygui_ext.SetText(mygui_ext.FindChild(go_consume, Str(241756), false, true), Lang.GetString(is_jihuo ? Str(475032) : Str(474980)));
		bool is_enough_equip;
		if (!is_jihuo)
		{
			entity.PetShengeUpgradeBase first_upgrade_base = PetOtherUtils.GetPetShengeUpgradeBase(pet_base.sort_id, sel_shenge_base.order_by, 1);
			equip_ext.SetEquipBoxUI(go_equip, first_upgrade_base.need_equip_id, 1L, 0, 2, true, false, true, -1);
			entity.EquipBase equip_base = DB.EquipBaseMap[first_upgrade_base.need_equip_id];
			UpdateEquipProcess(go_progress, equip_base, first_upgrade_base.need_equip_num, out is_enough_equip);
			return;
		}
		int cur_level = (sel_item != null) ? sel_item.level : 0;
		int next_level = cur_level + 1;
		entity.PetShengeUpgradeBase next_upgrade_base = PetOtherUtils.GetPetShengeUpgradeBase(pet_base.sort_id, sel_shenge_base.order_by, next_level);
		if (next_upgrade_base != null)
		{
			equip_ext.SetEquipBoxUI(go_equip, next_upgrade_base.need_equip_id, 1L, 0, 2, true, false, true, -1);
			entity.EquipBase equip_base = DB.EquipBaseMap[next_upgrade_base.need_equip_id];
			UpdateEquipProcess(go_progress, equip_base, next_upgrade_base.need_equip_num, out is_enough_equip);
			return;
		}
		mygui_ext.SetActiveIfNeed(go_max_level, true);
		mygui_ext.SetActiveIfNeed(go_consume, false);
	}

	/// <summary>
	/// Rebuilds appearance data from the pet's base id and star, applies the shenge look when one
	/// is given, and resets the rotation and the camera framing.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdatePetAppear(entity.ChPet cpet, entity.PetBase pet_base, int sel_avatar_type, entity.PetShengeBase sel_shenge_base)
	{
		_pet_room.RotateY = 0f;
		PetAppearData petAppearData = new PetAppearData();
		petAppearData.SetBaseId(cpet.pet_id);
		petAppearData.star = cpet.star;
		PetOtherUtils.SetPetAppear(petAppearData, cpet, pet_base, sel_shenge_base);
		_pet_room.SetAppearData(petAppearData);
		_pet_room.SetCameraAdjust(1.33f, 0f, 2.46f);
	}

	/// <summary>
	/// need_num must be above zero, since it is the divisor. The integer percent truncates: 3 of 8
	/// gives 300 / 8 = 37, so the bar shows 0.37. Owning more than needed pushes the value past 1.
	/// The full overlay is either 0 or 1.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateEquipProcess(GameObject go_exp_progress_bar, entity.EquipBase equip_base, int need_num, out bool is_enough_equip)
	{
		GameObject go_progress = mygui_ext.FindChild(go_exp_progress_bar, Str(242424), false, true);
		GameObject go_full = mygui_ext.FindChild(go_exp_progress_bar, Str(304820), false, true);
		int have_num = PluginMM.packageControl.model.GetEquipNumberByID(equip_base.id, false);
		int percent = have_num * 100 / need_num;
		go_progress.GetComponent<ClipSlider>().Value = percent / 100f;
		go_full.GetComponent<ClipSlider>().Value = (have_num < need_num) ? 0f : 1f;
		mygui_ext.SetText(mygui_ext.FindChild(go_exp_progress_bar, Str(50262), false, true), have_num + Str(200122) + need_num);
		is_enough_equip = have_num >= need_num;
	}
}
