/*
 * Shows the slave message history as a list. Each time the panel is shown, it clears the list
 * widget and refills it from PluginMM.slave.model.MessageList. Each row gets text built from the
 * message id and its non-empty params, plus the message time. The list component is looked up in
 * OnInit, so showing depends on init having run.
 */
using System.Collections;
using obj;
using UnityEngine;
using entity;

public class SlaveRecordPanel : mygui2.MyPanel2
{
    private UnityEngine.UI.List m_itemlist;
    protected override void OnInit()
    {
        m_itemlist = FindChild("itemlist", false, true).GetComponent<UnityEngine.UI.List>();

    }

    protected override void OnShow()
    {
        updateView();
    }
    void updateItem(GameObject item, entity.SlaveMsg mesg)
    {
        ArrayList parmlist = new ArrayList();
        string msg = "";
        // Empty params are skipped rather than kept as placeholders, so param1 "" with param2 "x"
        // yields a one-item list with "x" in the first slot.
        if (mesg.param1 != "")
            parmlist.Add(mesg.param1);
        if(mesg.param2 != "")
            parmlist.Add(mesg.param2);
        if (mesg.param3 != "")
            parmlist.Add(mesg.param3);
        msg = PluginMM.serverMsgControl.model.GetErrorMsg(mesg.msg_id,parmlist);

        item.FindChild("name",false,true).SetText(msg);
        item.FindChild("time", false, true).SetText(SlaveUtils.GetTimeString(mesg.my_time));
    }
    void updateView()
    {
        // A hidden panel is not rebuilt.
        if (Visible)
        {
            m_itemlist.RemoveAllItems();
            m_itemlist.UpdateItems(PluginMM.slave.model.MessageList, updateItem, 0);
        }
    }
}
