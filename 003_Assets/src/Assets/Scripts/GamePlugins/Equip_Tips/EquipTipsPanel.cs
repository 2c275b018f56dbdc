/*
 * Shows a tooltip for one equipment item held in Param and, when it applies, a second tooltip for
 * whatever is already worn in the matching bar slot. It also sets up to four action buttons whose
 * labels and visibility depend on the item's runtime type, its owner, its sort id and which
 * functions are open. The static Show overloads and ShowZhbei create the panel. They wrap chips or
 * bare equip ids in synthesized ChItemPackage or ChItemBar objects with negated ids, and send
 * non-equipment kinds to other tooltip panels. OnShow fills the contents and then calls
 * ShowFunction for the buttons. OnClick hands each click to a btnN_click method, which reads Param
 * and the button text to choose where to jump. Chip-mix and other-role events redraw the main
 * content; the subscriptions made in OnInit are removed in OnTerm.
 */
using System;
using entity;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using mygui2;

// 装备tips 面板
public partial class EquipTipsPanel : MyPanel2, IMPanelGetGcid
{
	/// <summary>
	/// Red-dot flag names that ShowFunction adds as hints. ShowFunction removes all four at its
	/// start, so flags raised for a previously shown item never carry over.
	/// </summary>
	private const string FLAG_BETTER_EQUIP = "red_better_equip";
	private const string FLAG_EQUIP_BAR_UPDATE = "red_equip_bar_update";
	private const string FLAG_DRAGON_JINLIAN = "red_dragon_jinlian";
	private const string FLAG_EQUIP_TIPS = "red_equip_tips";

	/// <summary>
	/// The item being shown. The code tests for ChItemPackage, TradeMall, ChEquip, ChItemBar and
	/// CharacterTradePackage; any other type passes every type test below without matching.
	/// </summary>
	public object Param;
	/// <summary>
	/// Above zero only when the tips was opened from a chip. It then holds the chip's equip id
	/// while Param holds the synthesized mixed item, and btn1 becomes the mix button. OnChipMixOK
	/// resets it to 0.
	/// </summary>
	public int chip_equip_id;
	/// <summary>
	/// When false, ShowFunction hides every button except an optional preview button.
	/// </summary>
	public bool is_player_own_equip;
	/// <summary>
	/// Role whose equipment is shown. ObjUtils.IsSelfRole(gcid) chooses between self and
	/// other-player handling throughout the panel.
	/// </summary>
	public ulong gcid;

	/// <summary>
	/// _mainContent renders Param. _contrastContent renders the worn item for comparison and is
	/// marked is_contrast in OnInit.
	/// </summary>
	private EquipTipsContentUILogic _mainContent;
	private EquipTipsContentUILogic _contrastContent;


	/// <summary>
	/// These child objects are looked up again on every OnShow.
	/// </summary>
	private GameObject _tips_main;
	private GameObject _tips_second;
	private GameObject _tips_equip_better;
	private EquipTipsBetterLogic _better_equip_logic;

	protected override void OnInit()
	{
		_contrastContent.is_contrast = true;
		// Each += here has a matching -= in OnTerm. Dropping either side would leave the panel
		// reacting to events after it is terminated.
		PluginMM.equipControl.model.OnChipMixOK += OnChipMixOK;
		PluginMM.other_role.model.OtherRoleChEquipUpdateEvent += OtherRoleChEquipUpdateEvent;
		PluginMM.other_role.model.OtherRoleUpdateEvent += OtherRoleUpdateEvent;
	}

	protected override void OnTerm()
	{
		PluginMM.equipControl.model.OnChipMixOK -= OnChipMixOK;
		PluginMM.other_role.model.OtherRoleChEquipUpdateEvent -= OtherRoleChEquipUpdateEvent;
		PluginMM.other_role.model.OtherRoleUpdateEvent -= OtherRoleUpdateEvent;
	}

	public ulong GetGcid()
	{
		return gcid;
	}

	protected override void OnShow()
	{
		// The main tips is always activated and filled. The better-equip block starts hidden and
		// the contrast block is decided below.
		_tips_main = FindChild ("tips_main", false, true);
		_tips_second = FindChild ("tips_second", false, true);
		_tips_equip_better = FindChild ("tips_equip_better", false, true);
		_tips_main.SetActive (true);
		_tips_equip_better.SetActive (false);
		_mainContent.ShowEquip (Param);

		// Comparison is considered for items the player is not wearing: package items, trade
		// listings, equip records, and other roles' bar items. The player's own bar items take the
		// else branch instead.
		if (Param is ChItemPackage || Param is TradeMall || Param is ChEquip || (Param is ChItemBar && !ObjUtils.IsSelfRole (gcid))) {
			EquipBase baseEquip = GetEquipBaseByParam (Param);
			// Bar slot index for this equipment, computed with -1 as the extra argument. Only a
			// positive value is looked up; otherwise itemBar stays null and the comparison is
			// hidden.
			int order_by = EquipUtils.GetEquipOrderBy (baseEquip, -1);
			ChItemBar itemBar = order_by > 0 ? PluginMM.equipBarControl.model.GetItemBar (order_by, 0) : null;
			int sort_id = baseEquip.equip_sort_id;

			bool hide_contrast;
			// An empty slot (null bar or equip_id 0) always hides the comparison.
			if (itemBar == null || itemBar.equip_id == 0) {
				hide_contrast = true;
			} else if (baseEquip.prof == PluginMM.role.model.role.prof || sort_id == 1014 || EquipUtils.IsHorseZhBei (baseEquip) || EquipUtils.IsHasExpireZhBei (sort_id)) {
				hide_contrast = false;
			} else {
				// For any other profession mismatch, the comparison is shown only for sort id
				// 1011.
				hide_contrast = sort_id != 1011;
			}

			if (hide_contrast) {
				_tips_second.SetActive (false);
			} else {
				_tips_second.SetActive (true);
				_contrastContent.ShowEquip (itemBar);
			}
		} else {
			_tips_second.SetActive (false);
			// For the player's own worn item, a better-equip block is shown in place of a
			// comparison.
			if (Param is ChItemBar && ObjUtils.IsSelfRole (gcid)) {
				_tips_equip_better.SetActive (true);
				_better_equip_logic.ShowBetterEquip (Param as ChItemBar);
			}
		}

		// Runs last so the buttons match the Param that was just drawn.
		ShowFunction ();
	}

	/// <summary>
	/// Branches on the panel's Param field, not on its argument, and looks up the EquipBase by
	/// equip_id. For an unrecognized type it logs an error and returns null.
	/// </summary>
	private EquipBase GetEquipBaseByParam(object param)
	{
		EquipBase equipbase = null;
		if (Param is ChItemPackage) {
			equipbase = DB.EquipBaseMap[(Param as ChItemPackage).equip_id];
		} else if (Param is TradeMall) {
			equipbase = DB.EquipBaseMap[(Param as TradeMall).equip_id];
		} else if (Param is ChItemBar) {
			equipbase = DB.EquipBaseMap[(Param as ChItemBar).equip_id];
		} else if (Param is ChEquip) {
			equipbase = DB.EquipBaseMap[(Param as ChEquip).equip_id];
		} else {
			Log.LogError ("无法识别的类型！！！");
		}
		return equipbase;
	}

	private void OnChipMixOK(int ch_equip_id)
	{
		// Acts only while the panel is visible and was opened on a chip.
		if (Visible)
		{
			if (chip_equip_id > 0)
			{
				// Looks up the package item carrying the new character-equip id. Nothing changes
				// until that item is present with a nonzero id.
				ChItemPackage itemPackage = PluginMM.packageControl.model.GetItemByChEid(ch_equip_id);
				if (itemPackage != null && itemPackage.ch_equip_id != 0)
				{
					PluginMM.mainui.right_tipbar.RemoveTip(ch_equip_id, false);
					// Cleared before ShowFunction runs, so btn1 switches from the mix button to
					// the normal package buttons for the real item.
					chip_equip_id = 0;
					Param = itemPackage;
					_mainContent.ShowEquip(itemPackage);
					_mainContent.ShanshouAddiEffects();
					ShowFunction();
				}
			}
		}
	}

	/// <summary>
	/// Other-role data arrives asynchronously after ShowOtherPlayerZhbei requests it, so the main
	/// content is redrawn from the same Param when it lands.
	/// </summary>
	private void OtherRoleUpdateEvent()
	{
		_mainContent.ShowEquip (Param);
	}

	private void OtherRoleChEquipUpdateEvent()
	{
		_mainContent.ShowEquip (Param);
	}

	/// <summary>
	/// The order of checks decides the buttons: other role, trade items, ChEquip, not owned,
	/// non-storage package, storage package, then bar item. Each early return leaves the buttons as
	/// set up to that point.
	/// </summary>
	private void ShowFunction()
	{
		GameObject btn_container = FindChild ("btn_container", false, true);
		// btn4 is found first because the other-role and not-owned branches can show a preview on
		// it before btn1–btn3 are looked up.
		GameObject btn4 = mygui_ext.FindChild(btn_container,"btn4",false,true);
		btn_container.SetActive(true);
		mygui2.UILogic.RemoveFlag(FLAG_BETTER_EQUIP);
		mygui2.UILogic.RemoveFlag(FLAG_EQUIP_BAR_UPDATE);
		mygui2.UILogic.RemoveFlag(FLAG_DRAGON_JINLIAN);
		mygui2.UILogic.RemoveFlag(FLAG_EQUIP_TIPS);

		// Another player's item gets no buttons, except a preview for a bar item whose equip id
		// allows it.
		if (!ObjUtils.IsSelfRole(gcid))
		{
			mygui_ext.SetChildsActive(btn_container, false);
			if (Param is ChItemBar && EquipUtils.IsEnPreview((Param as ChItemBar).equip_id))
			{
				mygui_ext.SetTextAndActive(btn4, Lang.GetString("equip_preview"));
			}
			return;
		}

		if (Param is TradeMall || Param is CharacterTradePackage)
		{
			tradeBtnFunction();
			return;
		}

		if (Param is ChEquip)
		{
			mygui_ext.SetChildsActive(btn_container, false);
			return;
		}

		// Items the player does not own lose all buttons; only a previewable package item gets
		// btn4.
		if (!is_player_own_equip)
		{
			mygui_ext.SetChildsActive(btn_container, false);
			if (Param is ChItemPackage)
			{
				EquipBase previewBase = DB.EquipBaseMap[(Param as ChItemPackage).equip_id];
				if (EquipUtils.IsEnPreview(previewBase))
				{
					mygui_ext.SetTextAndActive(btn4, Lang.GetString("equip_preview"));
				}
			}
			return;
		}

		GameObject btn1 = mygui_ext.FindChild(btn_container,"btn1",false,true);
		GameObject btn2 = mygui_ext.FindChild(btn_container,"btn2",false,true);
		GameObject btn3 = mygui_ext.FindChild(btn_container,"btn3",false,true);
		// btn4 and btn1's red point start off; the branches below turn them back on as needed.
		btn4.SetActive(false);
		mygui_ext.FindChild(btn1, "red_point", false, true).SetActive(false);

        // Non-storage package items: btn1 is dress, renew or mix; btn2 is eat or renew; btn3 is
        // trade; btn4 is pet-star or preview.
        if (Param is ChItemPackage && !(Param as ChItemPackage).is_storage)
        {
            // A chip shows only the mix button, plus a preview if the chip id allows one.
            if (chip_equip_id > 0)
            {
                mygui_ext.SetTextAndActive(btn1, Lang.GetString("equip_chip_mix"));
                btn2.SetActive(false);
                btn3.SetActive(false);
                if (EquipUtils.IsEnPreview(chip_equip_id))
                {
                    mygui_ext.SetTextAndActive(btn4, Lang.GetString("equip_preview"));
                }
                return;
            }

            EquipBase equipbase = DB.EquipBaseMap[(Param as ChItemPackage).equip_id];
            int prof = equipbase.prof;
            // A prof of 0 counts as any profession. A different profession hides btn1.
            if (prof != 0 && prof != PluginMM.role.model.role.prof)
            {
                btn1.SetActive(false);
            }
            else
            {
                ChItemPackage packageItem = Param as ChItemPackage;
                bool is_renew = false;
                // Renew requires expiring-type gear with useful_time 0, a positive ch_equip_id,
                // and a slot that IsDressedEverAvatar accepts; the equip record must also have
                // use_expire 0. Synthesized items built from positive ids carry negative ones and
                // fail this test.
                if (EquipUtils.IsHasExpireZhBei(equipbase.equip_sort_id) && equipbase.useful_time == 0 && packageItem.ch_equip_id > 0
                    && PluginMM.equip_strong_ctrl.IsDressedEverAvatar(EquipUtils.GetEquipOrderBy(equipbase, -1)))
                {
                    ChEquip info = PluginMM.equipControl.model.GetEquipInfo(packageItem.ch_equip_id, packageItem.equip_id, 0);
                    if (info.use_expire == 0)
                    {
                        is_renew = true;
                    }
                }

                // Priority for btn1: renew, then better gear (red point and ↑ prefix), then sub
                // sort id 101601 (hidden), then plain dress.
                if (is_renew)
                {
                    mygui_ext.SetTextAndActive(btn1, Lang.GetString("com_renew"));
                }
                else if (PluginMM.equipBarControl.IsBetterZhBei(packageItem.ch_equip_id, packageItem.equip_id, null, false, -1))
                {
                    mygui_ext.FindChild(btn1, "red_point", false, true).SetActive(true);
                    mygui_ext.SetTextAndActive(btn1, "↑" + Lang.GetString("com_dressing"));
                }
                else if (equipbase.sub_sort_id == 101601)
                {
                    btn1.SetActive(false);
                }
                else
                {
                    mygui_ext.SetTextAndActive(btn1, Lang.GetString("com_dressing"));
                }
            }

            // Sort id 1015 hides btn1 when slot 14 is dressed for gcid, overriding the choice
            // above.
            if (equipbase.equip_sort_id == 1015 && PluginMM.equipBarControl.isDressByOrderBy(14, gcid))
            {
                btn1.SetActive(false);
            }

            // Labels are set before visibility, so the SetActive calls that follow show the right
            // text.
            mygui_ext.SetText(btn2, Lang.GetString("equip_eat"));
            mygui_ext.SetText(btn3, Lang.GetString("equip_trade"));
            btn2.SetActive(IsFuncOpen(12) && EquipUtils.isEnEatEquip(equipbase));
            btn3.SetActive(IsFuncOpen(30) && EquipUtils.IsEnTradeZhBei(equipbase.equip_sort_id));

            // A renewable sort-id-1013 avatar in a positive slot turns btn2 into renew, even if
            // the eat check just hid it.
            if (equipbase.equip_sort_id == 1013 && PluginMM.equipControl.IsAvatarEnRenew(equipbase.id))
            {
                ChItemPackage renewBar = Param as ChItemPackage;
                if (renewBar.order_by > 0)
                {
                    mygui_ext.SetTextAndActive(btn2, Lang.GetString("equip_renew"));
                }
            }

            // Pet-star takes precedence over preview on btn4.
            if (EquipUtils.IsPetTStarZhBei(equipbase) && (prof == 0 || prof == PluginMM.role.model.role.prof))
            {
                mygui_ext.SetTextAndActive(btn4, Lang.GetString("pet_star_equip"));
            }
            else if (EquipUtils.IsEnPreview(equipbase))
            {
                mygui_ext.SetTextAndActive(btn4, Lang.GetString("equip_preview"));
            }
            return;
        }

        // Storage package items reach here and get no buttons.
        if (Param is ChItemPackage)
        {
            mygui_ext.SetChildsActive(btn_container, false);
            return;
        }

        if (!(Param is ChItemBar))
        {
            return;
        }

        ChItemBar itembar = Param as ChItemBar;
        EquipBase barBase = DB.EquipBaseMap[itembar.equip_id];
        // Slots above 10, computed with -2 as the extra argument, count as worn. For example, slot
        // 12 hides btn3 and btn4, and hides btn2 unless the sort id is 1011.
        bool isWear = EquipUtils.GetEquipOrderBy(barBase, -2) > 10;

        // Default labels for worn bar items; the sort-id branches below override them.
        mygui_ext.SetTextAndActive(btn1, Lang.GetString("com_replace"));
        mygui_ext.SetText(btn2, Lang.GetString("com_renew"));
        mygui_ext.SetText(btn3, Lang.GetString("equip_jewel"));
        mygui_ext.SetTextAndActive(btn4, Lang.GetString("equip_strengthen"));
        btn2.SetActive(IsFuncOpen(17) && (!isWear || barBase.equip_sort_id == 1011));
        btn3.SetActive(IsFuncOpen(20) && !isWear);
        btn4.SetActive(IsFuncOpen(22) && !isWear);

        // A separate check, not part of the chain below. Sort id 1015 drops btn1 and turns
        // btn2/btn3 into advance and upgrade.
        if (barBase.equip_sort_id == 1015)
        {
            btn1.SetActive(false);
            mygui_ext.SetTextAndActive(btn2, Lang.GetString("equip_advance"));
            mygui_ext.SetTextAndActive(btn3, Lang.GetString("equip_upgrade"));
        }

        // At most one of the following branches applies. Their slot-dependent buttons appear only
        // for a positive order_by.
        if (barBase.equip_sort_id == 1013 && PluginMM.equipControl.IsAvatarEnRenew(barBase.id))
        {
            if (itembar.order_by > 0)
            {
                mygui_ext.SetTextAndActive(btn2, Lang.GetString("equip_renew"));
            }
        }
        else if (barBase.equip_sort_id == 1014)
        {
            if (itembar.order_by > 0)
            {
                mygui_ext.SetTextAndActive(btn2, Lang.GetString("pet_equip_strong"));
            }
        }
        else if (EquipUtils.IsPKZhBei(barBase.equip_sort_id))
        {
            if (itembar.order_by > 0)
            {
                mygui_ext.SetTextAndActive(btn2, Lang.GetString("com_strong"));
                // Re-raises the red-dot hints that were cleared at the top, based on the item's
                // own sort id and quality.
                if (DragonUtils.IsHasBetterDragonEquipExe(barBase.equip_sort_id, barBase.quality))
                {
                    mygui2.UILogic.AddFlag(FLAG_BETTER_EQUIP, FlagType.RedDot, null, false, -10f, -10f);
                }
                if (PluginMM.pkequip.model.CanPkEquipBarUpdate())
                {
                    mygui2.UILogic.AddFlag(FLAG_EQUIP_BAR_UPDATE, FlagType.RedDot, null, false, -10f, -10f);
                }
            }
        }
        else if (EquipUtils.IsDragonZhBei(barBase.equip_sort_id))
        {
            btn4.SetActive(false);
            if (itembar.order_by > 0)
            {
                mygui_ext.SetTextAndActive(btn2, Lang.GetString("dragon_equip"));
                // Function 301 controls the jinlian button. Its strengthening record is read from
                // chItemStrongDic by slot.
                if (PluginMM.func_open.IsFuncOpen(301))
                {
                    ChItemStrong strong = PluginMM.equipBarControl.model.chItemStrongDic[itembar.order_by];
                    if (PluginMM.dragon.DragonEquipBarJinlian(strong, barBase))
                    {
                        mygui2.UILogic.AddFlag(FLAG_DRAGON_JINLIAN, FlagType.RedDot, null, false, -10f, -10f);
                    }
                    mygui_ext.SetTextAndActive(btn3, Lang.GetString("dragon_jinlian"));
                }
                else
                {
                    btn3.SetActive(false);
                }

                // Unlike the PK branch, the better-gear check here uses a sort id derived from the
                // slot rather than the item's own sort id.
                int sort_key = DragonUtils.GetItemSortidByOrderby(itembar.order_by);
                if (DragonUtils.IsHasBetterDragonEquipExe(sort_key, barBase.quality))
                {
                    mygui2.UILogic.AddFlag(FLAG_BETTER_EQUIP, FlagType.RedDot, null, false, -10f, -10f);
                }
                if (PluginMM.dragon.DragonEquipBarUpdate())
                {
                    mygui2.UILogic.AddFlag(FLAG_EQUIP_BAR_UPDATE, FlagType.RedDot, null, false, -10f, -10f);
                }
            }
        }
        else if (barBase.equip_sort_id == 1018)
        {
            btn1.SetActive(false);
            mygui_ext.SetTextAndActive(btn2, Lang.GetString("com_strong"));
            mygui_ext.SetTextAndActive(btn3, Lang.GetString("yuqi_tiaolv"));
        }
        else if (barBase.equip_sort_id == 1016 || barBase.equip_sort_id == 1017)
        {
            // IsFuncOpenAndTip is checked against 210 for sort id 1016 and 211 for 1017.
            bool is_open = barBase.equip_sort_id == 1016 ? PluginMM.func_open.IsFuncOpenAndTip(210) : PluginMM.func_open.IsFuncOpenAndTip(211);
            // For 1017 with the function closed, btn2 keeps its state from the defaults above.
            if (barBase.equip_sort_id == 1017 && !is_open)
            {
                return;
            }
            if (is_open)
            {
                mygui_ext.SetTextAndActive(btn2, Lang.GetString("avatar_renew"));
                // Items with useful_time at or below 0 stop here, so btn2 stays as avatar_renew.
                if (barBase.useful_time <= 0)
                {
                    return;
                }
            }

            int wear_order_by = EquipUtils.GetEquipOrderBy(barBase, -1);
            ChItemBar wear_bar = wear_order_by > 0 ? PluginMM.equipBarControl.model.GetItemBar(wear_order_by, 0) : null;
            ChEquip wear_info = wear_bar != null ? PluginMM.equipControl.model.GetEquipInfo(wear_bar.ch_equip_id, wear_bar.equip_id, gcid) : null;
            // If the item worn in the slot expired before the current server time, btn2 is hidden.
            if (wear_bar != null && wear_info.use_expire < TimeUtils.GetServerTimeSec())
            {
                btn2.SetActive(false);
            }
        }
	}

	protected override void OnClick(string id)
	{
		// Only btn1 may keep the panel open, when btn1_click returns false. Every other button and
		// the close button always hide it.
		switch (id) {
		case "btn1":
			if (btn1_click ())
				PlayHide ();
			break;
		case "btn2":
			btn2_click ();
			PlayHide ();
			break;
		case "btn3":
			btn3_click ();
			PlayHide ();
			break;
		case "btn4":
			btn4_click ();
			PlayHide ();
			break;
		case CLOSE_PANEL_NAME:
			PlayHide ();
			break;
		}
	}

	private bool btn1_click()
	{
		bool is_hide = true;
		// Runs first on every button. It acts only for a TradeMall Param, where labels read
		// prev/next.
		tradeDealOnClick ();
		if (Param is ChItemPackage) {
			ChItemPackage packageItem = Param as ChItemPackage;
			if (chip_equip_id > 0) {
				EquipBase chipEquip = DB.EquipBaseMap[chip_equip_id];
				// Only chips of package type 9 or 13 are handled. When checkBagSize(true) returns
				// true, the mix request is not sent and the panel hides. Otherwise the request is
				// sent and the panel stays open so OnChipMixOK can swap in the result.
				if (chipEquip.package_type == 9 || chipEquip.package_type == 13) {
					is_hide = false;//点击按钮后，不使界面隐藏
					if (PluginMM.packageControl.model.checkBagSize (true)) {
						is_hide = true;
					} else {
						PluginMM.equipControl.model.SendChipMixtureEquip (chip_equip_id, false);
					}
				}
				return is_hide;
			}

			EquipBase equipbase = DB.EquipBaseMap[packageItem.equip_id];
			if (EquipUtils.IsPetTStarZhBei (equipbase)) {
				PluginMM.petEquipControl.ShowMainPanel (PanelId.PetEquip, "");
			} else if (EquipUtils.IsDragonZhBei (equipbase)) {
				PluginMM.dailytask.GotoFunction (293, 0, 0);
			} else {
				bool is_jump = false;
				GameObject btn1 = FindChild ("btn1", false, true);
				// Detects renew mode by comparing btn1's label with the text ShowFunction set.
				// Sort ids 1013, 1016 and 1017 with useful_time 0 jump to role-panel tabs;
				// everything else dresses the item.
				if (ugui_ext.IsActive (btn1) && mygui_ext.GetText (btn1) == Lang.GetString ("com_renew") && packageItem.ch_equip_id > 0) {
					if (equipbase.equip_sort_id == 1013 && equipbase.useful_time == 0) {
						PluginMM.role.ShowMainRolePanel ("role_main", "tab_pet_star");
						is_jump = true;
					} else if (equipbase.equip_sort_id == 1016 && equipbase.useful_time == 0) {
						PluginMM.role.ShowMainRolePanel ("role_main", "tab_robe");
						is_jump = true;
					} else if (equipbase.equip_sort_id == 1017 && equipbase.useful_time == 0) {
						PluginMM.role.ShowMainRolePanel ("role_main", "tab_avatar");
						is_jump = true;
					}
				}
				if (!is_jump) {
					PluginMM.equipBarControl.DressEquip (packageItem, 1);
				}
			}
		} else if (Param is ChItemBar) {
			ChItemBar itembar = Param as ChItemBar;
			EquipBase equipbase = DB.EquipBaseMap[itembar.equip_id];
			// Bar items: pet-star gear opens the dress panel for its slot. Dragon gear opens a
			// dress list filtered by whether each item's sort id fits the slot. Other gear opens
			// the general dress panel, or shows a tip when nothing can be worn.
			if (EquipUtils.IsPetTStarZhBei (equipbase)) {
				PluginMM.twostar.ShowDresspanel (itembar.order_by);
			} else if (EquipUtils.IsDragonZhBei (equipbase)) {
				if (DragonUtils.IsHasEnDressZhBeiByItemBar (Param as ChItemBar)) {
					EquipDressPanel.Show2 (itembar, (itembase, orderby) => DragonUtils.IsItemCanEquip (((EquipBase)itembase).equip_sort_id, orderby), null);
				} else {
					BaseMM.notice.ShowTip (Lang.GetString ("equip_item_can_not_use"));
				}
			} else if (PluginMM.equipBarControl.IsHasEnDressZhBei (Param as ChItemBar)) {
				EquipDressPanel.Show (Param as ChItemBar);
			} else {
				BaseMM.notice.ShowTip (Lang.GetString ("equip_item_can_not_use"));
			}
		}
		return is_hide;
	}
	
	/// <summary>
	/// Matches the btn2 labels set in ShowFunction. Package items open the avatar renew panel (sort
	/// id 1013) or pet eating.
	/// </summary>
	private void btn2_click()
	{
		tradeDealOnClick ();
		if (Param is ChItemPackage) {
			ChItemPackage packageItem = Param as ChItemPackage;
			EquipBase equipbase = DB.EquipBaseMap[packageItem.equip_id];
			if (equipbase.equip_sort_id == 1013) {
				PluginMM.equipControl.ShowAvatarRenewPanel (packageItem.ch_equip_id, packageItem.equip_id);
			} else {
				PluginMM.pet.ShowMainPanel ("tab_pet_eat_equip", "");
			}
		} else if (Param is ChItemBar) {
			ChItemBar itembar = Param as ChItemBar;
			EquipBase equipbase = DB.EquipBaseMap[itembar.equip_id];
			// Specific sort ids are tested before the PK and dragon checks. Anything unmatched
			// opens strengthening for the item's slot.
			if (equipbase.equip_sort_id == 1013) {
				PluginMM.equipControl.ShowAvatarRenewPanel (itembar.ch_equip_id, itembar.equip_id);
			}
			else if (equipbase.equip_sort_id == 1014)
			{
				if (PluginMM.func_open.IsFuncOpenAndTip (114)) {
					PluginMM.role.ShowMainRolePanel ("pet_equip_strong", "");
				}
			}
			else if (equipbase.equip_sort_id == 1011)
			{
				if (PluginMM.func_open.IsFuncOpenAndTip (147)) {
					PluginMM.dailytask.GotoFunction (147, 0, 0);
				}
			}
			else if (equipbase.equip_sort_id == 1015)
			{
				PluginMM.equip_strong_ctrl.ShowMainPanel (PanelId.DragonStrong, "");
			}
			else if (equipbase.equip_sort_id == 1018)
			{
				PluginMM.yue_qi.ShowStrongPanel ();
			}
			else if (EquipUtils.IsDragonZhBei (equipbase)) {
				PluginMM.dragon.ShowDragonEquip (
					itembar,
					DragonMainEquipPanel.SHENGJI
				);
			}
			else if (EquipUtils.IsPKZhBei (equipbase))
			{
				PluginMM.equip_strong_ctrl.ShowMainPanel ("pk_equip_strong", "");
			}
			else if (equipbase.equip_sort_id == 1016)
			{
				if (PluginMM.func_open.IsFuncOpenAndTip (210)) {
					PluginMM.role.ShowMainRolePanel ("role_main", "tab_robe");
				}
			}
			else if (equipbase.equip_sort_id == 1017)
			{
				if (PluginMM.func_open.IsFuncOpenAndTip (211)) {
					PluginMM.role.ShowMainRolePanel ("role_main", "tab_avatar");
				}
			}
			else
			{
				PluginMM.equip_strong_ctrl.ShowMainPanel ("equip_strong", (Param as ChItemBar).order_by);
			}
		}
	}
	
	/// <summary>
	/// Package items go to the trade panel. Bar items go to upgrade (1015), dragon jinlian, the
	/// tiaolv panel (1018, needs goddess 116), or jewel inlay by slot.
	/// </summary>
	private void btn3_click ()
	{
		tradeDealOnClick ();
		if(Param is ChItemPackage)
		{
			PluginMM.trade.ShowMainPanel (TradeMainPanel.TAB_NAME_MY_PACKAGE, "");
		}
		else if (Param is ChItemBar)
		{
			ChItemBar itembar = Param as ChItemBar;
			EquipBase equipbase = DB.EquipBaseMap[itembar.equip_id];
			if (equipbase.equip_sort_id == 1015) {
				PluginMM.equip_strong_ctrl.ShowMainPanel ("tab_upgrade", "");
			} else if (EquipUtils.IsDragonZhBei (equipbase)) {
				PluginMM.dragon.ShowDragonEquip (itembar,
					DragonMainEquipPanel.JINGLIAN
					);
			} else if (equipbase.equip_sort_id == 1018) {
				if (PluginMM.goddess.model.HaveGoddess (116)) {
					PluginMM.yue_qi.ShowTiaolvPanel ();
				} else {
					BaseMM.notice.ShowTip (Lang.GetString ("goddess_not_obtained"));
				}
			} else {
				PluginMM.equip_jewel_ctrl.ShowMainPanel ("jewel_inlay", (Param as ChItemBar).order_by);
			}
		}
	}
	
	private void btn4_click()
	{
		// btn4's label varies, so the action is chosen by the clicked button's text (_cur_sender).
		// If no label matches, a bar item opens strengthening.
		string text = mygui_ext.GetText (_cur_sender);
		if (Lang.GetString ("pet_star_equip") == text) {
			int equip_id = Param is ChItemBar ? (Param as ChItemBar).equip_id : (Param as ChItemPackage).equip_id;
			EquipBase equipbase = DB.EquipBaseMap[equip_id];
			if (EquipUtils.IsPetTStarZhBei (equipbase)) {
				PluginMM.petEquipControl.ShowMainPanel (PanelId.PetEquip, "");
			}
		} else if (Lang.GetString ("equip_preview") == text) {
			int equip_id = Param is ChItemBar ? (Param as ChItemBar).equip_id : (Param as ChItemPackage).equip_id;
			EquipBase equipbase = DB.EquipBaseMap[equip_id];
			EquipPreviewPanel.Show (equipbase);
		} else if (Param is ChItemBar) {
			PluginMM.equip_strong_ctrl.ShowMainPanel ("equip_strengthen", (Param as ChItemBar).order_by);
		}
	}

	/// <summary>
	/// Trade listings become a pager over the listings with the same equip_id. With 3 listings,
	/// index 0 shows only next on btn1, index 2 only prev on btn1, and index 1 prev on btn1 and
	/// next on btn2. A single or missing listing shows neither.
	/// </summary>
	private void tradeBtnFunction()
	{
		GameObject btn_container = FindChild ("btn_container", false, true);
		GameObject btn1 = mygui_ext.FindChild (btn_container, "btn1", false, true);
		GameObject btn2 = mygui_ext.FindChild (btn_container, "btn2", false, true);
		GameObject btn3 = mygui_ext.FindChild (btn_container, "btn3", false, true);
		GameObject btn4 = mygui_ext.FindChild (btn_container, "btn4", false, true);
		mygui_ext.FindChild (btn1, "red_point", false, true).SetActive (false);

		if (Param is TradeMall) {
			TradeMall tradeMall = Param as TradeMall;
			List<TradeMall> list = PluginMM.trade.model.GetTradeMallList (tradeMall.equip_id);
			int index = list.IndexOf (tradeMall);
			if (index != -1 && list.Count > 1) {
				if (index == 0) {
					mygui_ext.SetTextAndActive (btn1, Lang.GetString ("trade_next"));
					btn2.SetActive (false);
				} else if (index == list.Count - 1) {
					mygui_ext.SetTextAndActive (btn1, Lang.GetString ("trade_prev"));
					btn2.SetActive (false);
				} else {
					mygui_ext.SetTextAndActive (btn1, Lang.GetString ("trade_prev"));
					mygui_ext.SetTextAndActive (btn2, Lang.GetString ("trade_next"));
				}
			} else {
				btn1.SetActive (false);
				btn2.SetActive (false);
			}
			btn3.SetActive (false);
		} else if (Param is CharacterTradePackage) {
			btn1.SetActive (false);
			btn2.SetActive (false);
			btn3.SetActive (false);
		}
		btn4.SetActive (false);
	}

	/// <summary>
	/// Moves by one listing according to the clicked label. Show routes the neighbouring listing
	/// through ShowZhbei, which hides this panel and opens a new one.
	/// </summary>
	private void tradeDealOnClick()
	{
		if (!(Param is TradeMall)) {
			return;
		}
		string text = mygui_ext.GetText (_cur_sender);
		TradeMall tradeMall = Param as TradeMall;
		List<TradeMall> list = PluginMM.trade.model.GetTradeMallList (tradeMall.equip_id);
		int index = list.IndexOf (tradeMall);
		if (index == -1) {
			BaseMM.notice.ShowTip (Lang.GetString ("trade_item_missing"));
		}

		if (text == Lang.GetString ("trade_prev")) {
			if (index - 1 < 0) {
				BaseMM.notice.ShowTip (Lang.GetString ("trade_first_one"));
			} else {
				TradeMall target = list[index - 1];
				Show (target.equip_id, target, 0);
			}
		} else if (text == Lang.GetString ("trade_next")) {
			if (index + 1 >= list.Count) {
				BaseMM.notice.ShowTip (Lang.GetString ("trade_last_one"));
			} else {
				TradeMall target = list[index + 1];
				Show (target.equip_id, target, 0);
			}
		}
	}

	/// <summary>
	/// Applies the share-button flag to both contents; the null check covers the contrast content
	/// only.
	/// </summary>
	public void SetNoShowShareBtn(bool is_show)
	{
		_mainContent.is_show_share_btn = is_show;
		if (_contrastContent == null) {
			return;
		}
		_contrastContent.is_show_share_btn = is_show;
	}

	/// <summary>
	/// Always hides any open EquipTipsPanel and creates a new one, so only one is shown at a time.
	/// </summary>
	public static void ShowZhbei(object param, bool is_player_own_equip = true, ulong gcid = 0, bool is_show_share = true)
	{
		UIManager.HidePanel ("EquipTipsPanel");
		EquipTipsPanel panel = new EquipTipsPanel ();
		panel.SetNoShowShareBtn (is_show_share);
		panel.chip_equip_id = 0;
		panel.is_player_own_equip = is_player_own_equip;
		panel.gcid = gcid;
		if (param is ChItemPackage) {
			ChItemPackage packageItem = param as ChItemPackage;
			EquipBase equipbase = DB.EquipBaseMap[packageItem.equip_id];
			// A chip of package type 9 or 13 is replaced by a one-item stack of its chip_mix_eid
			// with ids negated. For example, ch_equip_id 500 at slot 3 becomes -500 at slot -3,
			// and chip_equip_id remembers the chip.
			if (equipbase.package_type == 9 || equipbase.package_type == 13) {
				ChItemPackage mixItem = new ChItemPackage ();
				mixItem.ch_equip_id = -1 * packageItem.ch_equip_id;
				mixItem.equip_id = equipbase.chip_mix_eid;
				mixItem.stack_num = 1;
				mixItem.max_stack_num = 1;
				mixItem.order_by = -1 * packageItem.order_by;
				mixItem.is_storage = packageItem.is_storage;
				param = mixItem;
				panel.chip_equip_id = packageItem.equip_id;
			}
		}
		panel.Param = param;
		panel.Show ();
	}

	/// <summary>
	/// For another player, it requests their role and equip data; the replies come back through the
	/// update events. It then builds a bar item with a negated slot, shown as not owned and without
	/// a share button.
	/// </summary>
	public static void ShowOtherPlayerZhbei(int ch_equip_id, int equip_id, ulong gcid)
	{
		if (!ObjUtils.IsSelfRole (gcid)) {
			PluginMM.other_role.model.RequestRoleInfo (gcid, false);
			PluginMM.other_role.model.GetOtherChEquip (gcid, ch_equip_id, equip_id, true);
		}
		EquipBase equipbase = DB.EquipBaseMap[equip_id];
		ChItemBar itembar = new ChItemBar ();
		itembar.ch_equip_id = ch_equip_id;
		itembar.equip_id = equip_id;
		itembar.order_by = -1 * EquipUtils.GetEquipOrderBy (equipbase, -2);
		ShowZhbei (itembar, false, gcid, false);
	}

	public static void Show(int equip_id)
	{
		EquipBase equipbase = DB.EquipBaseMap[equip_id];
		Show (equipbase, null, 0);
	}

	public static void Show(int equip_id, object param, ulong gcid = 0)
	{
		EquipBase equipbase = DB.EquipBaseMap[equip_id];
		Show (equipbase, param, 0);
	}

	/// <summary>
	/// Player, pet-star and dragon gear use this panel, with a synthesized not-owned package item
	/// when no param is given. Baowu, sprite and rune go to their own panels. Every sort id except
	/// 1080 and 3201 goes to DaojuTipsPanel.
	/// </summary>
	public static void Show(EquipBase equip_base, object param = null, ulong gcid = 0)
	{
		if (EquipUtils.IsPlayerZhBei (equip_base) || EquipUtils.IsPetTStarZhBei (equip_base) || EquipUtils.IsDragonZhBei (equip_base)) {
			if (param == null) {
				ChItemPackage fakeItem = new ChItemPackage ();
				fakeItem.ch_equip_id = -1 * equip_base.id;
				fakeItem.equip_id = equip_base.id;
				fakeItem.max_stack_num = equip_base.stack_num;
				fakeItem.order_by = -1;
				fakeItem.stack_num = 1;
				param = fakeItem;
			}
			ShowZhbei (param, false, 0, true);
		} else if (EquipUtils.IsBaowu (equip_base)) {
			PetEquipTipsPanel.Show (equip_base, 0, true);
		} else if (EquipUtils.IsSprite (equip_base.equip_sort_id)) {
			SpriteTipsPanel.Show (-1 * equip_base.id, equip_base.id, 0);
		} else if (EquipUtils.IsRune (equip_base.equip_sort_id)) {
			RuneTipsPanel.Show (-1 * equip_base.id, equip_base.id, 0);
		} else if (equip_base.equip_sort_id != 1080 && equip_base.equip_sort_id != 3201) {
			DaojuTipsPanel.Show (equip_base, true, param);
		} else {
			// Shenqi tips count as self only when a param exists and gcid is the player's. Sort id
			// 3201 shows its chip_mix_eid item and also passes its own id.
			bool is_self = param != null && ObjUtils.IsSelfRole (gcid);
			if (equip_base.equip_sort_id == 3201) {
				EquipBase mixEquip = DB.EquipBaseMap[equip_base.chip_mix_eid];
				param = NewFakePackItem (mixEquip);
				ShenqiTipsPanel.Show (param, is_self, mixEquip.id, gcid, equip_base.id, 0, 0);
			} else {
				if (param == null) {
					param = NewFakePackItem (equip_base);
				}
				ShenqiTipsPanel.Show (param, is_self, equip_base.id, gcid, 0, 0, 0);
			}
		}
	}

	/// <summary>
	/// Builds a one-item stack with ch_equip_id set to the negated id and order_by -1. For a
	/// positive id, it therefore fails every ch_equip_id &gt; 0 and order_by &gt; 0 check in this
	/// panel.
	/// </summary>
	public static ChItemPackage NewFakePackItem(EquipBase equip_base)
	{
		ChItemPackage item = new ChItemPackage ();
		item.ch_equip_id = -1 * equip_base.id;
		item.equip_id = equip_base.id;
		item.max_stack_num = equip_base.stack_num;
		item.order_by = -1;
		item.stack_num = 1;
		return item;
	}
}
