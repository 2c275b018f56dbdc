/*
 * Runs a pet tab panel that raises one of two guard sorts (1 or 2, picked by the "dgx" toggle
 * group) on the selected pet. It does this by feeding owned sprite equipment, breaking through to
 * the next level with items, and removing single attributes. OnShow subscribes to three model
 * events and OnHide removes them. Clicks, picker callbacks, tab or pet changes and server replies
 * all lead to UpdateUI. UpdateUI reads the pet's Zhenfa record and shows the full, feed or break
 * panel. The chosen sprite is kept in _sel_sprite_ch_equip between the picker callback and DoEat,
 * and is cleared whenever the context or the data changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using easing;
using entity;

partial class PetSpriteGuardLogic : UiLogicSelTab {
	/// <summary>
	/// Controller whose model raises the sprint-info, eat and break events and carries every
	/// request this panel sends (SendBreak, SendRemove, SendEatSprite).
	/// </summary>
	private PetSpriteGuardControl _pet_sprite_guard_ctrl = null;
	/// <summary>
	/// Parent logic seen as IPetMPanel; it is re-read on every OnShow and supplies the currently
	/// selected ChPet, whose client_in_bar_id is used as the key for every model call here.
	/// </summary>
	private IPetMPanel _pet_main_panel = null;	
	/// <summary>
	/// Sprite picked in the selection panel and waiting to be fed; null means nothing is chosen,
	/// and the feed panel and both radar previews then fall back to their empty state.
	/// </summary>
	private ChEquip _sel_sprite_ch_equip = null;
	
	protected override void OnInit ()
	{
	}

	/// <summary>
	/// Clears any earlier sprite choice before subscribing, so a sprite picked during an earlier
	/// visit is never shown or fed.
	/// </summary>
	protected override void OnShow ()
	{
		_sel_sprite_ch_equip = null;
		_pet_main_panel = GetParentLogic() as IPetMPanel;
		// These three subscriptions are removed one-for-one in OnHide; adding one here without
		// removing it there would make the handler run once more on each later show.
		_pet_sprite_guard_ctrl.model.RecvSprintInfoEvent += RecvSprintInfoEvent;
		_pet_sprite_guard_ctrl.model.RecvEatSpriteEvent += RecvEatSpriteEvent;
		_pet_sprite_guard_ctrl.model.RecvBreakEvent += RecvBreakEvent;
		// Refreshes before the sub-tab check so the panel is filled even when the early returns
		// below are taken.
		UpdateUI();
		// The sub-tab from the parent is applied only when the root panel shows the player's own
		// role and the parent has a non-empty sel_sub_tab_name.
		if (!ObjUtils.IsSelfRole<mygui2.UILogic>(GetRootLogic()))
			return;
		MPanelSelTab p = GetParentLogic() as MPanelSelTab;
		if (string.IsNullOrEmpty(p.sel_sub_tab_name))
			return;
		SelSubTab(p);
	}

	/// <summary>
	/// Clears the chosen sprite and removes the same three handlers that OnShow added.
	/// </summary>
	protected override void OnHide ()
	{
		_sel_sprite_ch_equip = null;				
		_pet_sprite_guard_ctrl.model.RecvSprintInfoEvent -= RecvSprintInfoEvent;
		_pet_sprite_guard_ctrl.model.RecvEatSpriteEvent -= RecvEatSpriteEvent;
		_pet_sprite_guard_ctrl.model.RecvBreakEvent -= RecvBreakEvent;
	}

	/// <summary>
	/// Dispatches clicks by object name. The break and feed buttons act directly, "goAttack" opens
	/// the sprite picker, "goDefence" shows help, and the six remove buttons share one handler.
	/// </summary>
	protected override void OnClick (string id)
	{
		switch (id)
		{
		case "btnGuangmingMask":
			DoBreak();
			break;
		case "btnAyeMask":
			DoEat();
			break;
		case "goAttack":
		{
			// The picker only lists sprites for the current guard sort, so the check and the panel
			// both use GetSelGuardSort for the same pet bar id.
			int bar_id = _pet_main_panel.GetSelectedChPet().client_in_bar_id;
			bool is_have_sprite = _pet_sprite_guard_ctrl.IsOwnEnEatSprites(GetSelGuardSort(), bar_id, false, null);
			// With no suitable sprite owned, the item-get panel for a fixed item id is opened
			// instead of an empty picker.
			if (!is_have_sprite)
			{
				PluginMM.packageControl.ShowItemGet(89010019);
				break;
			}
			// The picker reports its choice through OnSelSpriteEventHandle, which stores it and
			// redraws the previews.
			_pet_sprite_guard_ctrl.ShowSpriteSelPanel(bar_id, GetSelGuardSort(), new Action<ChEquip>(this.OnSelSpriteEventHandle), ObjUtils.GetGcid(GetRootLogic()));
			break;
		}
		case "goDefence":
			CommonHelpPanel.ShowHelp(Lang.GetString("sps_sprite_guard_help"), TextAnchor.UpperLeft);
			break;
		// All six remove buttons go to DoRemoveEffect. The attribute to remove is not taken from
		// the button name but from the data string that UpdateGuangmingUI or UpdateAnyeUI attached
		// to the button.
		case "goFight":
		case "goDodge":
		case "goLuck":
		case "goParry":
		case "goDouzhi":
		case "goReduceHarm":
			DoRemoveEffect();
			break;
		default:
			break;
		}
	}
		
	/// <summary>
	/// Only a change in the "dgx" guard-sort group matters. The chosen sprite is dropped because
	/// the picker chose it for the sort that was active at the time.
	/// </summary>
	protected override void OnChange (string id)
	{
		if (id != "dgx")
			return;
		_sel_sprite_ch_equip = null;
		UpdateUI();
	}
	
	/// <summary>
	/// A new pet has a different Zhenfa record, so the sprite chosen for the previous pet is
	/// dropped before the redraw.
	/// </summary>
	public void OnSelectedCPet(ChPet ch_pet)
	{
		_sel_sprite_ch_equip = null;
		UpdateUI();
	}
	
    private void OnSelSpriteEventHandle(ChEquip ch_equip)
    {
		_sel_sprite_ch_equip = ch_equip;
        UpdateUI();
    }
	
	/// <summary>
	/// Ignored while hidden. A sub id of "2" selects the goAyeType toggle and any other number
	/// selects goGuangmingType; the redraw then follows the new sort.
	/// </summary>
	public override void OnSelSubTab (string sel_sub_id)
	{
		if (!Visible) 
			return;
		int sub_index = Convert.ToInt32(sel_sub_id);
		FindChild<ToggleGroup>("dgx").SelectItemById((sub_index == 2) ? "goAyeType" : "goGuangmingType");
		UpdateUI();
	}
	
	/// <summary>
	/// Sends a break request for the selected pet and current sort. UpdateBreakUI disables this
	/// button while too few break items are owned, and the result comes back through
	/// RecvBreakEvent.
	/// </summary>
	private void DoBreak()
	{
		ChPet sel_ch_pet = _pet_main_panel.GetSelectedChPet();
		int guard_sort = GetSelGuardSort();
		_pet_sprite_guard_ctrl.model.SendBreak(sel_ch_pet.client_in_bar_id, guard_sort);
	}
	
	/// <summary>
	/// The attribute name comes from the data on the clicked button, for example "dodge" or "luck".
	/// </summary>
	private void DoRemoveEffect()
	{
		ChPet sel_ch_pet = _pet_main_panel.GetSelectedChPet();
		string effect_type = Convert.ToString(mygui_ext.GetData(_cur_sender));
		// If the language table has no confirmation text, the removal is sent at once. Otherwise
		// it is sent only when the player confirms the yes/no dialog.
		if (!Lang.Contains(Lang.sps_wether_remove_attr))
		{
			_pet_sprite_guard_ctrl.model.SendRemove(sel_ch_pet.client_in_bar_id, effect_type);
			return;
		}
		Action DlgOKFunc = () => {
			_pet_sprite_guard_ctrl.model.SendRemove(sel_ch_pet.client_in_bar_id, effect_type);
		};
		// The dialog text embeds the localized attribute name, looked up by adding the attribute
		// string to the sp_sprint_attr_desc key prefix.
		string content = Lang.GetString(Lang.sps_wether_remove_attr, Lang.GetString(Lang.sp_sprint_attr_desc + effect_type));
		CommonMessagePanel.ShowYesNo("", content, DlgOKFunc, null, "", 0);
	}
	
	/// <summary>
	/// Checks run in order before a feed is sent: a sprite is chosen, it is still in the package,
	/// the current level has a cost row, and the role has enough silver. The first check that fails
	/// ends the call.
	/// </summary>
	private void DoEat()
	{
		if (_sel_sprite_ch_equip == null)
		{
			BaseMM.notice.ShowTip(Lang.GetString(Lang.sps_please_sel_a_sprite), false, false);
			return;
		}		
		// The sprite may have been used or moved since it was picked. In that case the redraw
		// turns the feed panel back to its "no sprite" state.
		bool is_have_sprite = PluginMM.packageControl.model.IsOwnByChEquipId(_sel_sprite_ch_equip.id);
		if (!is_have_sprite)
		{
			BaseMM.notice.ShowTip(Lang.GetString(Lang.sps_please_sel_a_sprite), false, false);
			UpdateUI();
			return;
		}
        ChPet sel_ch_pet = _pet_main_panel.GetSelectedChPet();
		int guard_sort = GetSelGuardSort();
		PackSpirit.Zhenfa sprite_guard_zhenfa = _pet_sprite_guard_ctrl.model.GetSpriteGuardZhenfa(sel_ch_pet.client_in_bar_id, ObjUtils.GetGcid(GetRootLogic()));
		// Sort 2 reads the ay_lv level and sort 1 the gm_lv level. The silver cost comes from that
		// level's upgrade row.
		int level = guard_sort == 2 ? sprite_guard_zhenfa.ay_lv : sprite_guard_zhenfa.gm_lv;
		SpiritUpgradeBase spirit_upgrade_base = PetStrongUtils.GetSpiritUpgradeBase(level, guard_sort);
		if (spirit_upgrade_base == null)
			return;
		// Example: a row with silver 5000 and a role holding 4000 shows the tip and opens the
		// item-get panel for a fixed item id instead of sending the request.
		if (PluginMM.role.model.role.silver < spirit_upgrade_base.silver)
		{
			BaseMM.notice.ShowTip(Lang.GetString(Lang.cost_slilver_not_enough), false, false);
			PluginMM.packageControl.ShowItemGet(89000002);
			return;
		}
		_pet_sprite_guard_ctrl.model.SendEatSprite(sel_ch_pet.client_in_bar_id, _sel_sprite_ch_equip.id);
	}
	
	private void RecvSprintInfoEvent()
	{
		UpdateUI();
	}
	
	/// <summary>
	/// Handles a completed feed. The selection is always cleared, because the sprite has been used
	/// up.
	/// </summary>
	private void RecvEatSpriteEvent(EffectsForFight eated_effect, string effect_name)
	{
		_sel_sprite_ch_equip = null;
        // When the server names the attribute that grew, its value is read by field name from
        // eated_effect and shown as a tip such as "name+12".
        if (!string.IsNullOrEmpty(effect_name))
		{
			int value = EntityUtils.GetIntValueByField<EffectsForFight>(eated_effect, effect_name);
			string effect_name_lang = Lang.GetString(Lang.sp_sprint_attr_desc + effect_name);
			BaseMM.notice.ShowTip(Lang.GetString(Lang.sps_sprite_add_effect, $"{effect_name_lang}+{value}"), false, false);
		}
        if (!Visible)
			return;
		// The pulse animation runs only while visible. The refresh that follows the feed happens
		// at the end of that animation, not here.
		StartTask("PlayEatSpriteOK", PlayEatSpriteOK(eated_effect, GetSelGuardSort()));
	}
	
	/// <summary>
	/// Walks every public field of EffectsForFight through reflection. Each field with a positive
	/// value gets its attribute label pulsed, one after another, and the panel is redrawn once all
	/// pulses finish.
	/// </summary>
	public IEnumerator PlayEatSpriteOK(EffectsForFight eated_effect, int sprite_sort_id)
    {
        FieldInfo[] fields = typeof(EffectsForFight).GetFields();
        
        FieldInfo field;
        object val;
        double value;
        GameObject atrib_go;
        Vector3 scale;
        for (int i = 0; i < fields.Length; i++)
        {
            field = fields[i];
            val = field.GetValue(eated_effect);
            value = Convert.ToDouble(val);
            // max_attack is skipped because min_attack already maps to the same kuang_po box in
            // GetAttribGO, which would otherwise pulse twice.
            if (value <= 0 || field.Name == "max_attack")
                continue;
            atrib_go = GetAttribGO(sprite_sort_id, field.Name);
            if (atrib_go == null)
                continue;	
            scale = new Vector3(1.5f, 1.5f, 1.5f);
            // Each pulse grows the label to 1.5 times its size over 0.2 s and shrinks it back to 1
            // over 0.15 s. Waiting on each tween keeps the pulses in sequence, so n attributes
            // take about n × 0.35 s.
            yield return Task.Call(TweenUtils.Scale(atrib_go.transform, scale, 0.2f, Circ.easeIn, false));
            scale = new Vector3(1f, 1f, 1f);
            yield return Task.Call(TweenUtils.Scale(atrib_go.transform, scale, 0.15f, Circ.easeIn, false));
        }
		UpdateUI();
    }

	private void RecvBreakEvent()
	{
		UpdateUI();
	}	
	
	/// <summary>
	/// Central redraw and a no-op while hidden. It paints the background for the current sort,
	/// hides the content when no pet or no Zhenfa record exists, and otherwise shows exactly one of
	/// the full, feed and break panels.
	/// </summary>
	public void UpdateUI()
	{
		if (!Visible)
			return;
		GameObject go_zhenfa_content = FindChild("panels/info0");
		GameObject go_eat_sprite = FindChild("panels/info1");
		GameObject go_break = FindChild("panels/info2");
		GameObject go_full = FindChild("panels/info3");
		ChPet sel_ch_pet = _pet_main_panel.GetSelectedChPet();
		int guard_sort = GetSelGuardSort();
		ulong gcid = ObjUtils.GetGcid(GetRootLogic());
		PackSpirit.Zhenfa sprite_guard_zhenfa;
        int level;
		int exp;
		SpiritUpgradeBase sguard_upgrade_base;
		SpiritUpgradeBase next_sguard_upgrade_base;
		bool is_full_lev;
		bool is_full_exp_lev;
		// The background image follows the sort on every call, including the early returns below.
		mygui_ext.SetRawImage(gameObject.GetComponent<RawImage>(), guard_sort == 2 ? "bg_sprite_guard_anye" : "bg_sprite_guard_guangming");
		// A pet id of 0 or less counts as no selection.
		bool is_selected = sel_ch_pet != null && sel_ch_pet.id > 0;
		if (!is_selected)
		{
			go_zhenfa_content.SetActive(false);
			RemoveAllTagFlag();
			return;
		}
		if (_pet_sprite_guard_ctrl.model.GetSpriteGuardZhenfa(sel_ch_pet.client_in_bar_id, gcid) == null)
		{
			go_zhenfa_content.SetActive(false);
			RemoveAllTagFlag();
			return;
		}
		go_zhenfa_content.SetActive(true);
		sprite_guard_zhenfa = _pet_sprite_guard_ctrl.model.GetSpriteGuardZhenfa(sel_ch_pet.client_in_bar_id, gcid);
		level= guard_sort == 2 ? sprite_guard_zhenfa.ay_lv : sprite_guard_zhenfa.gm_lv;
		exp =  guard_sort == 2 ? sprite_guard_zhenfa.ay_exp : sprite_guard_zhenfa.gm_exp;
		sguard_upgrade_base =  PetStrongUtils.GetSpiritUpgradeBase(level, guard_sort);
		// The row for level + 1 is looked up only to learn whether the top level has been reached;
		// a null result means no next level exists.
		next_sguard_upgrade_base =  PetStrongUtils.GetSpiritUpgradeBase(level + 1, guard_sort);
		is_full_lev = (next_sguard_upgrade_base == null);
		// The full panel needs both the top level and a full exp bar. Example: top level,
		// max_value 1000, exp 1000 gives full; exp 700 gives not full.
		is_full_exp_lev = exp >= sguard_upgrade_base.max_value && is_full_lev;

		UpdateZhenfaUI(go_zhenfa_content, sprite_guard_zhenfa, sguard_upgrade_base, is_full_lev, is_full_exp_lev);

		// When the root panel shows another player's role, only the right info box is kept
		// visible. It is moved to a fixed x while its y is kept, no action panel is shown, and red
		// dots are cleared.
		if (!ObjUtils.IsSelfRole(gcid))
		{
			mygui_ext.SetChildsActive(go_zhenfa_content, false);
			GameObject go_right_box = mygui_ext.FindChild(go_zhenfa_content, Defs.UI_RIGHT_BOX);
			go_right_box.SetActive(true);
			RectTransform right_rect = go_right_box.GetComponent<RectTransform>();
			Vector2 right_pos = right_rect.anchoredPosition;
			right_rect.anchoredPosition = new Vector2(-58.03f, right_pos.y);
			RemoveAllTagFlag();
			return;
		}

		// The three panels exclude each other, and each branch sets all three flags so that no
		// stale panel stays visible.
		if (is_full_exp_lev)
		{
			go_full.SetActive(true);
			go_break.SetActive(false);
			go_eat_sprite.SetActive(false);
		}
		else if (is_full_lev || exp < sguard_upgrade_base.max_value)
		{
			go_full.SetActive(false);
			go_break.SetActive(false);
			go_eat_sprite.SetActive(true);
			UpdateEatSpriteUI(go_eat_sprite, sprite_guard_zhenfa, sguard_upgrade_base);
		}
		else
		{
			go_full.SetActive(false);
			go_break.SetActive(true);
			go_eat_sprite.SetActive(false);
			UpdateBreakUI(go_break, sprite_guard_zhenfa, sguard_upgrade_base, next_sguard_upgrade_base);
		}
		// Red dots are refreshed only on this full path; each early return clears them instead.
		AddDelRedFlag(sel_ch_pet.client_in_bar_id);
	}
	
	/// <summary>
	/// Fills the right info box with the level text, the conversion rate, the attribute panel for
	/// the current sort and the exp bar.
	/// </summary>
	private void UpdateZhenfaUI(GameObject go_content, PackSpirit.Zhenfa sprite_guard_zhenfa, SpiritUpgradeBase sguard_upgrade_base, bool is_full_lev, bool is_full_exp_lev)
	{
		GameObject go_right_box = mygui_ext.FindChild(go_content, Defs.UI_RIGHT_BOX);
		int guard_sort = GetSelGuardSort();
		int level= guard_sort == 2 ? sprite_guard_zhenfa.ay_lv : sprite_guard_zhenfa.gm_lv;
		int exp= guard_sort == 2 ? sprite_guard_zhenfa.ay_exp : sprite_guard_zhenfa.gm_exp;
		// max_value rows look cumulative. The bar therefore measures progress from the previous
		// level's max_value to this level's max_value, and at level 1 (no previous row) it starts
		// from zero.
		SpiritUpgradeBase last_sguard_upgrade_base = level > 1 ? PetStrongUtils.GetSpiritUpgradeBase(level - 1, guard_sort) : null;
		int full_need_exp;
		int now_exp;
		if (last_sguard_upgrade_base != null)
		{
			// Example: previous max_value 100, current 250, exp 180 gives a bar of 80 / 150, about
			// 53.3%.
			full_need_exp = sguard_upgrade_base.max_value - last_sguard_upgrade_base.max_value;
			now_exp = exp - last_sguard_upgrade_base.max_value;
		}
		else
		{
			full_need_exp = sguard_upgrade_base.max_value;
			now_exp = exp;
		}
		// At the top level, while the bar is not yet full, the bar shows total exp against the
		// full cumulative max_value instead of the per-level span.
		if (is_full_lev && !is_full_exp_lev)
		{
			full_need_exp = sguard_upgrade_base.max_value;
			now_exp = exp;
		}

		mygui_ext.SetText(mygui_ext.FindChild(go_right_box, "txtLevel"),
			guard_sort != 2 ? Lang.GetString("sps_guangming_lv", sprite_guard_zhenfa.gm_lv) : Lang.GetString("sps_ayepian_lv", sprite_guard_zhenfa.ay_lv));
		// conv_rate is a fraction, so it is multiplied by 100 for display; 0.3 becomes 30.
		mygui_ext.SetText(mygui_ext.FindChild(go_right_box, "txtConvRate"), Lang.GetString("sps_conv_rate", sguard_upgrade_base.conv_rate * 100f));

		// Only the attribute panel for the current sort is active; the other one is hidden.
		GameObject go_guangming = mygui_ext.FindChild(go_right_box, Defs.UI_EFFECTS_BOX0);
		GameObject go_anye = mygui_ext.FindChild(go_right_box, Defs.UI_EFFECTS_BOX001);
		go_guangming.SetActive(guard_sort != 2);
		go_anye.SetActive(guard_sort == 2);
		if (guard_sort != 2)
		{
			UpdateGuangmingUI(go_guangming, 
							sguard_upgrade_base,
							sprite_guard_zhenfa.effect,
							is_full_exp_lev); 
		}
		else
		{		
			UpdateAnyeUI(go_anye,
						sguard_upgrade_base,
						sprite_guard_zhenfa.effect,
						is_full_exp_lev);
		}
		UpdateProcessUI(go_right_box, now_exp, full_need_exp);
	}
	
	/// <summary>
	/// Draws the sort-1 attribute panel with six attributes. chart_now shows each current value as
	/// a fraction of this level's cap, and chart_add previews the same fractions after feeding the
	/// chosen sprite. Each label reads "name, current+gain", plus a full marker when the attribute
	/// is capped.
	/// </summary>
	private void UpdateGuangmingUI(GameObject go_guard_zhenfa, SpiritUpgradeBase sguard_upgrade_base, PackChEquip.Effects effects, bool is_full_exp_lev = false)
	{
		GameObject content = mygui_ext.FindChild(go_guard_zhenfa, "scrollview/content");
		ChEquip sprite = _sel_sprite_ch_equip;
		// With no sprite chosen, an empty EquipAttrEffect is used, so every gain below is 0 and
		// every label uses the plain style.
		EquipAttrEffect spirit_effect = sprite == null ? new EquipAttrEffect() : sprite.spirit.m;
		float conv_rate = sguard_upgrade_base.conv_rate;
		// Floor for every radar axis. An attribute of 0 still draws at 5% of the radius, so the
		// polygon never collapses to a point.
		float min_rate = 0.05f;

		// Missing attribute values on the Zhenfa record count as 0.
		long cur_max_hp = effects.max_hp ?? 0L;
		int cur_defence_magic = effects.defence_magic ?? 0;
		int cur_dodge = effects.dodge ?? 0;
		int cur_parry = effects.parry ?? 0;
		int cur_douzhi = effects.douzhi ?? 0;
		int cur_addi_harm = effects.addi_harm ?? 0;

		float rate_max_hp = (float)cur_max_hp / (float)sguard_upgrade_base.max_hp;
		if (rate_max_hp < min_rate)
			rate_max_hp = min_rate;
		float rate_defence_magic = (float)cur_defence_magic / (float)sguard_upgrade_base.defence_magic;
		if (rate_defence_magic < min_rate)
			rate_defence_magic = min_rate;
		float rate_dodge = (float)cur_dodge / (float)sguard_upgrade_base.dodge;
		if (rate_dodge < min_rate)
			rate_dodge = min_rate;
		float rate_parry = (float)cur_parry / (float)sguard_upgrade_base.parry;
		if (rate_parry < min_rate)
			rate_parry = min_rate;
		float rate_douzhi = (float)cur_douzhi / (float)sguard_upgrade_base.douzhi;
		if (rate_douzhi < min_rate)
			rate_douzhi = min_rate;
		float rate_addi_harm = (float)cur_addi_harm / (float)sguard_upgrade_base.addi_harm;
		if (rate_addi_harm < min_rate)
			rate_addi_harm = min_rate;

		GameObject go_chart_add = mygui_ext.FindChild(go_guard_zhenfa, "chart_add");
		GameObject go_chart_now = mygui_ext.FindChild(go_guard_zhenfa, "chart_now");
		RadarChartModifier chart_add = GameObjectUtils.GetOrCreateComponent<RadarChartModifier>(go_chart_add);
		RadarChartModifier chart_now = GameObjectUtils.GetOrCreateComponent<RadarChartModifier>(go_chart_now);
		chart_now.SetColors(new Color32(254, 220, 31, 255), new Color32(254, 220, 31, 255));
		chart_add.SetColors(new Color32(254, 220, 31, 128), new Color32(254, 220, 31, 128));

		// Label value colors start green for attributes the chosen sprite would add to. They are
		// switched to red below once an attribute reaches its cap.
		TextStyleId color_max_hp = spirit_effect.max_hp > 0 ? TextStyleId.Green : TextStyleId.Normal;
		TextStyleId color_defence_magic = spirit_effect.defence_magic > 0 ? TextStyleId.Green : TextStyleId.Normal;
		TextStyleId color_dodge = spirit_effect.dodge > 0 ? TextStyleId.Green : TextStyleId.Normal;
		TextStyleId color_parry = spirit_effect.parry > 0 ? TextStyleId.Green : TextStyleId.Normal;
		TextStyleId color_douzhi = spirit_effect.douzhi > 0 ? TextStyleId.Green : TextStyleId.Normal;
		TextStyleId color_addi_harm = spirit_effect.addi_harm > 0 ? TextStyleId.Green : TextStyleId.Normal;
		string full_max_hp = "";
		string full_defence_magic = "";
		string full_dodge = "";
		string full_parry = "";
		string full_douzhi = "";
		string full_addi_harm = "";

		// The preview gain is the sprite's attribute times conv_rate, rounded by Convert.ToInt32.
		// For example, 25 × 0.3 = 7.5 rounds to 8, since Convert rounds halves to the even
		// integer.
		long add_max_hp = Convert.ToInt32(spirit_effect.max_hp * conv_rate);
		int add_defence_magic = Convert.ToInt32(spirit_effect.defence_magic * conv_rate);
		int add_dodge = Convert.ToInt32(spirit_effect.dodge * conv_rate);
		int add_parry = Convert.ToInt32(spirit_effect.parry * conv_rate);
		int add_douzhi = Convert.ToInt32(spirit_effect.douzhi * conv_rate);
		int add_addi_harm = Convert.ToInt32(spirit_effect.addi_harm * conv_rate);

		// At or above the cap, the axis is clamped to 1, the value turns red and the localized
		// full marker is appended.
		if (rate_max_hp >= 1f)
		{
			rate_max_hp = 1f;
			color_max_hp = TextStyleId.Red;
			full_max_hp = HtmlUtils.SetColor(Lang.GetString("sps_attr_full"), TextStyleId.Red);
		}
		if (rate_defence_magic >= 1f)
		{
			rate_defence_magic = 1f;
			color_defence_magic = TextStyleId.Red;
			full_defence_magic = HtmlUtils.SetColor(Lang.GetString("sps_attr_full"), TextStyleId.Red);
		}
		if (rate_dodge >= 1f)
		{
			rate_dodge = 1f;
			color_dodge = TextStyleId.Red;
			full_dodge = HtmlUtils.SetColor(Lang.GetString("sps_attr_full"), TextStyleId.Red);
		}
		if (rate_parry >= 1f)
		{
			rate_parry = 1f;
			color_parry = TextStyleId.Red;
			full_parry = HtmlUtils.SetColor(Lang.GetString("sps_attr_full"), TextStyleId.Red);
		}
		if (rate_douzhi >= 1f)
		{
			rate_douzhi = 1f;
			color_douzhi = TextStyleId.Red;
			full_douzhi = HtmlUtils.SetColor(Lang.GetString("sps_attr_full"), TextStyleId.Red);
		}
		if (rate_addi_harm >= 1f)
		{
			rate_addi_harm = 1f;
			color_addi_harm = TextStyleId.Red;
			full_addi_harm = HtmlUtils.SetColor(Lang.GetString("sps_attr_full"), TextStyleId.Red);
		}

		// The gain is trimmed so that current + gain never goes past the cap. Example: cap 100,
		// current 90, raw gain 15 gives a shown gain of 10.
		if (cur_max_hp + add_max_hp > sguard_upgrade_base.max_hp)
			add_max_hp = sguard_upgrade_base.max_hp - cur_max_hp;
		if (cur_defence_magic + add_defence_magic > sguard_upgrade_base.defence_magic)
			add_defence_magic = sguard_upgrade_base.defence_magic - cur_defence_magic;
		if (cur_dodge + add_dodge > sguard_upgrade_base.dodge)
			add_dodge = sguard_upgrade_base.dodge - cur_dodge;
		if (cur_parry + add_parry > sguard_upgrade_base.parry)
			add_parry = sguard_upgrade_base.parry - cur_parry;
		if (cur_douzhi + add_douzhi > sguard_upgrade_base.douzhi)
			add_douzhi = sguard_upgrade_base.douzhi - cur_douzhi;
		if (cur_addi_harm + add_addi_harm > sguard_upgrade_base.addi_harm)
			add_addi_harm = sguard_upgrade_base.addi_harm - cur_addi_harm;

		// The axis order is defence_magic, dodge, parry, douzhi, addi_harm, max_hp. The preview
		// arrays below use the same order, so the two charts overlap axis by axis.
		chart_now.SetValues(new float[] { rate_defence_magic, rate_dodge, rate_parry, rate_douzhi, rate_addi_harm, rate_max_hp }, 0.5235988f);
		if (sprite == null)
		{
			// With no sprite, the preview is a flat shape at the floor value on every axis.
			chart_add.SetValues(new float[] { min_rate, min_rate, min_rate, min_rate, min_rate, min_rate }, 0.5235988f);
		}
		else
		{
			// The preview rates are not clamped to 1, because the trimmed gain already keeps
			// current + gain at or below the cap.
			float add_rate_max_hp = (float)(cur_max_hp + add_max_hp) / (float)sguard_upgrade_base.max_hp;
			if (add_rate_max_hp < min_rate)
				add_rate_max_hp = min_rate;
			float add_rate_defence_magic = (float)(cur_defence_magic + add_defence_magic) / (float)sguard_upgrade_base.defence_magic;
			if (add_rate_defence_magic < min_rate)
				add_rate_defence_magic = min_rate;
			float add_rate_dodge = (float)(cur_dodge + add_dodge) / (float)sguard_upgrade_base.dodge;
			if (add_rate_dodge < min_rate)
				add_rate_dodge = min_rate;
			float add_rate_parry = (float)(cur_parry + add_parry) / (float)sguard_upgrade_base.parry;
			if (add_rate_parry < min_rate)
				add_rate_parry = min_rate;
			float add_rate_douzhi = (float)(cur_douzhi + add_douzhi) / (float)sguard_upgrade_base.douzhi;
			if (add_rate_douzhi < min_rate)
				add_rate_douzhi = min_rate;
			float add_rate_addi_harm = (float)(cur_addi_harm + add_addi_harm) / (float)sguard_upgrade_base.addi_harm;
			if (add_rate_addi_harm < min_rate)
				add_rate_addi_harm = min_rate;
			chart_add.SetValues(new float[] { add_rate_defence_magic, add_rate_dodge, add_rate_parry, add_rate_douzhi, add_rate_addi_harm, add_rate_max_hp }, 0.5235988f);
		}

		mygui_ext.SetText(mygui_ext.FindChild(content, "kuang_po/icon_tip"),
			HtmlUtils.SetColor(Lang.GetString("sp_attr_max_hp"), spirit_effect.max_hp > 0 ? TextStyleId.Blue : TextStyleId.Normal) + ", " +
			HtmlUtils.SetColor(cur_max_hp + (spirit_effect.max_hp > 0 && cur_max_hp < sguard_upgrade_base.max_hp ? "+" + add_max_hp : ""), color_max_hp) + full_max_hp);
		mygui_ext.SetText(mygui_ext.FindChild(content, "kuang_jzl/icon_tip"),
			HtmlUtils.SetColor(Lang.GetString("sp_attr_defence_magic"), spirit_effect.defence_magic > 0 ? TextStyleId.Blue : TextStyleId.Normal) + ", " +
			HtmlUtils.SetColor(cur_defence_magic + (spirit_effect.defence_magic > 0 && cur_defence_magic < sguard_upgrade_base.defence_magic ? "+" + add_defence_magic : ""), color_defence_magic) + full_defence_magic);
		mygui_ext.SetText(mygui_ext.FindChild(content, "kuang_jie/icon_tip"),
			HtmlUtils.SetColor(Lang.GetString("sp_attr_dodge"), spirit_effect.dodge > 0 ? TextStyleId.Blue : TextStyleId.Normal) + ", " +
			HtmlUtils.SetColor(cur_dodge + (spirit_effect.dodge > 0 && cur_dodge < sguard_upgrade_base.dodge ? "+" + add_dodge : ""), color_dodge) + full_dodge);
		mygui_ext.SetText(mygui_ext.FindChild(content, "kuang_ffzl/icon_tip"),
			HtmlUtils.SetColor(Lang.GetString("sp_attr_parry"), spirit_effect.parry > 0 ? TextStyleId.Blue : TextStyleId.Normal) + ", " +
			HtmlUtils.SetColor(cur_parry + (spirit_effect.parry > 0 && cur_parry < sguard_upgrade_base.parry ? "+" + add_parry : ""), color_parry) + full_parry);
		mygui_ext.SetText(mygui_ext.FindChild(content, "kuang_kqy/icon_tip"),
			HtmlUtils.SetColor(Lang.GetString("sp_attr_douzhi"), spirit_effect.douzhi > 0 ? TextStyleId.Blue : TextStyleId.Normal) + ", " +
			HtmlUtils.SetColor(cur_douzhi + (spirit_effect.douzhi > 0 && cur_douzhi < sguard_upgrade_base.douzhi ? "+" + add_douzhi : ""), color_douzhi) + full_douzhi);
		mygui_ext.SetText(mygui_ext.FindChild(content, "kuang_luhun/icon_tip"),
			HtmlUtils.SetColor(Lang.GetString("sp_attr_addi_harm"), spirit_effect.addi_harm > 0 ? TextStyleId.Blue : TextStyleId.Normal) + ", " +
			HtmlUtils.SetColor(cur_addi_harm + (spirit_effect.addi_harm > 0 && cur_addi_harm < sguard_upgrade_base.addi_harm ? "+" + add_addi_harm : ""), color_addi_harm) + full_addi_harm);

		// Attaches an attribute name to each remove button; DoRemoveEffect reads it back. The
		// button names do not match the attributes; goDodge, for example, carries defence_magic.
		GameObject go_remove_btns = mygui_ext.FindChild(go_guard_zhenfa, "remove_btns");
		mygui_ext.SetData(mygui_ext.FindChild(go_remove_btns, "goFight"), "max_hp");
		mygui_ext.SetData(mygui_ext.FindChild(go_remove_btns, "goDodge"), "defence_magic");
		mygui_ext.SetData(mygui_ext.FindChild(go_remove_btns, "goLuck"), "dodge");
		mygui_ext.SetData(mygui_ext.FindChild(go_remove_btns, "goParry"), "parry");
		mygui_ext.SetData(mygui_ext.FindChild(go_remove_btns, "goDouzhi"), "douzhi");
		mygui_ext.SetData(mygui_ext.FindChild(go_remove_btns, "goReduceHarm"), "addi_harm");
		// Remove buttons are shown only for the player's own role and only once the top level and
		// a full bar are both reached.
		mygui_ext.SetActiveIfNeed(go_remove_btns, ObjUtils.IsSelfRole<mygui2.UILogic>(GetRootLogic()) && is_full_exp_lev);
	}
	
	/// <summary>
	/// Draws the sort-2 attribute panel in the same way as UpdateGuangmingUI but with five
	/// attributes, a different hue, and no angle offset for the charts.
	/// </summary>
	private void UpdateAnyeUI(GameObject go_guard_zhenfa, SpiritUpgradeBase sguard_upgrade_base, PackChEquip.Effects effects, bool is_full_exp_lev = false)
	{
		GameObject content = mygui_ext.FindChild(go_guard_zhenfa, "scrollview/content");
		ChEquip sprite = _sel_sprite_ch_equip;
		EquipAttrEffect spirit_effect = sprite == null ? new EquipAttrEffect() : sprite.spirit.m;
		float conv_rate = sguard_upgrade_base.conv_rate;
		float min_rate = 0.05f;

		int cur_min_attack = effects.min_attack ?? 0;
		int cur_defence_phy = effects.defence_phy ?? 0;
		int cur_critical_hit = effects.critical_hit ?? 0;
		int cur_luck = effects.luck ?? 0;
		int cur_reduce_harm = effects.reduce_harm ?? 0;

		// min_attack is measured against the row's max_attack cap, both for the axis here and for
		// the gain trim and label checks below.
		float rate_min_attack = (float)cur_min_attack / (float)sguard_upgrade_base.max_attack;
		if (rate_min_attack < min_rate)
			rate_min_attack = min_rate;
		float rate_defence_phy = (float)cur_defence_phy / (float)sguard_upgrade_base.defence_phy;
		if (rate_defence_phy < min_rate)
			rate_defence_phy = min_rate;
		float rate_critical_hit = (float)cur_critical_hit / (float)sguard_upgrade_base.critical_hit;
		if (rate_critical_hit < min_rate)
			rate_critical_hit = min_rate;
		float rate_luck = (float)cur_luck / (float)sguard_upgrade_base.luck;
		if (rate_luck < min_rate)
			rate_luck = min_rate;
		float rate_reduce_harm = (float)cur_reduce_harm / (float)sguard_upgrade_base.reduce_harm;
		if (rate_reduce_harm < min_rate)
			rate_reduce_harm = min_rate;

		GameObject go_chart_add = mygui_ext.FindChild(go_guard_zhenfa, "chart_add");
		GameObject go_chart_now = mygui_ext.FindChild(go_guard_zhenfa, "chart_now");
		RadarChartModifier chart_add = GameObjectUtils.GetOrCreateComponent<RadarChartModifier>(go_chart_add);
		RadarChartModifier chart_now = GameObjectUtils.GetOrCreateComponent<RadarChartModifier>(go_chart_now);
		// Both charts use the same hue; the preview is half transparent (alpha 128) so the current
		// shape stays visible beneath it.
		chart_now.SetColors(new Color32(11, 206, 255, 255), new Color32(11, 206, 255, 255));
		chart_add.SetColors(new Color32(11, 206, 255, 128), new Color32(11, 206, 255, 128));

		TextStyleId color_min_attack = spirit_effect.min_attack > 0 ? TextStyleId.Green : TextStyleId.Normal;
		TextStyleId color_defence_phy = spirit_effect.defence_phy > 0 ? TextStyleId.Green : TextStyleId.Normal;
		TextStyleId color_critical_hit = spirit_effect.critical_hit > 0 ? TextStyleId.Green : TextStyleId.Normal;
		TextStyleId color_luck = spirit_effect.luck > 0 ? TextStyleId.Green : TextStyleId.Normal;
		TextStyleId color_reduce_harm = spirit_effect.reduce_harm > 0 ? TextStyleId.Green : TextStyleId.Normal;
		string full_min_attack = "";
		string full_defence_phy = "";
		string full_critical_hit = "";
		string full_luck = "";
		string full_reduce_harm = "";

		int add_min_attack = Convert.ToInt32(spirit_effect.min_attack * conv_rate);
		int add_defence_phy = Convert.ToInt32(spirit_effect.defence_phy * conv_rate);
		int add_critical_hit = Convert.ToInt32(spirit_effect.critical_hit * conv_rate);
		int add_luck = Convert.ToInt32(spirit_effect.luck * conv_rate);
		int add_reduce_harm = Convert.ToInt32(spirit_effect.reduce_harm * conv_rate);

		if (rate_min_attack >= 1f)
		{
			rate_min_attack = 1f;
			color_min_attack = TextStyleId.Red;
			full_min_attack = HtmlUtils.SetColor(Lang.GetString("sps_attr_full"), TextStyleId.Red);
		}
		if (rate_defence_phy >= 1f)
		{
			rate_defence_phy = 1f;
			color_defence_phy = TextStyleId.Red;
			full_defence_phy = HtmlUtils.SetColor(Lang.GetString("sps_attr_full"), TextStyleId.Red);
		}
		if (rate_critical_hit >= 1f)
		{
			rate_critical_hit = 1f;
			color_critical_hit = TextStyleId.Red;
			full_critical_hit = HtmlUtils.SetColor(Lang.GetString("sps_attr_full"), TextStyleId.Red);
		}
		if (rate_luck >= 1f)
		{
			rate_luck = 1f;
			color_luck = TextStyleId.Red;
			full_luck = HtmlUtils.SetColor(Lang.GetString("sps_attr_full"), TextStyleId.Red);
		}
		if (rate_reduce_harm >= 1f)
		{
			rate_reduce_harm = 1f;
			color_reduce_harm = TextStyleId.Red;
			full_reduce_harm = HtmlUtils.SetColor(Lang.GetString("sps_attr_full"), TextStyleId.Red);
		}

		if (cur_min_attack + add_min_attack > sguard_upgrade_base.max_attack)
			add_min_attack = sguard_upgrade_base.max_attack - cur_min_attack;
		if (cur_defence_phy + add_defence_phy > sguard_upgrade_base.defence_phy)
			add_defence_phy = sguard_upgrade_base.defence_phy - cur_defence_phy;
		if (cur_critical_hit + add_critical_hit > sguard_upgrade_base.critical_hit)
			add_critical_hit = sguard_upgrade_base.critical_hit - cur_critical_hit;
		if (cur_luck + add_luck > sguard_upgrade_base.luck)
			add_luck = sguard_upgrade_base.luck - cur_luck;
		if (cur_reduce_harm + add_reduce_harm > sguard_upgrade_base.reduce_harm)
			add_reduce_harm = sguard_upgrade_base.reduce_harm - cur_reduce_harm;

		// The axis order is min_attack, defence_phy, critical_hit, luck, reduce_harm, with the
		// same order in the preview array.
		chart_now.SetValues(new float[] { rate_min_attack, rate_defence_phy, rate_critical_hit, rate_luck, rate_reduce_harm }, 0f);
		if (sprite == null)
		{
			chart_add.SetValues(new float[] { min_rate, min_rate, min_rate, min_rate, min_rate, min_rate }, 0.5235988f);
		}
		else
		{
			float add_rate_min_attack = (float)(cur_min_attack + add_min_attack) / (float)sguard_upgrade_base.max_attack;
			if (add_rate_min_attack < min_rate)
				add_rate_min_attack = min_rate;
			float add_rate_defence_phy = (float)(cur_defence_phy + add_defence_phy) / (float)sguard_upgrade_base.defence_phy;
			if (add_rate_defence_phy < min_rate)
				add_rate_defence_phy = min_rate;
			float add_rate_critical_hit = (float)(cur_critical_hit + add_critical_hit) / (float)sguard_upgrade_base.critical_hit;
			if (add_rate_critical_hit < min_rate)
				add_rate_critical_hit = min_rate;
			float add_rate_luck = (float)(cur_luck + add_luck) / (float)sguard_upgrade_base.luck;
			if (add_rate_luck < min_rate)
				add_rate_luck = min_rate;
			float add_rate_reduce_harm = (float)(cur_reduce_harm + add_reduce_harm) / (float)sguard_upgrade_base.reduce_harm;
			if (add_rate_reduce_harm < min_rate)
				add_rate_reduce_harm = min_rate;
			chart_add.SetValues(new float[] { add_rate_min_attack, add_rate_defence_phy, add_rate_critical_hit, add_rate_luck, add_rate_reduce_harm }, 0f);
		}

		mygui_ext.SetText(mygui_ext.FindChild(content, "kuang_po/icon_tip"),
			HtmlUtils.SetColor(Lang.GetString(Lang.sp_spiritAtk), spirit_effect.min_attack > 0 ? TextStyleId.Blue : TextStyleId.Normal) + ", " +
			HtmlUtils.SetColor(cur_min_attack + (spirit_effect.min_attack > 0 && cur_min_attack < sguard_upgrade_base.max_attack ? "+" + add_min_attack : ""), color_min_attack) + full_min_attack);
		mygui_ext.SetText(mygui_ext.FindChild(content, "kuang_jzl/icon_tip"),
			HtmlUtils.SetColor(Lang.GetString(Lang.sp_spiritResist), spirit_effect.defence_phy > 0 ? TextStyleId.Blue : TextStyleId.Normal) + ", " +
			HtmlUtils.SetColor(cur_defence_phy + (spirit_effect.defence_phy > 0 && cur_defence_phy < sguard_upgrade_base.defence_phy ? "+" + add_defence_phy : ""), color_defence_phy) + full_defence_phy);
		mygui_ext.SetText(mygui_ext.FindChild(content, "kuang_jie/icon_tip"),
			HtmlUtils.SetColor(Lang.GetString(Lang.sp_spiritZhufu), spirit_effect.critical_hit > 0 ? TextStyleId.Blue : TextStyleId.Normal) + ", " +
			HtmlUtils.SetColor(cur_critical_hit + (spirit_effect.critical_hit > 0 && cur_critical_hit < sguard_upgrade_base.critical_hit ? "+" + add_critical_hit : ""), color_critical_hit) + full_critical_hit);
		mygui_ext.SetText(mygui_ext.FindChild(content, "kuang_ffzl/icon_tip"),
			HtmlUtils.SetColor(Lang.GetString(Lang.sp_spiritLuck), spirit_effect.luck > 0 ? TextStyleId.Blue : TextStyleId.Normal) + ", " +
			HtmlUtils.SetColor(cur_luck + (spirit_effect.luck > 0 && cur_luck < sguard_upgrade_base.luck ? "+" + add_luck : ""), color_luck) + full_luck);
		mygui_ext.SetText(mygui_ext.FindChild(content, "kuang_kqy/icon_tip"),
			HtmlUtils.SetColor(Lang.GetString(Lang.sp_spiritBroken), spirit_effect.reduce_harm > 0 ? TextStyleId.Blue : TextStyleId.Normal) + ", " +
			HtmlUtils.SetColor(cur_reduce_harm + (spirit_effect.reduce_harm > 0 && cur_reduce_harm < sguard_upgrade_base.reduce_harm ? "+" + add_reduce_harm : ""), color_reduce_harm) + full_reduce_harm);

		// Five remove buttons get sort-2 attribute names here. goFight, for example, carries
		// min_attack.
		GameObject go_remove_btns = mygui_ext.FindChild(go_guard_zhenfa, "remove_btns");
		mygui_ext.SetData(mygui_ext.FindChild(go_remove_btns, "goFight"), "min_attack");
		mygui_ext.SetData(mygui_ext.FindChild(go_remove_btns, "goDodge"), "defence_phy");
		mygui_ext.SetData(mygui_ext.FindChild(go_remove_btns, "goLuck"), "critical_hit");
		mygui_ext.SetData(mygui_ext.FindChild(go_remove_btns, "goParry"), "luck");
		mygui_ext.SetData(mygui_ext.FindChild(go_remove_btns, "goDouzhi"), "reduce_harm");
		mygui_ext.SetActiveIfNeed(go_remove_btns, ObjUtils.IsSelfRole<mygui2.UILogic>(GetRootLogic()) && is_full_exp_lev);
	}
	
	/// <summary>
	/// Shows now_exp / full_need_exp as a percentage, capped at 100. Example: 30 of 120 gives 25.0%
	/// and a slider value of 0.25.
	/// </summary>
	private void UpdateProcessUI(GameObject go_right, int now_exp, int full_need_exp)
	{
		GameObject box_exp = mygui_ext.FindChild(go_right, "kuang_exp");
		GameObject bar_exp = mygui_ext.FindChild(box_exp, "ProgressBar");
		GameObject tip = mygui_ext.FindChild(box_exp, "tipB");
		float percent = now_exp * 100f / full_need_exp;
		if (percent > 100f)
			percent = 100f;
        bar_exp.GetComponent<ClipSlider>().Value = percent / 100f;
		// The tip text key depends on the sort, and the percentage is formatted with one decimal.
		mygui_ext.SetText(tip, Lang.GetString(GetSelGuardSort() == 2 ? Lang.sps_ayepian_zhufu : Lang.sps_guangming_zhufu, $"{percent:f1}%" ));
	}
	
	/// <summary>
	/// Fills the feed panel. It shows either an empty sprite slot with a hint, or the chosen
	/// sprite's icon, title and attributes. In both cases it shows the silver cost for the current
	/// level.
	/// </summary>
	private void UpdateEatSpriteUI(GameObject go_consume_box, PackSpirit.Zhenfa sprite_guard_zhenfa, SpiritUpgradeBase sguard_upgrade_base)
	{
		GameObject box = mygui_ext.FindChild(go_consume_box, "goAttack");
		GameObject go_title = mygui_ext.FindChild(go_consume_box, Defs.UI_EQUIP_BOX);
		GameObject go_no_sprite = mygui_ext.FindChild(go_consume_box, Defs.UI_TOP_RIGHT_BOX);
		GameObject go_effect_desc = mygui_ext.FindChild(go_consume_box, Defs.UI_EFFECT_DESC);
		GameObject go_need_silver = mygui_ext.FindChild(go_consume_box, Defs.UI_NEED_SILVER);
		SpiritEffect right_spi;
		string effect_desc;
		// Ownership is checked again here, so a sprite that left the package since it was picked
		// is shown as an empty slot.
		bool is_no_sprite = _sel_sprite_ch_equip == null || !PluginMM.packageControl.model.IsOwnByChEquipId(_sel_sprite_ch_equip.id);
        if (is_no_sprite)
		{
			equip_ext.SetEquipBoxNoTips(box, 0, 0, 0, 2, true);
			mygui_ext.FindChild(box, Defs.UI_RIGHT_ARROW).SetActive(true);
			mygui_ext.SetText(go_title, "");
			go_no_sprite.SetActive(true);
			mygui_ext.SetText(go_effect_desc, "");
		}
		else
		{			
			equip_ext.SetEquipBoxNoTips(box, _sel_sprite_ch_equip.equip_id, 1, 0, 2, true);
			// The title comes from the sprite's EquipBase row, looked up by equip_id in
			// DB.EquipBaseMap.
			EquipBase eb = DB.EquipBaseMap[_sel_sprite_ch_equip.equip_id];
			equip_ext.SetEquipTitle(go_title, eb);
			go_no_sprite.SetActive(false);
			right_spi = _sel_sprite_ch_equip.spirit;
			// The attributes in spirit.m are listed in blue, with each "+" replaced by the
			// localized add-value text.
			List<string> attrs_str = EquipUtils.FormatEffectStr<EquipAttrEffect>(right_spi.m, "+", true, false, true);
			effect_desc = string.Join(", ", attrs_str.ToArray()).Replace("+", Lang.common_add_value);
			effect_desc = HtmlUtils.SetColor(effect_desc, TextStyleId.Blue);
			// When the sprite also has spirit.c attributes, max_attack is set to 0 on that object
			// before formatting, so it does not appear in the appended list.
			if (right_spi.c != null)
			{
				right_spi.c.max_attack = 0;
				attrs_str = EquipUtils.FormatEffectStr<EquipAttrEffect>(right_spi.c, "+", true, false, true);
				effect_desc = effect_desc + ", " + string.Join(", ", attrs_str.ToArray()).Replace("+", Lang.common_add_value);
			}
			mygui_ext.SetText(go_effect_desc, effect_desc);
		}
		mygui_ext.SetText(go_need_silver, Lang.sps_price_num + sguard_upgrade_base.silver);
	}
	
	/// <summary>
	/// Fills the break panel. It lists the extra effects the next level adds over this one, and
	/// shows the break item with owned and needed counts. The break button is enabled only when
	/// enough items are owned.
	/// </summary>
	private void UpdateBreakUI(GameObject go_break_box, PackSpirit.Zhenfa sprite_guard_zhenfa, SpiritUpgradeBase sguard_upgrade_base, SpiritUpgradeBase next_sguard_upgrade_base)
	{
		string all_effect_desc = "";
		// Extra effects are listed only when the next row defines them. If the current row has
		// none, cur_effect stays empty, so the whole next-level value is listed as the gain.
		if (next_sguard_upgrade_base.extra_effect_values != null)
		{
			EffectsForFight cur_effect = new EffectsForFight();
			EffectsForFight next_effect = new EffectsForFight();
			if (sguard_upgrade_base.extra_effect_values != null)
				ConvertUtils.SetProperty(cur_effect, sguard_upgrade_base.extra_effect_values);
			ConvertUtils.SetProperty(next_effect, next_sguard_upgrade_base.extra_effect_values);
			// Each listed effect is next minus current. Example: current 20 and next 50 for one
			// effect lists that effect as +30.
			List<string> effect_strs = EquipUtils.FormatEffectStr<EffectsForFight>(EntityUtils.EntityObjDec<EffectsForFight>(next_effect, cur_effect), "+", false, false, true);
			all_effect_desc = string.Join(", ", effect_strs.ToArray());
		}
		mygui_ext.SetText(mygui_ext.FindChild(go_break_box, Defs.UI_ALL_EFFECT), all_effect_desc);
		// Only the first break item in the list is shown and counted.
		List<EquipItem> tupo_equips = EquipUtils.EquipsHtArr2EquipItems(sguard_upgrade_base.tupo_equips, null);
		GameObject box = mygui_ext.FindChild(go_break_box, Defs.UI_TOP_LEFT_BOX);
        equip_ext.SetEquipBoxUI(box, tupo_equips[0].equip_id, 1L, 0, 2, true, false, true, -1);
		GameObject go_num = mygui_ext.FindChild(go_break_box, Defs.UI_NEED_SILVER);
		int have_num = PluginMM.packageControl.model.GetEquipNumberByID(tupo_equips[0].equip_id, false);
        int need_num = tupo_equips[0].stack_num;
		// The owned count turns red when short. Example: owning 2 of 5 shows "2/5" with the 2 in
		// red.
		mygui_ext.SetText(go_num, (have_num < need_num ? HtmlUtils.SetColor(have_num.ToString(), TextStyleId.Red) : have_num.ToString()) + Defs.SLASH + need_num);
		Button btn_break = mygui_ext.FindChild<Button>(go_break_box, "btnGuangmingMask");
		((Selectable) btn_break).interactable = need_num <= have_num;
		((Graphic) btn_break.GetComponent<Image>()).SetGray(need_num > have_num);
	}
	
	/// <summary>
	/// Returns 2 only when the first selected toggle in "dgx" is named goAyeType. Otherwise it
	/// returns 1, including when nothing is selected.
	/// </summary>
	private int GetSelGuardSort()
	{
		Toggle tog_dgx = FindChild<ToggleGroup>("dgx").GetFirstSelected();
		bool is_null = tog_dgx == null;
		if (is_null)
			return 1;
		if (tog_dgx.gameObject.name == "goAyeType")
			return 2;
		return 1;
	}
	
	/// <summary>
	/// For both sorts, asks the controller whether this pet has a pending red dot and adds or
	/// removes the dot on the matching dgx toggle at a fixed offset.
	/// </summary>
	private void AddDelRedFlag(int bar_id)
	{
		List<int> tgl_names = new List<int>();
		tgl_names.Add(1);
		tgl_names.Add(2);
		
		foreach (int tgl_name in tgl_names)
		{
			bool is_red = _pet_sprite_guard_ctrl.IsHasSpriteGuardRedFlag(bar_id, tgl_name);
			string tag = "dgx/" + (tgl_name == 2 ? "goAyeType" : "goGuangmingType");
			if (is_red)
			{
				mygui2.UILogic.AddFlag(tag, mygui2.FlagType.RedDot, null, false, -14.0f, -19.0f);
			}
			else
			{
				mygui2.UILogic.RemoveFlag(tag);
			}
		}
	}
	
	/// <summary>
	/// Clears the red dots on both dgx toggles. It is used whenever UpdateUI leaves without a pet,
	/// without a record, or for another player's role.
	/// </summary>
	private void RemoveAllTagFlag()
	{
		List<int> tgl_names = new List<int>();
		tgl_names.Add(1);
		tgl_names.Add(2);
		foreach (int tgl_name in tgl_names)
		{
			string tag = "dgx/" + (tgl_name == 2 ? "goAyeType" : "goGuangmingType");
			mygui2.UILogic.RemoveFlag(tag);
		}
	}
	
	/// <summary>
	/// Maps an attribute field name to its label under the attribute panel for the given sort.
	/// Shared boxes carry different attributes per sort; kuang_po, for example, holds max_hp for
	/// sort 1 and min_attack or max_attack for sort 2.
	/// </summary>
	GameObject GetAttribGO(int sprite_sort_id, string effect_type)
	{
		GameObject content = FindChild("panels/info0/" + (sprite_sort_id == 2 ? Defs.UI_EFFECTS_BOX001 : Defs.UI_EFFECTS_BOX0) + "/scrollview/content");
		string box_name = "";
		switch (effect_type)
		{
		case "min_attack":
		case "max_attack":
		case "max_hp":
			box_name = "kuang_po/icon_tip";
			break;
		case "defence_magic":
		case "defence_phy":
			box_name = "kuang_jzl/icon_tip";
			break;
		case "dodge":
		case "critical_hit":
			box_name = "kuang_jie/icon_tip";
			break;
		case "luck":
		case "parry":
			box_name = "kuang_ffzl/icon_tip";
			break;
		case "douzhi":
		case "reduce_harm":
			box_name = "kuang_kqy/icon_tip";
			break;
		case "addi_harm":
			box_name = "kuang_luhun/icon_tip";
			break;
		default:
			// Unknown names are logged and fall back to a plain "icon_tip" path. If that lookup
			// finds nothing, PlayEatSpriteOK skips the attribute.
			box_name = "icon_tip";
			Log.LogError("cant find effect_type, please check {0}", effect_type);
			break;
		}
		GameObject tips = mygui_ext.FindChild(content, box_name, false, false);
		return tips;
	}
}
