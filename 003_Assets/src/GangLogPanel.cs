/*
 * A panel that lists one category of gang log entries. On show it subscribes to the gang model's
 * log-update event, asks the model to request logs of `logtype`, sets the title and draws whatever
 * entries are already cached. Each update rebuilds the list from the model's dictionary entry for
 * `logtype`, formatting each row from a localized template. On hide it unsubscribes and clears the
 * cached logs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using mygui2;
using entity;


public class GangLogPanel : mygui2.MyPanel2
{
    /// <summary>
    /// Chooses both the request sent and the dictionary entry shown, so it and `logtitle` must be
    /// set before the panel is shown.
    /// </summary>
    public int logtype;
    public string logtitle;

    List m_loglist;

	protected override void OnInit()
	{
        m_loglist = FindChild("vllog/loglist",false,true).GetComponent<List>();
	}

	protected override void OnHide()
	{
        PluginMM.gang.model.OnLogUpdate -= updateview;
        // Clears every log type, not just this one, so the next show starts empty until new data
        // arrives.
        PluginMM.gang.model.ganglogDic.Clear();
	}

    protected override void OnShow()
    {
        // Subscribing before the request means a reply that raises the event redraws the list.
        PluginMM.gang.model.OnLogUpdate += updateview;
        PluginMM.gang.model.SendGetGangLog(logtype);

        mygui_ext.SetText(FindChild("lbltitle",false,true), logtitle);

        updateview();
    }

    void updateview() {
        if (!Visible) {
            return;
        }

        // Emptied first, so a missing entry for `logtype` leaves an empty list.
        m_loglist.RemoveAllItems();

        GangModel model = PluginMM.gang.model;
        List<GangLogInfo> loglist;
        if (!model.ganglogDic.TryGetValue(logtype, out loglist))
        {
            return;
        }

        m_loglist.UpdateItems<GangLogInfo>(loglist, updateitem);
    }

    void updateitem(GameObject item, GangLogInfo info)
    {
        string log = "";
        switch (info.log_desc_type)
        {
            case 1:
                // The template key appends the type number, e.g. type 10 gives "LN386110";
                // argument order differs per case to match each template.
                log = Lang.GetString("LN3861"+info.log_desc_type,info.op_nick,info.gang_title,info.value1,info.value2);
                break;
            case 2:
                log = Lang.GetString("LN3861"+info.log_desc_type,info.op_nick,info.gang_title,info.value1,info.value2);
                break;
            case 10:
                log = Lang.GetString("LN3861"+info.log_desc_type,info.op_nick,info.value1,info.value2);
                break;
            case 11:
                log = Lang.GetString("LN3861"+info.log_desc_type,info.op_nick,info.value1,info.value2,info.value3);
                break;
            case 20:
                log = Lang.GetString("LN3861"+info.log_desc_type,info.op_nick);
                break;
            case 21:
                log = Lang.GetString("LN3861"+info.log_desc_type,info.op_nick);
                break;
            case 22:
                log = Lang.GetString("LN3861"+info.log_desc_type,info.value1,info.op_nick);
                break;
            case 23:
                log = Lang.GetString("LN3861"+info.log_desc_type,info.op_nick,info.value1);
                break;
            case 24:
                log = Lang.GetString("LN3861"+info.log_desc_type,info.value1,info.value2);
                break;
            case 25:
                log = Lang.GetString("LN3861"+info.log_desc_type,info.op_nick);
                break;
            default:
                // Unknown types get an empty label but still show the time.
                log = "";
                break;
        }

        mygui_ext.SetText(mygui_ext.FindChild(item,"label",false,true),log);
        mygui_ext.SetTextAndActive(mygui_ext.FindChild(item,"time",false,true),TimeUtils.DateTimeToDisplayStr(TimeUtils.GetTimeFromStamp(info.op_time)));
    }

    protected override void OnClick(string id)
    {
    }
}
