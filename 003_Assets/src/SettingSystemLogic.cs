/*
 * Binds the settings panel's toggles to the local client config (BaseApp.config) and to the system
 * config held by PluginMM.system.model. OnInit caches the control root and two children, and
 * OnShow calls UpdateUI, which copies the current values into the toggles. OnChange picks a case
 * by the sender's parent name. Each case updates one or both configs and sends the system config,
 * and every call ends by saving the local config.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using mygui2;

class SettingSystemLogic : UILogic
{
    /// <summary>
    /// Every lookup in UpdateUI goes through this root, so OnInit must run before OnShow.
    /// </summary>
    private GameObject _box;
    /// <summary>
    /// Each toggle in this group maps by name to a bool field on BaseApp.config.
    /// </summary>
    private ToggleGroup _tg_voice;
    private GameObject _viewotherGo;

    protected override void OnInit()
    {
        base.OnInit();
        _box = FindChild("Panel_Control", false, true);
        mygui_ext.SetActive(_box, "音质选择", true, true);
        mygui_ext.SetActive(_box, "Panel_Voice", true, true);
        _tg_voice = mygui_ext.FindChild<ToggleGroup>(_box, "视频渲染", false, true);
        _viewotherGo = mygui_ext.FindChild(_box, "频率", false, true);
    }
    protected override void OnShow()
    {
	 UpdateUI();
    }

    void UpdateUI()
    {
		mygui_ext.FindChild<Toggle>(_box, "Tog_EffectSound", false, true).isOn = BaseApp.config.sound_enable;
        mygui_ext.FindChild<Toggle>(_box, "Tog_Voice", false, true).isOn = BaseApp.config.music_enable;
        // This toggle and the next are inverted: each is on when its flag is false.
        mygui_ext.FindChild<Toggle>(_box, "Hidden_Tog", false, true).isOn = !PluginMM.server_info.model.sys_cfg.hidden_lover_nick;
		mygui_ext.FindChild<Toggle>(_box, "Stealth_Tog", false, true).isOn = !BaseApp.config.show_other_appear;
        mygui_ext.FindChild<Toggle>(_box, "Tog_Closemarry", false, true).isOn = PluginMM.system.model.isChConfigIntGreatThan0(1);
        // Quality levels are one-based and item indexes zero-based, so level 3 selects index 2.
        mygui_ext.FindChild<ToggleGroup>(_box, "Panel_VoiceTogs", false, true).SelectItemByIndex(BaseMM.quality.QualityLevel - 1);
		mygui_ext.FindChild<ToggleGroup>(_box, "Panel_ControlTogs", false, true).SelectItemByIndex(BaseApp.config.move_bar_type);
        _viewotherGo.SetActive(true);
        // The item id is "her" plus the view type, so type 2 selects "her2". The "频率" case in
        // OnChange parses the number back with SplitInt.
        mygui_ext.FindChild(_viewotherGo, "Panel_Control", false, true).GetComponent<ToggleGroup>().SelectItemById("her" + PluginMM.system.model.getViewOtherType());

        foreach (Toggle i in _tg_voice.GetAllToggles())
		{
			var type = Voice_GetFieldName(i);
			// The unboxing cast throws unless the reflected field holds a bool.
			var value = (bool)ReflectionUtils2.GetFieldValue(BaseApp.config, type);
			i.isOn = value;
		}
	}

	/// <summary>
	/// Turns a toggle name into a config field name by replacing "Tog_" with "show_", so "Tog_X"
	/// becomes "show_X".
	/// </summary>
	static string Voice_GetFieldName(object tg)
	{
		var str = ((UnityEngine.Object)tg).name;
		return str.Replace("Tog_", "show_");
	}
    protected override void OnChange(string id)
	{
        // The switch uses the name of the sender's parent object, not the id argument.
        var name = ((Component)_cur_sender).transform.parent.name;
        var config = BaseApp.config;

		switch (name)
		{
			case "Tog_ZhuangShiZuQie_Equip":
            	config.sound_enable = ((Toggle)_cur_sender).isOn;
                PluginMM.system.model.sys_config.open_sound = config.sound_enable ? 1 : 0;
                PluginMM.system.model.SendSaveSysConfig();
				break;
			case "Tog_ZhuangShiZuQie_Cloth":
            	config.music_enable = ((Toggle)_cur_sender).isOn;
                PluginMM.system.model.sys_config.open_music = config.music_enable ? 1 : 0;
                PluginMM.system.model.SendSaveSysConfig();
				break;
			case "音质选择":
				PluginMM.server_info.model.SendSetSysConfig_hidden_lover_nick(!((Toggle)_cur_sender).isOn);
            	PluginMM.system.model.sys_config.open_marry = ((Toggle)_cur_sender).isOn?1:0;
                PluginMM.system.model.SendSaveSysConfig();
				break;
			case "频率":
				var selected = mygui_ext.FindChild(_viewotherGo, "Panel_Control", false, true).GetComponent<ToggleGroup>().GetSelectedItem().name;
                PluginMM.system.model.sys_config.other_view_type = StringUtils2.SplitInt(selected, "her");
                PluginMM.system.model.SendSaveSysConfig();
				break;
			case "Tog_ZhuangShiZuQie_Style":
				// This case reads the toggle from the event item rather than from _cur_sender.
				// Items that are not toggles change nothing here.
				var toggle = _cur_event_data.item as Toggle;
				if (toggle != null)
				{
					var field = Voice_GetFieldName(toggle);
					ReflectionUtils2.SetFieldValue(config, field, toggle.isOn);
					Log.LogError("voice field {0} = {1}", field, toggle.isOn);
					// The same toggle also maps to a system config field with an "isShow_" prefix,
					// stored as 1 or 0.
					var sysField = toggle.name.Replace("Tog_", "isShow_");
					ReflectionUtils2.SetFieldValue(PluginMM.system.model.sys_config, sysField, toggle.isOn ? 1 : 0);
					PluginMM.system.model.SendSaveSysConfig();
				}
				break;
			case "Tog_ZhuangShiZuQie_Appear":
				// Inverted as in UpdateUI: the toggle on means other appearances are hidden.
				config.show_other_appear = !((Toggle)_cur_sender).isOn;
				PluginMM.system.model.sys_config.hiden_role = config.show_other_appear ? 1 : 0;
				PluginMM.system.model.SendSaveSysConfig();
				break;
			case "Panel_Voice":
				PluginMM.server_info.model.SendSetSysConfig_hidden_vip(((Toggle)_cur_sender).isOn);
				PluginMM.system.model.sys_config.open_vip = ((Toggle)_cur_sender).isOn?1:0;
				PluginMM.system.model.SendSaveSysConfig();
				break;
			case "Tog_ZhuangShiZuQie_Appline":
				var itemId = ((ToggleGroup)_cur_sender).GetSelectedItemId();
				// Drops the first five characters of the id, so "abcde2" gives 2. Substring throws
				// if the id is shorter than five characters, and int.Parse throws if the rest is
				// not an integer.
				var level = int.Parse(itemId.Substring(5));
				BaseMM.quality.SetQualityLevel(level, true);
              	PluginMM.system.model.sys_config.huazhi = level;
				PluginMM.system.model.SendSaveSysConfig();
				break;
			case "Tog_ZhuangShiZuQie_DnaAndRepair":
				// The index is stored unshifted, matching UpdateUI, which selects move_bar_type
				// directly as an index.
				config.move_bar_type = ((ToggleGroup)_cur_sender).GetSelectedItemIndex();
              	PluginMM.system.model.sys_config.yaogan = config.move_bar_type;
                PluginMM.system.model.SendSaveSysConfig();
				break;
			default:
				break;
		}
		// Runs after every case, including the default one.
		config.SaveConfig();
	}
}
