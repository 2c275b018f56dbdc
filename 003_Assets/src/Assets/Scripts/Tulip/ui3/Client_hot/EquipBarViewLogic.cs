/*
 * Drives the equipment slots and wing box on a character panel. On init it subscribes to three
 * equip-bar model events and on term it removes the same handlers. While the view is visible it
 * redraws either every slot (1 to 17, then 31 to 33 if function 312 is open) or one slot from an
 * item or strengthening update. Every slot redraw goes through SetEquipBarDataToUI, which binds
 * the data and decides slot and effect visibility. The character shown is the root logic's gcid,
 * so one view serves the own role and other roles. Clicks open tips, the dress panel or wing
 * views, or toggle the side bars.
 */
using System;
using UnityEngine;
using mygui2;
using entity;

public class EquipBarViewLogic : UILogic
{
	private MyPanel2 _parent_main_panel;
	private CharacterInfoUILogic _ch_ui_logic;
	/// <summary>
	/// Filled lazily by HideEquipBar and null until the first toggle.
	/// </summary>
	private GameObject _left_bar;
	private GameObject _right_bar;

	public void SetParentMainPanel(MyPanel2 mpanel)
	{
		_parent_main_panel = mpanel;
	}

	public void SetCharacterUILogic(CharacterInfoUILogic ch_ui_logic)
	{
		_ch_ui_logic = ch_ui_logic;
	}

	/// <summary>
	/// OnTerm must remove these same method groups, or the model keeps calling this view after it
	/// ends.
	/// </summary>
	protected override void OnInit()
	{
		PluginMM.equipBarControl.model.OnGetEquipBarInfo += OnGetEquipBarInfo;
		PluginMM.equipBarControl.model.OnEquipBarItemUpdate += OnEquipBarItemUpdate;
		PluginMM.equipBarControl.model.OnEquipBarItemStrongUpdate += OnEquipBarItemStrongUpdate;
	}

	protected override void OnTerm()
	{
		PluginMM.equipBarControl.model.OnGetEquipBarInfo -= OnGetEquipBarInfo;
		PluginMM.equipBarControl.model.OnEquipBarItemUpdate -= OnEquipBarItemUpdate;
		PluginMM.equipBarControl.model.OnEquipBarItemStrongUpdate -= OnEquipBarItemStrongUpdate;
	}

	/// <summary>
	/// UpdateUI runs first, then both side bars are forced active, so bars hidden by HideEquipBar
	/// come back on the next show.
	/// </summary>
	protected override void OnShow()
	{
		UpdateUI();
		this.FindChild("battlepoint_bg/left_bar_bg", false, true).SetActive(true);
		this.FindChild("battlepoint_bg/right_bar_bg", false, true).SetActive(true);
		PluginMM.shenbing.model.SendGetInfo(true);
	}
	public void UpdateUI()
	{
		// The event handlers and UpdateWingBoxUI check Visible the same way, so a hidden view
		// ignores updates.
		if (Visible)
		{
			UpdateEquipBarUI();
			UpdateWingBoxUI();
		}
	}

	/// <summary>
	/// Returns early when the slot object or the bar item is missing. item_strong is read without a
	/// null check, so callers must pass one.
	/// </summary>
	private void SetEquipBarDataToUI(GameObject go_item, ChItemBar ch_item, ChItemStrong item_strong)
	{
		if (!go_item || ch_item == null)
		{
			return;
		}
		UILogic root_logic = GetRootLogic();
		ulong char_gcid = ObjUtils.GetGcid(root_logic);
		mygui_ext.SetData(go_item, ch_item);
		string order_name = EquipUtils.GetEquipBarOrderByName(ch_item.order_by);
		equip_ext.SetEquipBoxGcid(go_item, ObjUtils.GetGcid (GetRootLogic ()));
		equip_ext.SetItemBarEquipBoxUI(go_item, ch_item.equip_id, item_strong.level, -1);
		// Expiry and the ring level are set only for slots holding a character equip. Slot 12 also
		// shows the ring level, blank when the level is 0 or less.
		if (ch_item.ch_equip_id > 0)
		{
			equip_ext.SetEquipItemExpire(go_item, PluginMM.equipControl.model.GetEquipInfo(ch_item.ch_equip_id, ch_item.equip_id, char_gcid), char_gcid);
			if (ch_item.order_by == 12)
			{
				int lover_ring_story_level = PluginMM.other_role.model.GetLoverRingLevel(char_gcid);
				mygui_ext.SetText(mygui_ext.FindChild(go_item, "img_black/img_equip_di/img_love_ring/text_love_ring_level", false, true), (lover_ring_story_level > 0) ? lover_ring_story_level.ToString() : "");
			}
		}
		GameObject go_texiao = mygui_ext.FindChild(go_item, "GameObject/sp_2_texiao", false, true);
		// For example, an empty slot 5 shows the effect with sprite "EquipBarTexiao_5", and an
		// empty non-PK slot 14 hides it. Any occupied slot hides it.
		bool hide_texiao = ch_item.ch_equip_id > 0 || !(ch_item.order_by <= 10 || ItemBarUtils.isPKBar(ch_item.order_by) || ch_item.order_by == 13 || ch_item.order_by == 11);
		if (hide_texiao)
		{
			go_texiao.SetActive(false);
		}
		else
		{
			go_texiao.SetActive(true);
			mygui_ext.SetSprite(go_texiao, "ui/mygui/atlas/bar/EquipBarTexiao_" + ch_item.order_by);
		}
		bool getInforBar = false;
		// This runs after the effect step and overrides it for empty slots. For another role
		// getInforBar stays false, so the effect is switched on even for a slot such as 14.
		if (ch_item.equip_id == 0)
		{
			if (ObjUtils.IsSelfRole(root_logic))
			{
				getInforBar = PluginMM.equipBarControl.IsHasEnDressZhBei(ch_item);
			}
			mygui_ext.SetActive(go_item, "img_black/UIGridRepeatHelper/img_icon_bg3", getInforBar, false);
			mygui_ext.SetActive(go_item, "GameObject/sp_2_texiao", !getInforBar, false);
		}
		// Slots outside 1 to 10, 11 and 13 are shown only when occupied or when something wearable
		// exists. The PK-bar check comes after it and forces those slots visible.
		if (!(ch_item.order_by <= 10 || ch_item.order_by == 13 || ch_item.order_by == 11))
		{
			go_item.SetActive(getInforBar || ch_item.equip_id > 0);
		}
		if (ItemBarUtils.isPKBar(ch_item.order_by))
		{
			go_item.SetActive(true);
		}
	}
	private void UpdateEquipBarUI()
	{
		ulong char_gcid = ObjUtils.GetGcid (GetRootLogic ());
		// Slots 31 to 33 are refreshed only when function 312 is open. Otherwise the zhuoqi node
		// is hidden and the method returns. The wing box is unaffected because UpdateUI updates it
		// separately.
		for (int order_by = 1; order_by <= 17; order_by++)
		{
			GameObject go_item = this.FindChild("battlepoint_bg/UIGridRepeat" + order_by, false, true);
			ChItemBar ch_item = PluginMM.equipBarControl.model.GetItemBar(order_by, char_gcid);
			ChItemStrong item_strong = PluginMM.equipBarControl.model.GetItemStrong(order_by, char_gcid);
			SetEquipBarDataToUI(go_item, ch_item, item_strong);
		}
		bool is_open = PluginMM.func_open.IsFuncOpen(312);
		this.FindChild("battlepoint_bg/img_black/zhuoqi", false, true).SetActive(is_open);
		if (!is_open)
		{
			Log.LogError("功能未开启", new object[0]);
			return;
		}
		for (int order_by = 31; order_by <= 33; order_by++)
		{
			GameObject go_item = this.FindChild("battlepoint_bg/UIGridRepeat" + order_by, false, true);
			ChItemBar ch_item = PluginMM.equipBarControl.model.GetItemBar(order_by, char_gcid);
			ChItemStrong item_strong = PluginMM.equipBarControl.model.GetItemStrong(order_by, char_gcid);
			SetEquipBarDataToUI(go_item, ch_item, item_strong);
		}
	}
	private void OnGetEquipBarInfo()
	{
		if (Visible)
		{
			UpdateEquipBarUI();
		}
	}

	private void OnEquipBarItemUpdate(ChItemBar ch_item)
	{
		if (Visible)
		{
			GameObject go_item = this.FindChild("battlepoint_bg/UIGridRepeat" + ch_item.order_by, false, true);
			// Uses gcid 0 for this lookup, while UpdateEquipBarUI passes the displayed character's
			// gcid.
			ChItemStrong item_strong = PluginMM.equipBarControl.model.GetItemStrong(ch_item.order_by, 0uL);
			SetEquipBarDataToUI(go_item, ch_item, item_strong);
		}
	}

	private void OnEquipBarItemStrongUpdate(ChItemStrong item_strong)
	{
		if (Visible)
		{
			GameObject go_item = this.FindChild("battlepoint_bg/UIGridRepeat" + item_strong.order_by, false, true);
			ChItemBar ch_item = PluginMM.equipBarControl.model.GetItemBar(item_strong.order_by, 0uL);
			SetEquipBarDataToUI(go_item, ch_item, item_strong);
		}
	}

	protected override void OnClick(string id)
	{
		// SetEquipBarDataToUI bound the ChItemBar to the slot with mygui_ext.SetData, and it is
		// read back here from the sender.
		if (id.StartsWith("img_black/UIGridRepeatHelper/img_equip_di"))
		{
			ChItemBar ch_item = mygui_ext.GetData(this._cur_sender) as ChItemBar;
			if (ch_item == null)
			{
				return;
			}
			OnEquipBarClick(ch_item);
			return;
		}
		if (id == "battlepoint_bg/img_RoleWing")
		{
			ulong char_gcid = ObjUtils.GetGcid (GetRootLogic ());
			ChWing chWing = PluginMM.other_role.model.GetWing (char_gcid);
			Character character = PluginMM.other_role.model.GetCharacter(char_gcid, false);
			// A different role gets a wing tip with that role's prof. The own role with quality 0
			// gets the wear list, and otherwise a tip with the own prof. character is only used in
			// the first branch.
			if (PluginMM.role.model.mr_gcid != char_gcid) {
				WingTipView.ShowRoleWing(chWing, character.prof, true, char_gcid, false);
			} else if (chWing.quality == 0) {
				PluginMM.wing.ShowWearWingList ();
			} else {
				WingTipView.ShowRoleWing(chWing, PluginMM.role.model.role.prof, false, 0uL, true);
			}
			return;
		}
		if (id == "Image_shield")
		{
			HideEquipBar();
		}
	}

	private void OnEquipBarClick(ChItemBar ch_item)
	{
		// An occupied slot, or any slot of another role, shows the equipment tip only when
		// equip_id is positive. Empty slots of other roles do nothing.
		if (ch_item.equip_id != 0 || !ObjUtils.IsSelfRole(GetRootLogic()))
		{
			if (ch_item.equip_id <= 0)
			{
				return;
			}
			//显示装备详情
			EquipTipsPanel.ShowZhbei(ch_item, true, ObjUtils.GetGcid (GetRootLogic ()), true);
			return;
		}
		bool getGreenInforBar = PluginMM.equipBarControl.IsHasEnDressZhBei(ch_item);
		if (getGreenInforBar)
		{
			//显示装备穿戴界面
			EquipDressPanel.Show(ch_item);
			return;
		}
		// On the own role with nothing wearable, a slot other than 13 only shows tip 11566. Slot
		// 13 shows tip 11572 when function 114 has level_limit >= 999, and otherwise opens the
		// item source for 10140001 before showing the tip.
		if (ch_item.order_by != 13)
		{
			BaseMM.notice.ShowTip(Lang.GetString("11566"), false, false);
			return;
		}
		FuncOpenInfo info = PluginMM.func_open.model.GetInfo(114);
		bool is_lock = info.level_limit >= 999;
		if (is_lock)
		{
			BaseMM.notice.ShowTip(Lang.GetString("11572"), false, false);
			return;
		}
		PluginMM.packageControl.ShowItemGet(10140001);
		BaseMM.notice.ShowTip(Lang.GetString("11566"), false, false);
	}

	public void HideEquipBar()
	{
		if (_left_bar == null)
		{
			_left_bar = this.FindChild("battlepoint_bg/left_bar_bg", false, true);
		}
		if (_right_bar == null)
		{
			_right_bar = this.FindChild("battlepoint_bg/right_bar_bg", false, true);
		}
		// The new state is the inverse of the left bar's state, and the right bar copies it so the
		// two stay in step.
		bool b = !_left_bar.activeSelf;
		_left_bar.SetActive(b);
		_right_bar.SetActive(b);
		//设置显示装备与时装时的界面显示问题
		ulong char_gcid = ObjUtils.GetGcid(GetRootLogic ());
		bool is_self_role = ObjUtils.IsSelfRole(char_gcid);
		for (int order_by = 11; order_by <= 17; order_by++)
		{
			GameObject go_item = this.FindChild("battlepoint_bg/UIGridRepeat" + order_by, false, true);
			// When hiding, and always for slots 11 and 13, the slot follows b. Slots 12 and 14 to
			// 17 appear only if equipped or, for the own role, if something is wearable.
			if (!b || order_by == 13 || order_by == 11)
			{
				go_item.SetActive(b);
				continue;
			}
			ChItemBar ch_item;
			if (is_self_role)
			{
				// The dictionary indexer throws if order_by has no entry.
				ch_item = PluginMM.equipBarControl.model.chItemBarDic[order_by];
			}
			else
			{
				ch_item = PluginMM.other_role.model.GetOtherChItem(char_gcid, order_by);
			}
			bool getGreenInfoBar;
			if (ch_item.ch_equip_id > 0)
			{
				getGreenInfoBar = true;
			}
			else
			{
				getGreenInfoBar = is_self_role ? PluginMM.equipBarControl.IsHasEnDressZhBei(ch_item) : false;
			}
			go_item.SetActive(getGreenInfoBar);
		}
		for (int order_by = 31; order_by <= 33; order_by++)
		{
			GameObject go_item = this.FindChild("battlepoint_bg/UIGridRepeat" + order_by, false, true);
			go_item.SetActive(b);
		}
		// Hiding also hides the wing box. Showing rebuilds it through UpdateWingBoxUI.
		if (!b)
		{
			this.FindChild("battlepoint_bg/img_RoleWing", false, true).SetActive(false);
			return;
		}
		UpdateWingBoxUI();
	}

	private void UpdateWingBoxUI()
	{
		if (!Visible)
		{
			return;
		}
		GameObject go_item = this.FindChild("battlepoint_bg/img_RoleWing", false, true);
		ulong char_gcid = ObjUtils.GetGcid (GetRootLogic ());
		ChWing chWing = PluginMM.other_role.model.GetWing(char_gcid);
		if (chWing == null)
		{
			go_item.SetActive(false);
			return;
		}
		// With quality 0 the box is shown only for the own role when package type 101 has items.
		// Its text is cleared so it acts as an empty box that leads to the wear list on click.
		if (chWing.quality == 0)
		{
			if (PluginMM.role.model.mr_gcid != char_gcid)
			{
				go_item.SetActive(false);
				return;
			}
			if (PluginMM.packageControl.model.packageTypeDic[101].Count != 0)
			{
				go_item.SetActive(true);
				mygui_ext.FindChild(go_item, "img_black/text_2", false, true).SetActive(false);
				mygui_ext.SetText(mygui_ext.FindChild(go_item, "img_black/img_equip_di/img_love_ring/text_love_ring_level", false, true), "");
			}
			else
			{
				go_item.SetActive(false);
			}
			return;
		}
		go_item.SetActive(true);
		ChWingFigureBase myfigure = WingUtils.getMyfigure(chWing, null);
		if (myfigure == null)
		{
			Log.LogError("找不到角色的翅膀", new object[0]);
			return;
		}
		int wingExpTime = PluginMM.wing.model.getWingExpTime(myfigure.id, 0uL);
		int picId = myfigure.source_pic;
		WingUtils.SetWingBox(go_item, picId, null, chWing.level, chWing.quality);
		// Gray is cleared first so a wing that is no longer expired loses it. A non-positive exp
		// time skips the check. For example, exp 1000 and server time 1200 give leftTime -200, and
		// the box is grayed.
		UnityEngine.ugui_ext.SetGrayAll(go_item, false, true, false);
		if (wingExpTime > 0)
		{
			int leftTime = wingExpTime - TimeUtils.GetServerTimeSec();
			if (leftTime < 0)
			{
				UnityEngine.ugui_ext.SetGrayAll(go_item, true, true, false);
			}
		}
	}

}
