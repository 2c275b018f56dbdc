/*
 * Drives a panel that shows the difficulty variants of one selected tollgate and lets the player
 * raid or enter each one. On show it asks the tollgate model for raid info and pass stats for
 * every difficulty, then redraws the tips, the monster box, the drop rewards and the
 * per-difficulty raid rows. While the panel is visible, model events redraw the parts they affect.
 * Clicks must pass a data-received check. A raid then either starts at once when free times
 * remain, or opens a confirm dialog whose parameters are stored in fields that the confirm
 * callback reads. A coroutine task counts down the raid cooldown once per second and brings the
 * raid buttons back when it reaches zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

partial class TollgateRaidPanel : MyPanel2
{
	TollgateControl _tollgate_ctrl;
	PackageControl _package_ctrl;
	EquipControl _equip_ctrl;

	TollgateListLogic _tollgate_list_logic;

	/// <summary>
	/// Tollgate last picked for entry or raid; OnConfirmTollgateRaid sends its id, so it must be
	/// set before the confirm dialog is answered.
	/// </summary>
	SceneBase _cur_sel_tollgate_base;
	/// <summary>
	/// Scene id whose SceneBase drives the whole panel; GetCurSelTollgateBase looks it up in
	/// DB.SceneBaseMap, so it must be set before the panel shows.
	/// </summary>
	public int raid_tollgate_scene_id;
	/// <summary>
	/// Together with the two enum fields below, filled by DoTollgateRaid just before its confirm
	/// dialog opens and read back by OnConfirmTollgateRaid, so they always hold the values of the
	/// latest dialog.
	/// </summary>
	int _cur_raid_times;

	int _cur_raid_use_addtimes_enum;   //自动购买次数枚举值
	int _cur_raid_use_speedcd_enum;

	MoneyBarLogic _moneybar;

	/// <summary>
	/// One task reused for the cooldown countdown; UpdateTollgateRaidInfoUI stops and restarts it,
	/// and OnHide stops it.
	/// </summary>
	Task _second_run_task = new Task();

	/// <summary>
	/// Each subscription made here is removed in OnTerm; every handler also returns early while the
	/// panel is hidden.
	/// </summary>
	protected override void OnInit ()
	{
		_tollgate_ctrl.model.ChapterListUpdateEvent += OnChapterListUpdate;
		_tollgate_ctrl.model.TollgateTimesUpdateEvent += OnTollgateTimesUpdate;
		_tollgate_ctrl.model.TollgateRaidInfoUpdateEvent += OnTollgateRaidInfoUpdate;
		_tollgate_ctrl.model.TollgatePassInfosEvent += OnGetTollgatePassStats;
		PluginMM.packageControl.model.OnPackageItemUpdate += OnPackageItemUpdate;
	}

	protected override void OnTerm()
	{
		PluginMM.packageControl.model.OnPackageItemUpdate -= OnPackageItemUpdate;
		_tollgate_ctrl.model.ChapterListUpdateEvent -= OnChapterListUpdate;
		_tollgate_ctrl.model.TollgateTimesUpdateEvent -= OnTollgateTimesUpdate;
		_tollgate_ctrl.model.TollgateRaidInfoUpdateEvent -= OnTollgateRaidInfoUpdate;
		_tollgate_ctrl.model.TollgatePassInfosEvent -= OnGetTollgatePassStats;
	}

	protected override void OnShow()
	{
		_moneybar.MoneyMask = MoneyMask.Gold | MoneyMask.Silver | MoneyMask.BindGold;

		// Asks for raid info of the parent scene, then builds one scene id per difficulty from 1
		// up to the chapter maximum (a maximum of 3 gives three ids) and requests their pass
		// infos.
		SceneBase tollgate_base = GetCurSelTollgateBase();
		_tollgate_ctrl.ReqTollgateRaidNeedInfo(tollgate_base.parent_id);
		List<int> tollgate_ids = new List<int>();
		int max_difficuity = TollgateUtils.GetTollgateMaxDifficuity(tollgate_base.chapter_id);
		for(int difficuity = 1; difficuity <= max_difficuity; difficuity++){
			int tid = TollgateUtils.GetTollgateIdByDifficulty(tollgate_base.id, difficuity);
			tollgate_ids.Add(tid);
		}
		_tollgate_ctrl.model.SendGetTollgatePassInfos(tollgate_ids);

		// Draws with whatever the model already holds; the replies to the requests above refresh
		// the rows later through OnTollgateRaidInfoUpdate and OnGetTollgatePassStats.
		UpdateUI();
		PluginMM.scene.PreLoadScene(raid_tollgate_scene_id);
	}

	protected override void OnHide()
	{
		// Stops the countdown; RefreshTimesTimer also leaves its loop by itself once Visible turns
		// false.
		_second_run_task.Stop();
	}

	protected override void OnClick(string id)
	{		
		// Raid button of a row; DoTollgateRaid reads the row's SceneBase and the button's raid
		// count through _cur_sender.
		if(id == WndId.TOLLGATE_RAID_INFO)
		{
			if(!PluginMM.func_open.IsFuncOpenAndTip(56))
				return;

			if (!CheckAndNoticeDataRecved())
				return;
			
			DoTollgateRaid();
			return;
		}
		
		// Any other id is ignored; only the per-row sweep button continues.
		if(id != TextId.IBT_SAODANG)
			return;

		if (!CheckAndNoticeDataRecved())
			return;
		
		// The sweep button's parent is the row, which SetRaidItemData tagged with that
		// difficulty's SceneBase.
		SceneBase tollgate_base = mygui_ext.GetData(_cur_sender.transform.parent.gameObject) as SceneBase;
		// Without miaosha the click just enters the tollgate; with it, a yes/no dialog offers a
		// single miaosha raid (yes) or plain entry (no).
		if(!_tollgate_ctrl.isEnMiaosha(tollgate_base))
		{
			DoEnterTollgate(tollgate_base);
			return;
		}

		// Fills the prompt with 1 and the owned count of item 21010292.
		string content = Lang.GetString(TextId.TIP_MIAOSHA2_TITLE, 1, PluginMM.packageControl.model.GetEquipNumberByID(21010292, false));
		CommonMessagePanel.ShowYesNo("", content, ()=>{
			DoTollgateRaid(true,tollgate_base);
		},()=>{
			DoEnterTollgate(tollgate_base);
		});
	}

	void OnChapterListUpdate()
	{
		if (!Visible)
			return;

		UpdateUI();
	}

	/// <summary>
	/// parent_scene_id is not used; the handler always refreshes the current selection's tips and
	/// raid rows.
	/// </summary>
	void OnTollgateTimesUpdate(int parent_scene_id)
	{
		if (!Visible)
			return;

		SceneBase tollgate_base = GetCurSelTollgateBase();
		UpdateTollgateTipsUI(tollgate_base);
		UpdateTollgateRaidInfoUI(tollgate_base);   
	}

	void OnTollgateRaidInfoUpdate()
	{
		if (!Visible)
			return;

		UpdateTollgateRaidInfoUI(GetCurSelTollgateBase());   
	}

	void OnGetTollgatePassStats()
	{
		if (!Visible)
			return;

		UpdateTollgateRaidInfoUI(GetCurSelTollgateBase());   
	}

	/// <summary>
	/// Sends with the fields stored by DoTollgateRaid; the third argument is true here, while the
	/// free-times path in DoTollgateRaid sends false with both enums at zero.
	/// </summary>
	void OnConfirmTollgateRaid(bool is_miaosha = false)
	{
		_tollgate_ctrl.model.SendStartTollgateRaid	
			(
			_cur_sel_tollgate_base.id, 
			_cur_raid_times, 
			true,
			_cur_raid_use_speedcd_enum,
			_cur_raid_use_addtimes_enum,
 			is_miaosha
		);
	}

	/// <summary>
	/// Only the drop list is redrawn, because it shows owned counts for chips and items.
	/// </summary>
	void OnPackageItemUpdate()
	{
		if (!Visible)
			return;
		UpdateDropRewardsUI(GetCurSelTollgateBase());
	}

	public void SetParentPanel(TollgateListLogic tollgate_list_logic)
	{
		_tollgate_list_logic = tollgate_list_logic;
	}

	/// <summary>
	/// Returns -2 when hidden; otherwise walks down from the chapter's max difficulty and returns
	/// the first one open for raid, or 0 if none is. With max 3 and only difficulties 1 and 2 open,
	/// it returns 2.
	/// </summary>
	public int GetValidLianZhanButtonIndex()
	{
		if (!Visible)
			return -2;

		SceneBase tollgate_base = GetCurSelTollgateBase();
		int max_difficuity = TollgateUtils.GetTollgateMaxDifficuity(tollgate_base.chapter_id);
		int cur_difficuity = max_difficuity;

		for(; cur_difficuity >= 1; cur_difficuity--) {
			int scene_id = TollgateUtils.GetTollgateIdByDifficulty(tollgate_base.id, cur_difficuity);
			if(_tollgate_ctrl.model.isOpenRaid(scene_id)) {
				return cur_difficuity;
			}
		}

		return 0;
	}

	//update all ui
	void UpdateUI()
	{
		if (!Visible)
			return;
		SceneBase tollgate_base = GetCurSelTollgateBase();
		UpdateTollgateTipsUI(tollgate_base);
		UpdateMonsterHeadBoxUI(tollgate_base);
		UpdateDropRewardsUI(tollgate_base);
		UpdateTollgateRaidInfoUI(tollgate_base);   
	}

	void UpdateTollgateTipsUI(SceneBase tollgate_base)
	{
		// times_total and times_used are read through .Value, so both must hold values; total 8
		// and used 3 give 5 remaining.
		PackTollgate.TollgateTimes tt = _tollgate_ctrl.model.GetTollgateTimesBySceneId(tollgate_base.parent_id);
		int remain_raid_times = tt.times_total.Value - tt.times_used.Value;

		string tips = Lang.GetString(TextId.TOLLGATE_VIT_CONSUME_TIPS).Replace("<BR>", "\n\n");
		// Format arguments are title2, remaining times, the constant 5 and the vit cost per run;
		// each "<BR>" in the text becomes a blank line.
		mygui_ext.SetText(FindChild(WndId.TOLLGATE_CONSUME_VIT_TXT), string.Format(tips, tollgate_base.title2, remain_raid_times, 5, TollgateUtils.GetNeedConsumeVit(tollgate_base)));
	}

	void UpdateMonsterHeadBoxUI(SceneBase tollgate_base)
	{
		GameObject box = FindChild(WndId.TOLLGATE_BOX_MONSTER1);
		// The button is disabled so the box is display-only; its sprite depends on the boss flag.
		box.GetComponent<Button>().enabled = false;
		box.FindChild("ChapterTitle", false).SetText(tollgate_base.title);
		box.SetSprite(tollgate_base.is_boss_tollgate == 1 ? UI.IMG_IMG_KJIAZ03T : UI.IMG_IMG_KJIAZ02T);
		GameObject monster_list = box.FindChild("monster_list", false);

		int star = _tollgate_ctrl.GetTollgateStar(tollgate_base);
		for(var i=1;i <= 3;i++) {
			GameObject monster_img = monster_list.FindChild("BtnMonster" + i, false);
			GameObject star_box = monster_list.FindChild("BtnMonster" + i + "/star-tollgate" + i + "_mask", false);

			// Chapter 301 shows only the first monster slot, chapter 302 the first two, and every
			// other chapter all three.
			if(301 == tollgate_base.chapter_id)
			{
				monster_img.SetActive(i == 1);
			}
			else if(302 == tollgate_base.chapter_id)
			{
				monster_img.SetActive(i <= 2);
			}
			else
			{
				monster_img.SetActive(true);
			}

			// A slot's star mask shows when its index is above the earned stars; 2 stars leaves a
			// mask only on slot 3.
			star_box.SetActive(i > star);
		}
	}

	void UpdateDropRewardsUI(SceneBase tollgate_base)
	{
		UnityEngine.UI.List list_drops = FindChild<UnityEngine.UI.List>(WndId.TOLLGATE_DROP_REWARD_LIST);

		int[] show_drop_equips = tollgate_base.show_drop_equips;
		List<EquipItem> equip_list = new List<EquipItem>();

		if(show_drop_equips != null) {
			SafeDictionary<int, EquipBase> equip_base_map = DB.EquipBaseMap;
			EquipBase equip_base;
			EquipItem equip_item;
			bool is_other_prof;
			int role_prof = PluginMM.role.model.role.prof;
			for(int i = 0; i < show_drop_equips.Length; i++) {
				equip_base = equip_base_map[show_drop_equips[i]];
				// Equipment or chips bound to a non-zero profession other than the role's are
				// skipped; profession 0 means any role can use them.
				is_other_prof = (EquipUtils.IsZhBei(equip_base) || EquipUtils.IsChip(equip_base))
					&& equip_base.prof != 0 && equip_base.prof != role_prof;
				if(is_other_prof)
					continue;

				equip_item = new EquipItem();

				equip_item.stack_num = 1;
				equip_item.equip_id = show_drop_equips[i];
				equip_list.Add(equip_item);
			}
		}

		// A null show_drop_equips produces an empty list, which clears the drop list.
		list_drops.UpdateItems(equip_list, SetEquipItemData);
	}

	void SetEquipItemData(GameObject go_equip_item, EquipItem item_data)
	{
		GameObject btn_equip_detail = go_equip_item.FindChild(WndId.TOLLGATE_DROP_REWARD_EQUIP, false);
		equip_ext.SetEquipBoxUI(btn_equip_detail, item_data.equip_id, 1, 0, 2, true, false, true);
		mygui_ext.SetData(btn_equip_detail, item_data);
		mygui_ext.SetData(go_equip_item, item_data);

		GameObject go_num_box = go_equip_item.FindChild("box_num", false);
		GameObject go_chip_icon = go_equip_item.FindChild("FlagChip", false);
		GameObject go_percent = go_num_box.FindChild("slider_percent", false);
		GameObject go_jt = go_num_box.FindChild("slider_full", false);

		int equip_id = item_data.equip_id;
		EquipBase equip_base = DB.EquipBaseMap[equip_id];

		ChItemPackage item;
		int cur_num;
		int need_num;
		int percent;

		// Chips show a progress bar of owned count against the count needed to combine them; the
		// chip flag shows only when the combined item would be better by quality.
		if(EquipUtils.IsZhbeiOrPetChip(equip_base))
		{
			go_chip_icon.SetActive(equip_base.chip_mix_eid > 0 ? PluginMM.equipBarControl.IsBetterZhBeiByQuality(equip_base.chip_mix_eid) : false);
			go_chip_icon.SetSprite(UI.IMG_IMG_SUIPIANKUANG);
			go_num_box.SetActive(true);

			item = PluginMM.packageControl.model.GetItemByEquipid(equip_id);
			need_num = PackageUtils.GetChipNeedNum(equip_id);
			cur_num = item == null ? 0 : item.stack_num;

			// Integer percent first, then a fraction: 3 of 10 gives 30, then 0.3; the full marker
			// is 1 only when the owned count reaches the needed count.
			percent = cur_num * 100 / need_num;
			go_percent.GetComponent<ClipSlider>().Value = percent / 100.0f;
			go_jt.GetComponent<ClipSlider>().Value = cur_num < need_num ? 0.0f : 1.0f;
			go_num_box.FindChild("label_num", false).SetText(cur_num + "/" + need_num);
		}
		else if(equip_base.id == 21010014)
		{
			go_chip_icon.SetActive(false);

			item = PluginMM.packageControl.model.GetItemByEquipid(equip_id);
			need_num = PluginMM.pet_strong_ctrl.GetNeedMinHuanjingNum();

			if(PluginMM.func_open.IsFuncOpen(13) && need_num > 0)
			{
				go_num_box.SetActive(true);
				cur_num = item == null ? 0 : item.stack_num;

				percent = cur_num * 100 / need_num;
				go_percent.GetComponent<ClipSlider>().Value = percent / 100.0f;
				go_jt.GetComponent<ClipSlider>().Value = cur_num < need_num ? 0.0f : 1.0f;

				// Counts of 1000 or more are shown in whole thousands, e.g. 2500 becomes "2*1000".
				string need_str = need_num >= 1000 ? need_num / 1000 + "*1000" : need_num.ToString();
				string cur_str = cur_num >= 1000 ? cur_num / 1000 + "*1000" : cur_num.ToString();
				go_num_box.FindChild("label_num", false).SetText(cur_str + "/" + need_str);
			}
			else
			{
				go_num_box.SetActive(false);
			}
		}
		else
		{
			go_chip_icon.SetActive(false);
			go_num_box.SetActive(false);
		}

		// A chip flag already shown keeps its sprite; otherwise the flag is reused to mark a chip
		// that can feed jinglian, when jinglian is open.
		if(ugui_ext.IsActive(go_chip_icon))
			return;

		if(!IsEnJinglian(equip_base) || !PluginMM.equip_strong_ctrl.IsOpenJinglian())
			return;

		mygui_ext.SetActiveIfNeed(go_chip_icon, true);
		go_chip_icon.SetSprite("img_flag_jinglian");
	}


	/// <summary>
	/// True only for a chip whose combined item maps to an equipment slot that holds an item of
	/// quality 7 or more, and whose next jinglian level needs that combined item, either as the
	/// main id or in need_other_equip_ids.
	/// </summary>
	bool IsEnJinglian(EquipBase equip_base)
	{
		if(!EquipUtils.IsChip(equip_base) || equip_base.chip_mix_eid <= 0)
			return false;

		EquipBase need_base = DB.EquipBaseMap[equip_base.chip_mix_eid];
		// GetEquipOrderBy gives the slot index used as the key into both equip bar dictionaries; 0
		// or less means no slot.
		int need_index = EquipUtils.GetEquipOrderBy(need_base, -1);
		if(need_index <= 0)
			return false;

		ChItemBar cib = PluginMM.equipBarControl.model.chItemBarDic[need_index];
		if(cib.ch_equip_id <= 0)
			return false;

		EquipBase ep_base = DB.EquipBaseMap[cib.equip_id];
		if(ep_base.quality < 7)
			return false;

		ChItemStrong cis = PluginMM.equipBarControl.model.chItemStrongDic[need_index];
		EquipJinglianBase lev_base = null;
		// Looks up the level one above the slot's current jinglian level, e.g. level 4 checks
		// level 5's needs.
		int need_mix_eid = EquipUtils.GetJinglianNeedEquipId(need_base.equip_sort_id, need_base.prof, cis.jl_lev + 1, out lev_base);
		if(need_mix_eid == need_base.id)
			return true;

		if(lev_base == null || lev_base.need_other_equip_ids == null || lev_base.need_other_equip_ids.Length <= 0)
			return false;

		int[] p1 = lev_base.need_other_equip_ids;
		for(int i = 0; i < p1.Length; i++)
		{
			if(p1[i] == need_base.id)
				return true;
		}

		return false;
	}

	void UpdateTollgateRaidInfoUI(SceneBase parent_tollgate_base)
	{
		int max_difficuity = TollgateUtils.GetTollgateMaxDifficuity(parent_tollgate_base.chapter_id);

		int difficuity;

		// Rows 1 up to max are filled; rows above max, up to 3, are hidden, so the panel never has
		// more than three rows.
		for(difficuity = 1; difficuity <= max_difficuity; difficuity++) {
			int tid = TollgateUtils.GetTollgateIdByDifficulty(parent_tollgate_base.id, difficuity);

			GameObject go_raid_item = FindChild(WndId.TOLLGATE_RAID_ITEM_BOX + difficuity.ToString());
			go_raid_item.SetActive(true);
			SetRaidItemData(go_raid_item, tid);
		}

		for(difficuity = max_difficuity + 1; difficuity <= 3; difficuity++){
			GameObject go_raid_item = FindChild(WndId.TOLLGATE_RAID_ITEM_BOX + difficuity.ToString());
			go_raid_item.SetActive(false);
		}

		// cd_expire is in seconds and compared with server milliseconds divided by 1000; a
		// countdown runs only while it lies in the future.
		long cd_expire = _tollgate_ctrl.model.tollgate_raid_info.cd_expire;
		if(cd_expire <= TimeUtils.GetServerTimeMs() / 1000)
			return;

		// Restarting replaces any earlier countdown, so only one timer updates the rows.
		if(_second_run_task.IsRunning)
			_second_run_task.Stop();
		_second_run_task.Start(RefreshTimesTimer(cd_expire));
	}

	void SetRaidItemData(GameObject obj_raid_item, int tollgate_scene_id)
	{
		SceneBase tollgate_base = DB.SceneBaseMap[tollgate_scene_id];
		TollgateRaid cur_tollgate_raid_info = _tollgate_ctrl.model.tollgate_raid_info;

		mygui_ext.SetText(obj_raid_item.FindChild("box_jtjl", false),
			"Silver: " + tollgate_base.pass_reward_silver + "  Exp: " + TollgateUtils.GetTollgatePassExp(tollgate_base));

		bool is_open = _tollgate_ctrl.model.isOpen(tollgate_scene_id);
		// Sweep stays visible but can be pressed only on open scenes.
		mygui_ext.FindChild<Button>(obj_raid_item, TextId.IBT_SAODANG, false).interactable = is_open;

		PackTollgate.TollgatePassInfoEx tollgate_pass_info_ex;
		// Pass info may not have arrived yet; in that case the row shows the recommended level and
		// fight capacity instead of the best pass record.
		_tollgate_ctrl.model.tollgate_pass_info_dic.TryGetValue(tollgate_scene_id, out tollgate_pass_info_ex);

		GameObject go_pass_info = obj_raid_item.FindChild("txt_pass_info", false);
		GameObject img_tj_capacity = obj_raid_item.FindChild("img_changshang_num", false);

		if(tollgate_pass_info_ex == null) {
			mygui_ext.SetActiveIfNeed(go_pass_info.FindChild(ObjName.IBT_I, false), false);

			mygui_ext.SetText(go_pass_info, 
				Lang.GetString(TextId.TIP_TJ_LEVEL, HtmlUtils.SetColor(tollgate_base.tj_level.ToString(), TextStyleId.SIZE_S20_C39423B_FFF)));

			mygui_ext.SetText(img_tj_capacity, 
				Lang.GetString(TextId.TIP_FIGHT_CAP, HtmlUtils.SetColor(tollgate_base.tj_fight_capacity.ToString(), TextStyleId.SIZE_S20_C39423B_FFF)));
		} else {
			mygui_ext.SetActiveIfNeed(go_pass_info.FindChild(ObjName.IBT_I, false), true);

			mygui_ext.SetText(go_pass_info, 
				tollgate_pass_info_ex.tollgate_pass_info.pass_min_fc_nick + " Lv." + tollgate_pass_info_ex.tollgate_pass_info.pass_min_fc_level);

			mygui_ext.SetText(img_tj_capacity, Lang.GetString(TextId.TOLLGATE_CHANGSHANG_TIPS, 
				HtmlUtils.SetColor(tollgate_pass_info_ex.tollgate_pass_info.pass_min_fc.ToString(), TextStyleId.SIZE_S20_C39423B_FFF)));
		}

		GameObject btn_raid = obj_raid_item.FindChild(WndId.TOLLGATE_RAID_INFO, false);
		// Reset to 0 so a row that is not raid-open carries no stale count; DoTollgateRaid then
		// falls back to the remaining times.
		mygui_ext.SetData(btn_raid, 0);

		bool is_open_raid = _tollgate_ctrl.model.isOpenRaid(tollgate_scene_id);
		if(is_open_raid) {
			PackTollgate.TollgateTimes tollgate_times = _tollgate_ctrl.model.GetTollgateTimesBySceneId(tollgate_base.parent_id);
			int remain_raid_times = tollgate_times.times_total.Value - tollgate_times.times_used.Value;
			// Uses the remaining times, or 5 when none remain, then caps that by how many runs the
			// current vit pays for. With 0 remaining, 48 vit and a cost of 12, that is 4. A vit
			// quotient of 0 leaves the count uncapped.
			int raid_times = remain_raid_times > 0 ? remain_raid_times : 5;
			int vit_times = PluginMM.role.model.role.vit / TollgateUtils.GetNeedConsumeVit(tollgate_base);
			if(vit_times > 0 && vit_times < raid_times)
				raid_times = vit_times;

			mygui_ext.SetText(btn_raid, Lang.GetString(TextId.CAN_RAID_TIMES, raid_times));
			mygui_ext.SetData(btn_raid, raid_times);

			// While a cooldown runs, the raid button is swapped for the cooldown text and the
			// consume text; RefreshTimesTimer swaps them back.
			if(cur_tollgate_raid_info.cd_expire <= TimeUtils.GetServerTimeMs() / 1000) {
				mygui_ext.FindChild(obj_raid_item, WndId.CD_TXT, false).SetActive(false);
				mygui_ext.FindChild(obj_raid_item, WndId.TOLLGATE_3_CONS_TXT, false).SetActive(false);
				btn_raid.SetActive(true);
			} else {
				int raid_remain_second = (int)(cur_tollgate_raid_info.cd_expire - TimeUtils.GetServerTimeMs() / 1000);
				string second_str = TimeUtils.Format_Time_By_Seconds(raid_remain_second, false);
				btn_raid.SetActive(false);
				mygui_ext.FindChild(obj_raid_item, WndId.TOLLGATE_3_CONS_TXT, false).SetActive(true);
				mygui_ext.SetTextAndActive(mygui_ext.FindChild(obj_raid_item, WndId.CD_TXT, false), second_str);
			}
		} else {
			mygui_ext.FindChild(obj_raid_item, WndId.CD_TXT, false).SetActive(false);
			mygui_ext.FindChild(obj_raid_item, WndId.TOLLGATE_3_CONS_TXT, false).SetActive(false);
			btn_raid.SetActive(false);
		}

		mygui_ext.SetData(obj_raid_item, tollgate_base);

		// The red dot marks scenes that are open and allow miaosha but are not yet raid-open.
		string flag_name = "TollgateItem_" + obj_raid_item.name + "_RankFlag";
		if(is_open && _tollgate_ctrl.isEnMiaosha(tollgate_base) && !is_open_raid)
			UILogic.AddFlag(flag_name, FlagType.RedDot, null, false, -17f, -17f);
		else
			UILogic.RemoveFlag(flag_name);
	}

	SceneBase GetCurSelTollgateBase()
	{
		return DB.SceneBaseMap[raid_tollgate_scene_id];
	}

	IEnumerator RefreshTimesTimer(long cd_expire)
	{
		// Each pass recomputes the remaining seconds and touches only rows whose cooldown text is
		// active; hidden rows are skipped.
		while(Visible) {
			int remain_time = (int)(cd_expire - TimeUtils.GetServerTimeMs() / 1000);
			if(remain_time <= 0) {
				// When time is up, every active cooldown row gets its raid button back and the
				// coroutine ends.
				for(int difficuity = 1; difficuity <= 3; difficuity++) {
					GameObject go_raid_item = FindChild(WndId.TOLLGATE_RAID_ITEM_BOX + difficuity.ToString());
					if(!ugui_ext.IsActive(mygui_ext.FindChild(go_raid_item, WndId.CD_TXT, false)))
						continue;

					mygui_ext.FindChild(go_raid_item, WndId.CD_TXT, false).SetActive(false);
					mygui_ext.FindChild(go_raid_item, WndId.TOLLGATE_3_CONS_TXT, false).SetActive(false);
					mygui_ext.FindChild(go_raid_item, WndId.TOLLGATE_RAID_INFO, false).SetActive(true);
				}
				yield break;
			}

			string txt = TimeUtils.Format_Time_By_Seconds(remain_time, false);
			for(int difficuity = 1; difficuity <= 3; difficuity++) {
				GameObject go_raid_item = FindChild(WndId.TOLLGATE_RAID_ITEM_BOX + difficuity.ToString());
				GameObject cd_txt = mygui_ext.FindChild(go_raid_item, WndId.CD_TXT, false);
				if(!ugui_ext.IsActive(cd_txt))
					continue;

				mygui_ext.SetText(cd_txt, txt);
			}
			yield return 1000;
		}
	}

	bool DoEnterTollgate(SceneBase tollgate_base)
	{
		// Stores the choice before delegating, so a later confirm refers to this tollgate.
		_cur_sel_tollgate_base = tollgate_base;
		return _tollgate_ctrl.DoEnterTollgate(tollgate_base);
	}

	void DoTollgateRaid(bool is_miaosha = false,SceneBase now_sel_tollgate_base = null)
	{
		// Uses the given base, or else the SceneBase on the clicked button's parent row.
		SceneBase base_data = now_sel_tollgate_base == null ? mygui_ext.GetData(_cur_sender.transform.parent.gameObject) as SceneBase : now_sel_tollgate_base;
		_cur_sel_tollgate_base = base_data;

		PackTollgate.TollgateTimes tt = _tollgate_ctrl.model.GetTollgateTimesBySceneId(base_data.parent_id);

		int cur_remain_times = tt.times_total.Value - tt.times_used.Value;
		// Miaosha always raids once; otherwise the button's positive stored count overrides the
		// remaining times.
		int raid_times = is_miaosha ? 1 : cur_remain_times;

		int valid_raid_times = 0;
		if(!is_miaosha) {
			valid_raid_times = Convert.ToInt32(mygui_ext.GetData(_cur_sender));
			if(valid_raid_times > 0)
				raid_times = valid_raid_times;
		}

		// With free times left the raid is sent at once after a vit check, with no dialog and no
		// purchase enums.
		if(cur_remain_times > 0) {
			if(!_tollgate_ctrl.CheckVitEnough(base_data, raid_times))
				return;

			_tollgate_ctrl.model.SendStartTollgateRaid(base_data.id, raid_times, false, 0, 0, is_miaosha);
			return;
		}

		// With no free times left the raid spends item 21010005, or gold for the part not owned,
		// and the player must confirm.
		int need_equip_id = 21010005;
		int need_has_num = _package_ctrl.model.GetEquipNumberByID(need_equip_id, false);
		int gold_price = _equip_ctrl.model.GetEquipPrice(need_equip_id);
		EquipBase eb = DB.EquipBaseMap[need_equip_id];

		_cur_raid_times = is_miaosha ? 1 : eb.function_value1;
		if(valid_raid_times > 0)
			_cur_raid_times = valid_raid_times;

		// The add-times enum grows by one per function_value1 of total times above 5; a total of
		// 15 with function_value1 of 5 gives (15-5)/5+1 = 3.
		_cur_raid_use_addtimes_enum = ((tt.times_total.HasValue ? tt.times_total.Value : 5) - 5) / eb.function_value1 + 1;
		_cur_raid_use_speedcd_enum = 0;

		// Gold is charged only for the enum count not covered by owned items: price 20, enum 3 and
		// 1 owned give 40; 0 or less selects the item-only text.
		int consume_gold = gold_price * (_cur_raid_use_addtimes_enum - need_has_num);

		string content;
		if(is_miaosha) {
			if(consume_gold > 0)
				content = Lang.GetString(TextId.TIP_MIAOSHA_CONSUME_GOLD_OR_MONEY,
					_cur_raid_use_addtimes_enum, eb.function_value1,
					need_has_num, TipsUtils.GetConsumeTips(consume_gold, true));
			else
				content = Lang.GetString(TextId.TIP_MIAOSHA_CONSUME_ITEM,
					_cur_raid_use_addtimes_enum, eb.function_value1,
					need_has_num);
		} else {
			if(consume_gold > 0)
				content = Lang.GetString(TextId.TIP_SAODANG_CONSUME_GOLD_OR_MONEY,
					_cur_raid_use_addtimes_enum, _cur_raid_times,
					need_has_num, TipsUtils.GetConsumeTips(consume_gold, true));
			else
				content = Lang.GetString(TextId.TIP_SAODANG_CONSUME_ITEM,
					_cur_raid_use_addtimes_enum, _cur_raid_times,
					need_has_num);
		}

		// The vit check comes before the dialog, so a shortfall never reaches the confirm step.
		if(!_tollgate_ctrl.CheckVitEnough(base_data, _cur_raid_times))
			return;

		string title = "";
		CommonMessagePanel.ShowYesNo(title, content, () => {
			OnConfirmTollgateRaid(is_miaosha);
		});
	}

	bool CheckAndNoticeDataRecved()
	{
		// Both the chapter list and the times must have arrived; otherwise a tip is shown and the
		// action is refused.
		if(_tollgate_ctrl.model.is_recv_chapters && _tollgate_ctrl.model.is_recv_times)
			return true;

		BaseMM.notice.ShowTip(Lang.GetString(TextId.TIP_DATA_NOT_RECVED), false, false);
		return false;
	}
}
