/*
 * Keeps the client's copy of the system settings and the list of per-character config entries in
 * step with server messages. OnAppInit fills defaults into sys_config and registers handlers for
 * four incoming opcodes. A get reply replaces sys_config, reruns the default fill, marks the
 * config as received and raises SysConfigUpdateEvent. Saving sends the whole sys_config object.
 * Character config messages either replace the list or update or append one entry, matched by
 * config_type.
 */
using PackCharacterConfig;
using PackCommon;
using System;
using System.Collections;
using System.Collections.Generic;

internal class SystemModel : Model
{

	/// <summary>
	/// Raised only after a server get reply has been applied, not after saves or character config
	/// changes.
	/// </summary>
	public event Action SysConfigUpdateEvent;
    public SystemControl control;
	
	public PackCommon.sys_config sys_config = new PackCommon.sys_config();
	
	/// <summary>
	/// Set true by a server get reply and cleared on restart, so callers can tell server values
	/// from local defaults.
	/// </summary>
	public bool is_recved_serv_sys_config = false;
	
	/// <summary>
	/// Replaced wholesale by a full character config message, so references taken earlier still
	/// point at the old list.
	/// </summary>
	public List<character_config> m_character_configs = new List<character_config>();

	public override void OnAppInit()
	{
		InitSysConfig ();
		// InitSysConfig runs before these registrations, so sys_config already has its lists and
		// local flags when the first server reply arrives.
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_SYS_CONFIG_GET,new OpcodeMap.NetPackProbufCallback(RecvGetSysConfig), typeof(PackCommon.B2C_SYS_CONFIG_GET));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_SYS_CONFIG_SAVE,new OpcodeMap.NetPackProbufCallback(RecvSavedSysConfig), typeof(PackCommon.B2C_SYS_CONFIG_SAVE));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHARACTER_CONFIGS,new OpcodeMap.NetPackProbufCallback(RecvCharacterConfig), typeof(PackCharacterConfig.B2C_CHARACTER_CONFIGS));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHARACTER_CONFIG_SET,new OpcodeMap.NetPackProbufCallback(RecvCharacterConfigSet), typeof(PackCharacterConfig.B2C_CHARACTER_CONFIG_SET));
	}


    /// <summary>
    /// Returns 1 when there is no config or other_view_type is unset, otherwise the stored value;
    /// e.g. null gives 1, 3 gives 3.
    /// </summary>
    public int getViewOtherType()
    {
        int show_other = 1;
        int? view_other_type_ = (null != sys_config) ? sys_config.other_view_type : (int?)null;
        if (null != view_other_type_)
        {
            show_other = view_other_type_.Value;
        }
        return show_other;
    }

	/// <summary>
	/// Fills only the lists that are still null, so lists from the server are kept. The flags at
	/// the end are overwritten on every call from local settings, replacing any values the server
	/// sent.
	/// </summary>
	private void InitSysConfig()
	{
        if (null == sys_config.bw_upgrade_set)
        {
            sys_config.bw_upgrade_set = new List<int>();

            Hashtable setitem;
            int key;
            // Each entry's value is a Hashtable; its UnityToC_FirstKey field is converted to int
            // and added, one id per entry in enumeration order.
            foreach (DictionaryEntry de in entity.PetEquipConfig.auto_sel_set_items)
            {
                setitem = de.Value as Hashtable;
                key = Convert.ToInt32(setitem[GameTermConvertHelper.UnityToC_FirstKey]);
                sys_config.bw_upgrade_set.Add(key);
            }
        }

        if (null == sys_config.rune_upgrade_set)
        {
            sys_config.rune_upgrade_set = new List<int>();

            Hashtable setitem;
            int key;
            foreach (DictionaryEntry de in entity.RuneConfig.auto_sel_set_items)
            {
                setitem = de.Value as Hashtable;
                key = Convert.ToInt32(setitem[GameTermConvertHelper.UnityToC_FirstKey]);
                sys_config.rune_upgrade_set.Add(key);
            }
        }

        if (null == sys_config.dragon_equip_set)
        {
            sys_config.dragon_equip_set = new List<int>();

            Hashtable setitem;
            int key;
            foreach (DictionaryEntry de in ItemBarUtils.dragonConfigList)
            {
                setitem = de.Value as Hashtable;
                key = Convert.ToInt32(setitem[GameTermConvertHelper.UnityToC_FirstKey]);
                sys_config.dragon_equip_set.Add(key);
            }
        }

        if (null == sys_config.pk_equip_set)
        {
            sys_config.pk_equip_set = new List<int>();

            Hashtable setitem;
            int key;
            foreach (DictionaryEntry de in ItemBarUtils.PkConfigList)
            {
                setitem = de.Value as Hashtable;
                key = Convert.ToInt32(setitem[GameTermConvertHelper.UnityToC_FirstKey]);
                sys_config.pk_equip_set.Add(key);
            }
        }


        // Defaults to a single entry 1 instead of reading a config table.
        if (null == sys_config.yalong_upgrade_set)
        {
            sys_config.yalong_upgrade_set = new List<int>();
            sys_config.yalong_upgrade_set.Add(1);
        }

	    sys_config.hiden_role = BaseApp.config.show_other_appear ? 1 : 0;
        sys_config.open_sound = BaseApp.config.sound_enable ? 1 : 0;
        sys_config.open_music = BaseApp.config.music_enable ? 1 : 0;
        sys_config.huazhi = BaseMM.quality.QualityLevel;
        sys_config.yaogan = BaseApp.config.move_bar_type;
        // Reads 0 unless a character config of type 1 with a positive int value is loaded in
        // PluginMM.system.model at the time this runs.
        sys_config.open_vip = PluginMM.system.model.isChConfigIntGreatThan0(1) ? 1 : 0;
        sys_config.open_marry = PluginMM.server_info.model.sys_cfg.hidden_lover_nick ? 0 : 1;
        sys_config.auto_player_gang = BaseApp.config.voice_autoplay_gang ? 1 : 0;
        sys_config.auto_player_team = BaseApp.config.voice_autoplay_team ? 1 : 0;
        sys_config.auto_player_world = BaseApp.config.voice_autoplay_world ? 1 : 0;
        sys_config.auto_player_near = BaseApp.config.voice_autoplay_near ? 1 : 0;
        sys_config.auto_player_pkall = BaseApp.config.voice_autoplay_pkall ? 1 : 0;
	}

    /// <summary>
    /// Builds a fresh object, refills defaults, then clears the received flag; the character config
    /// list is left as it was.
    /// </summary>
    public override void OnRestart()
    {
        sys_config = new sys_config();
        InitSysConfig();
        is_recved_serv_sys_config = false;
    }

    public void SendGetSysConfig()
    {
        C2B_SYS_CONFIG_GET request = new C2B_SYS_CONFIG_GET();

        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_SYS_CONFIG_GET, request);
    }

    public void SendSaveSysConfig()
    {
        C2B_SYS_CONFIG_SAVE request = new C2B_SYS_CONFIG_SAVE();

        // The live sys_config is sent as it is, so callers change its fields before calling this.
        request.sys_setup = sys_config;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_SYS_CONFIG_SAVE, request);
    }

	private void RecvGetSysConfig(System.Object obj)
	{
        B2C_SYS_CONFIG_GET response = obj as B2C_SYS_CONFIG_GET;
        // The server object replaces the local one; InitSysConfig then fills missing lists and
        // reapplies local flags before listeners are notified.
        sys_config = response.sys_setup;

        InitSysConfig();

        is_recved_serv_sys_config = true;

        if (null != SysConfigUpdateEvent)
        {
            SysConfigUpdateEvent();
        }
	}

    private void RecvSavedSysConfig(System.Object obj)
    {
        // Only shows a tip; the reply's contents are not read and no local state changes.
        BaseMM.notice.ShowTip(Lang.GetString("2010270_10102702"), false, false);
    }

    private void RecvCharacterConfig(System.Object obj)
    {
        B2C_CHARACTER_CONFIGS response = obj as B2C_CHARACTER_CONFIGS;
        m_character_configs = response.configs;
    }

    /// <summary>
    /// Updates the first entry whose config_type matches and returns; otherwise appends a new
    /// entry. A null string keeps the old string on update but is stored as null on append.
    /// </summary>
    private void RecvCharacterConfigSet(System.Object obj)
    {
        B2C_CHARACTER_CONFIG_SET response = obj as B2C_CHARACTER_CONFIG_SET;

        foreach (character_config cf in m_character_configs)
        {
            if (cf.config_type == response.config_type)
            {
                cf.config_int_val = response.config_int_val;
                if (null != response.config_str_val)
                {
                    cf.config_str_val = response.config_str_val;
                }
                return;
            }
        }

        character_config new_ch_config = new character_config();
        new_ch_config.config_type = response.config_type;
        new_ch_config.config_int_val = response.config_int_val;

        new_ch_config.config_str_val = response.config_str_val;

        m_character_configs.Add(new_ch_config);

    }


    /// <summary>
    /// Only the first entry of the given type is checked; a missing entry, a null int value or a
    /// value of 0 or less gives false. E.g. a value of 2 gives true and 0 gives false.
    /// </summary>
    public bool isChConfigIntGreatThan0(int ch_config_type)
    {
        bool ret = false;
        foreach (character_config cf in m_character_configs)
        {
            if (cf.config_type.Equals(ch_config_type))
            {
                if (null != cf.config_int_val && cf.config_int_val.Value > 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
                break;
            }
        }

        return ret;
    }
}
