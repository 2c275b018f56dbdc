/*
 * Shows a list of toggles for one of five auto-select settings, picked by config_type, and writes
 * the choices back to that setting's list when the panel is closed. OnShow calls UpdateUI, which
 * builds one item per entry of the matching config Hashtable. SetItemData then tags each item with
 * a zero-based slot and sets its toggle from the selection list. On the close button, OnClick
 * reads each item's slot and toggle, writes 1 or 0 into the list returned by GetConfigSelSet,
 * sends the matching save request and hides the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

internal partial class PetUpAutoSelSetPanel : mygui2.MyPanel2
{
    public enum ConfigType
	{
		PET_UPGRADE_SET,
		PET_BW_UPGRADE_SET,
		PET_RUNE_UPGRADE_SET,
		DRAGON_EQUIP_SET,
		PK_EQUIP_SET
	}

	/// <summary>
	/// Picks the selection list, config table, save call and title that the panel uses. It must be
	/// set before showing, because OnShow reads it at once through UpdateUI.
	/// </summary>
	public PetUpAutoSelSetPanel.ConfigType config_type;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnInit()
	{
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnShow()
	{
		UpdateUI();
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnHide()
	{
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
	{
		// Only the close button commits the toggles, and every other click is ignored.
		if (id != ConstGUIId.BUTTON_CLOSE)
		{
			return;
		}
		List<int> sel_li = GetConfigSelSet();
		UnityEngine.UI.List item_list = base.FindChild<UnityEngine.UI.List>(ConstGUIId.PET_AUTO_SEL_SET_ITEM_LIST);
		for (int i = 0; i < item_list.ItemCount; i++)
		{
			GameObject go_item = item_list.GetItem(i);
			// This is the zero-based slot that SetItemData stored on the item, not the item's
			// position in the UI list.
			int idx = Convert.ToInt32(mygui_ext.GetData(go_item));
			// With Count 3 and idx 2 the slot is overwritten. With Count 2 and idx 4, slots 2 and
			// 3 are padded with 0 and the value is appended as slot 4.
			if (sel_li.Count >= idx + 1)
			{
				sel_li[idx] = go_item.GetComponent<UnityEngine.UI.Toggle>().isOn ? 1 : 0;
			}
			else
			{
				// The zero padding keeps each value at the position equal to its slot.
				while (sel_li.Count < idx)
				{
					sel_li.Add(0);
				}
				sel_li.Add(go_item.GetComponent<UnityEngine.UI.Toggle>().isOn ? 1 : 0);
			}
		}
		// The save is sent only after every item's toggle has been written into the list.
		SendSaveConfig();
		base.PlayHide();
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private List<int> GetConfigSelSet()
	{
		switch (config_type)
		{
		case ConfigType.PET_UPGRADE_SET:
			return PluginMM.pet_strong_ctrl.model.upgrade_auto_sel_set;
		case ConfigType.PET_BW_UPGRADE_SET:
			return PluginMM.system.model.sys_config.bw_upgrade_set;
		case ConfigType.PET_RUNE_UPGRADE_SET:
			return PluginMM.system.model.sys_config.rune_upgrade_set;
		case ConfigType.DRAGON_EQUIP_SET:
			return PluginMM.system.model.sys_config.dragon_equip_set;
		case ConfigType.PK_EQUIP_SET:
			return PluginMM.system.model.sys_config.pk_equip_set;
		default:
			// Any other value yields null.
			return null;
		}
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private Hashtable GetConfigInfo()
	{
		switch (config_type)
		{
		case ConfigType.PET_UPGRADE_SET:
			return entity.PetConfig.auto_sel_set_items;
		case ConfigType.PET_BW_UPGRADE_SET:
			return entity.PetEquipConfig.auto_sel_set_items;
		case ConfigType.PET_RUNE_UPGRADE_SET:
			return entity.RuneConfig.auto_sel_set_items;
		case ConfigType.DRAGON_EQUIP_SET:
			return ItemBarUtils.dragonConfigList;
		case ConfigType.PK_EQUIP_SET:
			return ItemBarUtils.PkConfigList;
		default:
			return null;
		}
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SendSaveConfig()
	{
		// Pet upgrade has its own save request, and the other four types share the system-config
		// save.
		switch (config_type)
		{
		case ConfigType.PET_UPGRADE_SET:
			PluginMM.pet_strong_ctrl.model.SendPetUpradeAutoSelSet();
			return;
		case ConfigType.PET_BW_UPGRADE_SET:
		case ConfigType.PET_RUNE_UPGRADE_SET:
		case ConfigType.DRAGON_EQUIP_SET:
		case ConfigType.PK_EQUIP_SET:
			PluginMM.system.model.SendSaveSysConfig();
			return;
		}
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private string GetTitle()
	{
		switch (config_type)
		{
		case ConfigType.PET_UPGRADE_SET:
			return Lang.GetString(ConstLang.AUTO_SEL_SET_PET_UPDATE);
		case ConfigType.PET_BW_UPGRADE_SET:
			return Lang.GetString(ConstLang.AUTO_SEL_SET_PET_BW_UPDATE);
		case ConfigType.PET_RUNE_UPGRADE_SET:
			return Lang.GetString(ConstLang.AUTO_SEL_SET_PET_RUNE_UPDATE);
		case ConfigType.DRAGON_EQUIP_SET:
			return Lang.GetString(ConstLang.AUTO_SEL_SET_PET_DRAGON_EQUIP);
		case ConfigType.PK_EQUIP_SET:
			return Lang.GetString(ConstLang.AUTO_SEL_SET_PK_EQUIP);
		default:
			return "";
		}
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateUI()
	{
		// Rebuilding is skipped while the panel is hidden.
		if (!base.Visible)
		{
			return;
		}
		List<Hashtable> data_li = new List<Hashtable>();
		Hashtable ht_sel = GetConfigInfo();
		// Hashtable order isn't sorted, so items may appear in any order. The saved slot comes
		// from INDEX, not position, so the save stays correct.
		foreach (DictionaryEntry entry in ht_sel)
		{
			data_li.Add(entry.Value as Hashtable);
		}
		base.FindChild<UnityEngine.UI.List>(ConstGUIId.PET_AUTO_SEL_SET_ITEM_LIST).UpdateItems<Hashtable>(data_li, new Action<GameObject, Hashtable>(SetItemData), 0);
		mygui_ext.SetText(base.FindChild(ConstGUIId.TITLE), GetTitle());
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetItemData(GameObject go_item, Hashtable ht_data)
	{
		// INDEX is one-based: an INDEX of 3 maps to slot 2.
		int idx = Convert.ToInt32(ht_data[ConstField.INDEX]) - 1;
		mygui_ext.SetData(go_item, idx);
		// Without a DATA entry the name is shown plainly. With one, the quality at key 1 of DATA
		// picks the text colour style.
		if (!ht_data.ContainsKey(ConstField.DATA))
		{
			mygui_ext.SetText(mygui_ext.FindChild(go_item, ConstGUIId.NAME), Lang.GetString(Convert.ToString(ht_data[ConstField.NAME])));
		}
		else
		{
			Hashtable ht_info = ht_data[ConstField.DATA] as Hashtable;
			int quality = Convert.ToInt32(ht_info[1]);
			mygui_ext.SetTextAndStyle(mygui_ext.FindChild(go_item, ConstGUIId.NAME), Lang.GetString(Convert.ToString(ht_data[ConstField.NAME])), EntityUtils.GetColorStyleByQuality(quality));
		}
		List<int> sel_li = GetConfigSelSet();
		// Slots beyond the list's length show unchecked. A stored 1 means on, and any other value
		// means off.
		if (sel_li.Count < idx + 1)
		{
			go_item.GetComponent<UnityEngine.UI.Toggle>().isOn = false;
		}
		else
		{
			go_item.GetComponent<UnityEngine.UI.Toggle>().isOn = sel_li[idx] == 1;
		}
	}
}
