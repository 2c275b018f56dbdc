/*
 * Shows the wedding orders held by the wedding model as a scrollable list and redraws it on show
 * and whenever the model raises its ordering update event. OnInit finds the list and subscribes,
 * and OnTerm unsubscribes. OnShow asks the model for fresh order info and then redraws at once
 * from what the model already holds. Each row's text, button state and flag come from the order's
 * time window, status and the local role's id. Clicks on a row are routed by the same fields to
 * ordering, entering the scene, joining or applying.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;
using System;

public class WeddingmainPanel : MyPanel2 {

	UnityEngine.UI.List m_orderlist;
	protected override void OnInit ()
	{
	    m_orderlist = base.FindChild("订婚").GetComponent<UnityEngine.UI.List>();
	    // Paired with the removal in OnTerm, so the handler is dropped when the panel is torn
	    // down.
	    PluginMM.wedding.model.OnOrderingUpdate += udpateview;
	}

	protected override void OnTerm ()
	{
	    PluginMM.wedding.model.OnOrderingUpdate -= udpateview;
	}
	
	protected override void OnShow ()
	{
	    PluginMM.wedding.model.SendGetOrdringInfo();
		udpateview();
	}
	
	private void udpateview()
	{
	    // Updates can arrive while the panel is hidden; skipping them is harmless because OnShow
	    // redraws.
	    if (!Visible)
	    {
	        return;
	    }
	    m_orderlist.RemoveAllItems(false);
	    int now = TimeUtils.GetServerTimeSec();
	    WeddingModel model = PluginMM.wedding.model;
	    m_orderlist.UpdateItems<WeddingOrder>(model.orderlist, updateitem);

	    WeddingOrder last = null;
	    // Walks the orders in list order and stops at the first one that is running or has not
	    // started, so the list scrolls there. For example, with now=100 and windows (10,50) then
	    // (120,200), the first is skipped and the second is chosen. If every order has ended, the
	    // last one is used. If the list is empty, null is passed. An order starting exactly at now
	    // is skipped, because start_time >= now counts as not running.
	    for (int i = 0; i < model.orderlist.Count; i++)
	    {
	        WeddingOrder info = model.orderlist[i];
	        last = info;
	        bool notRunning = info.start_time >= now || info.end_time <= now;
	        if (!notRunning || info.start_time > now)
	        {
	            break;
	        }
	    }
	    m_orderlist.MoveToItem(last, true);

	    WeddingOrder minOrdering = model.my_orderinfo;
	    // finish is true when the player has no order or their order's end has passed; both
	    // early-invite buttons are then disabled.
	    bool finish;
	    if (minOrdering != null)
	    {
	        finish = minOrdering.end_time <= now;
	    }
	    else
	    {
	        finish = true;
	    }

	    if (finish)
        {
            FindChild("早期邀请/close").GetComponent<UnityEngine.UI.Button>().interactable = false;
            FindChild("早期邀请/invite").GetComponent<UnityEngine.UI.Button>().interactable = false;
            return;
        }

        FindChild("早期邀请/close").GetComponent<UnityEngine.UI.Button>().interactable = true;
        FindChild("早期邀请/invite").GetComponent<UnityEngine.UI.Button>().interactable = true;

        // Sets or clears the global request flag for the player's own wedding only while that
        // wedding is still unfinished.
        if (WeddingUtils.hasReqFlag(minOrdering.weding_id))
        {
            mygui2.UILogic.AddFlag("Wedding_Has_Req");
        }
        else
        {
            mygui2.UILogic.RemoveFlag("Wedding_Has_Req");
        }
	}

    /// <summary>
    /// Row callback passed to UpdateItems. The row name embeds weding_id, so the per-row flag name
    /// below is distinct for each order.
    /// </summary>
    private void updateitem(GameObject item, WeddingOrder info)
    {
        item.name = "weddingorder" + info.weding_id;
        mygui_ext.SetData(item, info);

        DateTime beginTime = TimeUtils.GetServerTimeAsDateTime_AtSec(info.start_time);
        DateTime endTime = TimeUtils.GetServerTimeAsDateTime_AtSec(info.end_time);
        int now = (int)(TimeUtils.GetServerTimeMs() / 1000);
        bool hide = false;
        int roleid = PluginMM.role.model.role.id;

        GameObject orderView = mygui_ext.FindChild(item, "btn");
        mygui_ext.SetData(orderView, info);

        Text item_status = mygui_ext.FindChild(orderView, "状态").GetComponent<Text>();

        //时间信息
        if (now < info.start_time || now > info.end_time)
        {
            // Reached only outside the window. If the end has not passed yet, the wedding is
            // upcoming and its hours are shown. Otherwise it has ended and the button is hidden.
            if (now <= info.end_time)
            {
                mygui_ext.SetText(mygui_ext.FindChild(item, "时间"), string.Format("{0}:{1}至{2}:{3}举办", beginTime.Hour, beginTime.Minute, endTime.Hour, endTime.Minute));
            }
            else
            {
                mygui_ext.SetText(mygui_ext.FindChild(item, "时间"), Lang.GetString("活动已结束"));
                hide = true;
            }
        }
        else
        {
            mygui_ext.SetText(mygui_ext.FindChild(item, "时间"), Lang.GetString("举办中"));
        }
        // Set on every call; only the running branch for order_status 1 turns it off again.
        orderView.GetComponent<Button>().interactable = true;

        bool hasFlag = false;
        if (info.order_status != 1)
        {
            if (info.male_cid == roleid || info.female_cid == roleid)
            {
                mygui_ext.SetText(mygui_ext.FindChild(item, "简介"), Lang.GetString("您的婚礼"));
                item_status.text = Lang.GetString("进入");
            }
            else
            {
                Wedding cw = PluginMM.wedding.model.getWeddingConf(info.type);

                //描述信息
                mygui_ext.SetText(mygui_ext.FindChild(item, "简介"), Lang.GetString("逆天婚礼<color=red>[{0}]</color>与<color=red>[{1}]</color>在星月草原结成<color=red>[{2}]</color>举办永恒的誓言浪漫而辽阔，欢迎前来观礼！", info.male_nick, info.female_nick, WeddingUtils.getWeddingNameStr(cw)));

                // Status 2 shows the invited label and uses the invite-card flag; any other value
                // offers an application and uses the request flag.
                if (info.invite_card_status != 2)
                {
                    item_status.text = Lang.GetString("申请观礼");
                    hasFlag = WeddingUtils.hasReqFlag(info.weding_id);
                }
                else
                {
                    item_status.text = Lang.GetString("已受邀");
                    hasFlag = WeddingUtils.hasInviteCardFlag(info.weding_id);
                }
            }
        }
        else
        {
            mygui_ext.SetText(mygui_ext.FindChild(item, "简介"), Lang.GetString("婚礼已预约"));
            item_status.text = Lang.GetString("门口候场");
            // For order_status 1, the button is disabled only while the wedding runs; after the
            // end, only the intro text changes.
            if (now < info.start_time || now > info.end_time)
            {
                if (now > info.end_time)
                {
                    mygui_ext.SetText(mygui_ext.FindChild(item, "简介"), Lang.GetString("酒宴已结束"));
                }
            }
            else
            {
                orderView.GetComponent<Button>().interactable = false;
            }
        }

        if (hasFlag)
        {
            mygui2.UILogic.AddFlag("Wedding_Order_CanCancel_" + item.name + "_flag");
        }
        else
        {
            mygui2.UILogic.RemoveFlag("Wedding_Order_CanCancel_" + item.name + "_flag");
        }

        // hide is set only for ended orders, whatever their status.
        orderView.SetActive(!hide);
    }

    protected override void OnClick(string id)
    {
        if (id == "早期邀请/close")
        {
            PluginMM.wedding.showchckpanel("早期邀请");
        }
        else if (id == "早期邀请/invite")
        {
            PluginMM.wedding.showinvitepanel(true);
        }
        else if (id == "btn")
        {
            // _cur_sender is the row button whose data was set to the order in updateitem.
            WeddingOrder info = mygui_ext.GetData(_cur_sender) as WeddingOrder;
            int roleid = PluginMM.role.model.role.id;

            // The checks run in order, so order_status 1 wins over being the bride or groom, and
            // that wins over the invite status.
            if (info.order_status == 1)
            {
                int level = PluginMM.func_open.GetLevelLimit(122);
                if (PluginMM.role.model.role.level >= level)
                {
                    PluginMM.wedding.showOrderpanel(info);
                }
                else
                {
                    BaseMM.notice.ShowTip(Lang.GetString("伴侣仪式开启补偿:达到{0}级后，伴侣仪式开启，你可成为夫妻参与共同活动，还邀请亲朋好友一起来", level), false);
                }
            }
            else if (info.male_cid == roleid || info.female_cid == roleid)
            {
                PluginMM.wedding.EnterScene(info.weding_id);
            }
            else if (info.invite_card_status == 2)
            {
                PluginMM.wedding.showJoinpanel(info);
            }
            else if (info.invite_card_status == 1)
            {
                // The flag-clear request is sent before the dialog opens; entering the scene waits
                // for the button.
                PluginMM.wedding.model.SendClearFlagreq(info.weding_id, 1);
                CommonMessagePanel.ShowOkWithBtnstring(Lang.GetString("直接进入"), Lang.GetString("点击进入场景等待活动开启"), Lang.GetString("知道了"), () =>
                {
                    PluginMM.wedding.EnterScene(info.weding_id);
                });
            }
            else
            {
                // With no invite card, clicking clears the flag and sends an application with an
                // empty third argument.
                PluginMM.wedding.model.SendClearFlagreq(info.weding_id, 1);
                PluginMM.wedding.model.SendApplyReq(true, info.weding_id, "");
            }
        }
    }
}
