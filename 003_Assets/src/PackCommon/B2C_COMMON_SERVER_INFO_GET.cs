/*
 * Holds a server-info reply of nine fields and registers their schema on first request.
 * serv_open_date, is_lifelong_card_open and world_level unwrap their nullable backing fields with
 * .Value, so reading them unset throws, while the last four properties expose the nullable itself
 * and give null when absent. GetPBMsgInfo builds one CPBMessageInfo, adds a field description for
 * each number from 1 to 9 in declaration order, closes it with AddFldInfoFinished and caches it in
 * the static field for all later calls.
 */
using System.Collections.Generic;
using PBBase;

namespace PackCommon {
public class B2C_COMMON_SERVER_INFO_GET : IPBData
{
    /// <summary>
    /// This field is shared by all instances and stays null until the first GetPBMsgInfo call.
    /// </summary>
    private static CPBMessageInfo gs_PBMsgInfo;

    private int? _serv_open_date;
    private bool? _is_lifelong_card_open;
    private string _google_gift_code_key;
    private List<int> _reward_double_wanfa_ids;
    private int? _world_level;
    private bool? _is_open_ios_actcode;
    private short? _charater_max_level;
    private short? _boss_war_open_week;
    private short? _boss_war_open_hour;
    public int serv_open_date
    {
        get
        {
            // Nullable.Value throws InvalidOperationException when nothing has been assigned, so
            // this field must be set or received before it is read.
            return this._serv_open_date.Value;
        }
        set
        {
            this._serv_open_date = (int?)value;
        }
    }
    public bool is_lifelong_card_open
    {
        get
        {
            return this._is_lifelong_card_open.Value;
        }
        set
        {
            this._is_lifelong_card_open = (bool?)value;
        }
    }
    public string google_gift_code_key
    {
        get
        {
            return this._google_gift_code_key;
        }
        set
        {
            this._google_gift_code_key = value;
        }
    }
    public List<int> reward_double_wanfa_ids
    {
        get
        {
            // The getter returns the stored reference itself, which stays null until a list is
            // assigned; no empty list is created here.
            return this._reward_double_wanfa_ids;
        }
        set
        {
            this._reward_double_wanfa_ids = value;
        }
    }
    public int world_level
    {
        get
        {
            return this._world_level.Value;
        }
        set
        {
            this._world_level = (int?)value;
        }
    }
    /// <summary>
    /// Unlike world_level above, this getter passes the nullable through, so a missing value shows
    /// as null instead of an exception.
    /// </summary>
    public bool? is_open_ios_actcode
    {
        get
        {
            return this._is_open_ios_actcode;
        }
        set
        {
            this._is_open_ios_actcode = (bool?)value;
        }
    }
    public short? charater_max_level
    {
        get
        {
            return this._charater_max_level;
        }
        set
        {
            this._charater_max_level = (short?)value;
        }
    }
    public short? boss_war_open_week
    {
        get
        {
            return this._boss_war_open_week;
        }
        set
        {
            this._boss_war_open_week = (short?)value;
        }
    }
    public short? boss_war_open_hour
    {
        get
        {
            return this._boss_war_open_hour;
        }
        set
        {
            this._boss_war_open_hour = (short?)value;
        }
    }

    public B2C_COMMON_SERVER_INFO_GET ()
    {
        }

    public static CPBMessageInfo GetPBMsgInfo ()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "com.net.packet.common";
            B2C_COMMON_SERVER_INFO_GET.gs_PBMsgInfo.strMsgName = "B2C_COMMON_SERVER_INFO_GET";
            B2C_COMMON_SERVER_INFO_GET.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_COMMON_SERVER_INFO_GET);
            // Field numbers run from 1 through 9 in the same order as the properties, and each is
            // paired with the property's name and its CLR type.
            CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "serv_open_date", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(2, "is_lifelong_card_open", false, false, null, typeof(bool), 17, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(3, "google_gift_code_key", false, false, null, typeof(string), 20, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            // This is the only list field here; it passes true for both the third and fourth flags
            // and declares typeof(List<int>) as its type.
            cPBFieldInfo = new CPBFieldInfo(4, "reward_double_wanfa_ids", true, true, null, typeof(List<int>), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(5, "world_level", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            // Fields 6 to 9, whose properties are nullable, pass true as the fourth flag, while
            // fields 1, 2, 3 and 5 pass false.
            cPBFieldInfo = new CPBFieldInfo(6, "is_open_ios_actcode", false, true, null, typeof(bool), 17, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(7, "charater_max_level", false, true, null, typeof(short), 11, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(8, "boss_war_open_week", false, true, null, typeof(short), 11, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(9, "boss_war_open_hour", false, true, null, typeof(short), 11, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            // This is called after the last AddFldInfo, once all nine field descriptions are
            // registered.
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return B2C_COMMON_SERVER_INFO_GET.gs_PBMsgInfo;
    }
}
}
