/*
 * Keeps the client's copy of the server info packet and one system setting flag, and keeps them
 * current from network replies. OnAppInit resets the info to defaults and registers handlers for
 * three server opcodes, so it must run before any reply can be stored. SendGetServerInfo asks for
 * the info, and RecvGetServerInfo stores the reply and raises ServerInfoRecvEvent. The
 * hidden-lover-nick flag is written by both the get and set replies. IsBossWarOpen reads the
 * stored info through PluginMM rather than this instance.
 */
using System;
using System.Collections;
using PackCommon;
using PackCharacterConfig;
using UnityEngine;

class ServerInfoModel: Model 
{
    public B2C_COMMON_SERVER_INFO_GET server_info_data;
    public SysConfig sys_cfg = new SysConfig();
    public bool hasOpeActEffect;
    
    public event Action ServerInfoRecvEvent;

    public override void OnRestart()
    {
        this.InitServerInfoData();
    }
    private void InitServerInfoData()
    {
        // These defaults hold until the first reply arrives, and OnRestart and OnAppInit both
        // reset to them.
        this.server_info_data = new B2C_COMMON_SERVER_INFO_GET();
        this.server_info_data.serv_open_date = 0;
        this.server_info_data.world_level = 0;
        this.server_info_data.charater_max_level = 240;
        this.server_info_data.is_lifelong_card_open = false;
        this.server_info_data.is_open_ios_actcode = false;
        this.server_info_data.reward_double_wanfa_ids = null;
        this.server_info_data.boss_war_open_week = 0;
        this.server_info_data.boss_war_open_hour = 0;

    }

    public override void OnAppInit()
    {
        this.InitServerInfoData();
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_COMMON_SERVER_INFO_GET, new OpcodeMap.NetPackProbufCallback(this.RecvGetServerInfo), typeof(B2C_COMMON_SERVER_INFO_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_COMMON_SYS_CONFIG_GET, new OpcodeMap.NetPackJsonCallback(this.RecvGetSysConfig));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_COMMON_SYS_CONFIG_SET, new OpcodeMap.NetPackJsonCallback(this.RecvSetSysConfig_hidden_lover_nick));
    }
    public void SendGetServerInfo()
    {
        C2B_COMMON_SERVER_INFO_GET pkgnull = new C2B_COMMON_SERVER_INFO_GET();
        
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_COMMON_SERVER_INFO_GET, pkgnull);
    }

    #region 系统功能数据获取
    /// <summary>
    /// 收到服务器信息后刷新
    /// </summary>
    void RecvGetServerInfo(object obj)
    {
        B2C_COMMON_SERVER_INFO_GET pkg = obj as B2C_COMMON_SERVER_INFO_GET;
        // The reply replaces the whole object rather than merging field by field into the
        // defaults.
        this.server_info_data = pkg;
        // Raising an event with no subscribers would throw a NullReferenceException, so listeners
        // are only called when at least one exists.
        if (ServerInfoRecvEvent == null)
		{
        	return;
        }
        this.ServerInfoRecvEvent();
    }
    #endregion

    #region 系统配置修改获取
    public void RecvGetSysConfig(bool ok, Hashtable ht)
    {
        if (!ok)
        {
            return;
        }

        // The flag travels as an integer, and any non-zero value reads as true.
        this.sys_cfg.hidden_lover_nick = HashtableUtils.GetInt(ht, "hidden_lover_nick") != 0;
    }

    public void SendSetSysConfig_hidden_lover_nick(bool value)
    {
        Hashtable ht = new Hashtable();
        // The bool is sent as 1 or 0, which matches the non-zero check the reply handlers use.
        ht["hidden_lover_nick"] = value ? 1 : 0;
        PluginApp.network.SendPacket(OpCodes_C2S.C2B_COMMON_SYS_CONFIG_SET, ht);
    }
    private void RecvSetSysConfig_hidden_lover_nick(bool ok, Hashtable ht)
    {
        bool isOk = ok;
        if (!isOk)
        {
            return;
        }

        // The local flag changes only when the server confirms the change, so a failed reply
        // leaves the old value.
        this.sys_cfg.hidden_lover_nick = HashtableUtils.GetInt(ht, "hidden_lover_nick") != 0;
    }

    public void SendSetSysConfig_hidden_vip(bool value)
    {
        C2B_CHARACTER_CONFIG_SET pkg = new C2B_CHARACTER_CONFIG_SET();
        pkg.config_type = 1;
        pkg.config_int_val = value ? 1 : 0;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHARACTER_CONFIG_SET, pkg);
    }
    #endregion

    /// <summary>
    /// 世界BOSS是否开启
    /// </summary>
    public bool IsBossWarOpen()
    {
        var info = PluginMM.server_info.model.server_info_data;

        var dt = TimeUtils.GetServerTimeAsDateTime();
        // DayOfWeek casts to 0 for Sunday through 6 for Saturday, so on a Wednesday
        // boss_war_open_week must be 3.
        int int_week_day = (int)dt.DayOfWeek;
        
        if (info.boss_war_open_week != int_week_day)
        {
            return false;
        }

        // Both the weekday match and the feature-open check must pass.
        if (PluginMM.func_open.IsFuncOpen(334) == false)
        {
            return false;
        }

        return true;
    }
}
