/*
 * Shows the gang storage log in a scrolling list. OnInit finds the list and subscribes updateview
 * to the model's OnStorageLog event, which OnTerm removes again. OnShow sets the title and asks
 * the model for the log; the reply comes back through that event. updateview reverses the entries
 * and passes them to the list, which calls updateItem to fill each row.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

/// <summary>
/// 帮派仓库日志
/// </summary>
public class GangStorageLogPanel : mygui2.MyPanel2
{
    //成员
    private UnityEngine.UI.List m_loglist;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        m_loglist = FindChild("Logs", false, true).GetComponent<UnityEngine.UI.List>();
        // Must stay paired with the removal in OnTerm, or the model keeps calling a terminated
        // panel.
        PluginMM.gangstorage.model.OnStorageLog += updateview;
    }

    protected override void OnTerm()
    {
        PluginMM.gangstorage.model.OnStorageLog -= updateview;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        mygui_ext.SetText(FindChild("Title/Text_Title", false, true),Lang.GetString("ui_gang_log_name"));
        // The log is not returned here; it arrives later through OnStorageLog.
        PluginMM.gangstorage.model.SendGetLog();
    }

    /// <summary>
    /// 单个日志成员事件
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void updateItem(UnityEngine.GameObject item, PackGangStorage.s_log loginfo)
    {
        UnityEngine.GameObject trans_time = mygui_ext.FindChild(item, "TimeText", false, true);

        // The timestamp is in seconds and is cast to long before multiplying, so 1,700,000,000 s
        // becomes 1,700,000,000,000 ms without overflowing int.
        string strtimestamp = TimeUtils.ToDateTimeStr(TimeUtils.GetServerTimeAsDateTime_AtMs((long)loginfo.timestamp * 1000));

        mygui_ext.SetText(trans_time, strtimestamp);


        entity.EquipBase equipbase = DB.EquipBaseMap[(int)loginfo.equip_id];
        var style = EntityUtils.GetColorStyleByQuality(equipbase.quality);
        // The lower-cased style name becomes the rich-text color tag around the equipment title.
        string equipinfo = string.Format("<color={0}>{1}</color>", style.ToString().ToLower(), equipbase.title);

        // The log type picks the key "ui_gang_log_type" plus the type and the argument order. For
        // example, type 7 uses ui_gang_log_type7 with the operator and the item.
        if (loginfo.log_type == 3)
        {
            mygui_ext.SetText(mygui_ext.FindChild(item, "Log", false, true), Lang.GetString("ui_gang_log_type" + loginfo.log_type, loginfo.operator_name, equipinfo, loginfo.operated_name));
        }
        else if (loginfo.log_type == 4)
        {
            mygui_ext.SetText(mygui_ext.FindChild(item, "Log", false, true), Lang.GetString("ui_gang_log_type" + loginfo.log_type, loginfo.operator_name, loginfo.operated_name, equipinfo));
        }
        else if (loginfo.log_type == 5)
        {
            mygui_ext.SetText(mygui_ext.FindChild(item, "Log", false, true), Lang.GetString("ui_gang_log_type" + loginfo.log_type, loginfo.operated_name, equipinfo));
        }
        else
        {
            mygui_ext.SetText(mygui_ext.FindChild(item, "Log", false, true), Lang.GetString("ui_gang_log_type" + loginfo.log_type, loginfo.operator_name, equipinfo));
        }
    }

    /// <summary>
    /// 日志刷新
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void updateview(PackGangStorage.B2C_GANG_STORAGE_LOG_GET logdata)
    {
        bool isvisible = Visible;
        // Replies that arrive while the panel is hidden are dropped.
        if (isvisible)
        {
            List<PackGangStorage.s_log> loglist = new List<PackGangStorage.s_log>();

            // Copies the entries in reverse, so the last received entry is listed first.
            for(int i = logdata.storage_log.Count-1;i >= 0;i--)
            {
                loglist.Add(logdata.storage_log[i]);
            }

            m_loglist.UpdateItems<PackGangStorage.s_log>(loglist, updateItem, 1);
        }
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
    }
}
