/*
 * Shows the model's messages in numbered child slots under a container, redraws whenever the model
 * reports an update, and plays an effect on a slot when a write response arrives. OnInit
 * subscribes to the model events and OnTerm removes the same handlers, so the two must stay
 * paired. OnShow requests fresh data and then redraws. Each redraw stops the rotating tip task,
 * hides all slots, fills one slot per message and restarts the task, which repeatedly hides every
 * slot and shows one randomly chosen one.
 */
using System;
using UnityEngine;
using System.Collections;

public class TreemessagePanel : mygui2.MyPanel2
{
    /// <summary>
    /// Container whose children are slots named "wenxintip" plus a 1-based number; the hide loops
    /// address slots 1 through 20 by name.
    /// </summary>
    GameObject m_messageList;
    MoneyBarLogic _moneybar;
    protected override void OnInit()
    {
        _moneybar.MoneyMask = MoneyMask.Gold | MoneyMask.GE;

        m_messageList = FindChild("wenxintip", false, true);
        PluginMM.treemessage.model.OnWriteResp += ShowWriteResp;
        PluginMM.treemessage.model.OnMessageupdate += updateview;
    }

    protected override void OnTerm()
    {
        PluginMM.treemessage.model.OnWriteResp -= ShowWriteResp;
        PluginMM.treemessage.model.OnMessageupdate -= updateview;
    }

    protected override void OnShow()
    {
        PluginMM.treemessage.model.SendGetInfo();
        updateview();
    }

    /// <summary>
    /// The index picks the slot "wenxintip" + index; it returns quietly if that slot has no
    /// newsend_effect child or the panel is hidden.
    /// </summary>
    void ShowWriteResp(int index)
    {
        GameObject startobj = null;
        if (startobj == null)
        {
            startobj = mygui_ext.FindChild(m_messageList, "wenxintip" + index + "/newsend_effect", false, true);
        }
        if (startobj == null)
        {
            return;
        }
        if (Visible == false)
        {
            return;
        }
        this.PlayEffect("newsend_effect", startobj, Vector2.zero, 5f, -5);
    }




    IEnumerator ShowTipsEffect()
    {
        yield return 2000;
        var imodel = PluginMM.treemessage.model;
        if (imodel.message_list == null)
            yield return null;
        int i = 0;
        while (true)
        {
            hideallTip();
            // Integer Random.Range excludes its upper bound, so with 5 messages i falls in 1 to 4.
            i = UnityEngine.Random.Range(1, imodel.message_list.Count);

            mygui_ext.FindChild(m_messageList, "wenxintip" + i, false, true).SetActive(true);
            yield return 10000;
        }
    }






    void hideallTip()
    {
        for (int i = 1; i <= 20; ++i)
        {
            mygui_ext.FindChild(m_messageList, "wenxintip" + i, false, true).SetActive(false);
        }
    }

    void hideall()
    {
        for (int i = 1; i <= 20; ++i)
        {
            mygui_ext.FindChild(m_messageList, "wenxintip" + i, false, true).SetActive(false);
        }
    }


    void updateview()
    {
        // A hidden panel skips the redraw; OnShow redraws once it becomes visible.
        if (Visible == false)
            return;

        StopTask("ShowTipsEffect");
        hideall();

        var imodel = PluginMM.treemessage.model;
        if (imodel.message_list == null)
            return;

        for (int i = 0; i < imodel.message_list.Count; ++i)
        {
            GameObject textp;
            // Message i goes into 1-based slot i + 1, so message 0 fills wenxintip1.
            var fwqsInfoPoint = mygui_ext.FindChild(m_messageList, "wenxintip" + (i + 1), false, true);
            fwqsInfoPoint.SetActive(true);

            // Attaching the message to the slot lets OnClick read it back from the parent of
            // btn_del.
            mygui_ext.SetData(fwqsInfoPoint, imodel.message_list[i]);
            textp = fwqsInfoPoint.FindChild("btn_del", false, true);
            textp.SetActive(true);
            mygui_ext.SetText(textp.FindChild("contens", false, true), imodel.message_list[i].content);
        }
        StartTask("ShowTipsEffect", ShowTipsEffect());


    }

    protected override void OnClick(string id)
    {
        if (id == "btn_del")
        {
            // The parent of the clicked btn_del is the slot that updateview tagged with its
            // message.
            var data = mygui_ext.GetData((_cur_sender.gameObject.transform.parent).gameObject) as PackMessageTree.MessageTree;
            PluginMM.treemessage.ShowText(data);
            return;
        }
        if (id == "button_writereply")
        {
            PluginMM.treemessage.ShowInput();
            return;
        }
    }
}
