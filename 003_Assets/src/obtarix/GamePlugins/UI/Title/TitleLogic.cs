/*
 * Runs a title screen with three lists. The left list holds one toggle section for owned titles
 * and one section per visible page of titles. The middle list shows the titles that are switched
 * on. The right list shows the free slots, then either one locked slot to buy or a hint about the
 * next VIP level. When the model raises OnTitleUpdate, updateview rebuilds all three lists; header
 * toggles go through OnChange to fill or clear a single section. Clicks send requests to the
 * model, and the view is redrawn only when the model raises its update event.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using entity;
using mygui2;

public class TitleLogic : UILogic
{
    /// <summary>
    /// Left column; each item is a section with a slotwearbg toggle header and its own ScrollView
    /// list.
    /// </summary>
    private List type_list;
    private List active_list;
    private List other_list;

    protected override void OnInit()
    {
        type_list = FindChild("left/leftbg/Mask/type_list", false, true).GetComponent<List>();
        active_list = FindChild("middle/slotactivate/bg/slotwearbg/bg/ScrollView/active_list", false, true).GetComponent<List>();
        other_list = FindChild("right/bg/itemBg/Scroll View/other_list", false, true).GetComponent<List>();
        // The matching removal is in OnTerm, so each panel adds exactly one handler and takes
        // exactly one away.
        PluginMM.title.model.OnTitleUpdate += updateview;
    }

    protected override void OnTerm()
    {
        PluginMM.title.model.OnTitleUpdate -= updateview;
    }
    protected override void OnShow()
    {
        // Asks for fresh data, then draws at once from whatever the model holds now; updateview
        // runs again whenever OnTitleUpdate fires.
        PluginMM.title.model.SendGetInfo();
        updateview();
    }

    /// <summary>
    /// Fills one row for an owned title, using the static TitleBase entry found by the server id,
    /// and picks between a countdown, an expiry date and a permanent label.
    /// </summary>
    private void updateHaveTitleItem(GameObject item, PackTitle.title_info roleTitleInfo)
    {
        TitleBase p = DB.TitleBaseMap[(int)roleTitleInfo.id];

        mygui_ext.SetSprite(mygui_ext.FindChild(item, "heroIcon", false, true), "heroicon" + p.id);

        mygui_ext.SetText(mygui_ext.FindChild(item, "cond_desc", false, true), p.cond_desc);
        mygui_ext.SetText(mygui_ext.FindChild(item, "bufftext", false, true), p.ext_attrib_desc);

        GameObject obj_num = mygui_ext.FindChild(item, "numbertime", false, true);
        LabelTimer job_num_label = obj_num.GetOrCreateComponent<LabelTimer>();
        // Seconds left before expiry, measured against server time rather than the local clock.
        long cdtime = roleTitleInfo.expire - TimeUtils.GetServerTimeSec();
        Log.LogInfo("%d----%d----%d", cdtime, roleTitleInfo.expire, TimeUtils.GetServerTimeSec());
        bool deadlineFlag = false;
        // A countdown or date appears only when expire is nonzero and at most 31536000 seconds
        // remain. For example, expire 100 s ahead gives cdtime 100 and a running countdown; expire
        // 0 shows the permanent text.
        bool showFlag = (roleTitleInfo.expire != 0) && (cdtime <= 31536000);
        if (showFlag)
        {
            if (cdtime > 0)
            {
                job_num_label.enabled = true;
                job_num_label.CountDownType = LabelTimer.COUNTTYPE.HHMMSS_TYPE;
                job_num_label.replaceText = Lang.GetString("ID_bu_xian_shi");
                job_num_label.countDownTime = cdtime;
            }
            else
            {
                job_num_label.enabled = false;
                DateTime deadlinedatetime = TimeUtils.GetServerTimeAsDateTime_AtSec((Int32)(roleTitleInfo.expire));
                mygui_ext.SetText(obj_num, string.Format(Lang.GetString("ID_TITLE_DEADLINE"), deadlinedatetime));
                deadlineFlag = true;
            }
        }
        else
        {
            job_num_label.enabled = false;
            mygui_ext.SetText(obj_num, Lang.GetString("ID_TITLE_FOREVER"));
        }

        GameObject activeobj = mygui_ext.FindChild(item, "activate", false, true);
        GameObject disactiveobj = mygui_ext.FindChild(item, "disactivate", false, true);
        // The renew child is looked up with the last flag false, unlike its siblings, so it may be
        // missing; hence the null checks.
        GameObject renewobj = mygui_ext.FindChild(item, "renew", false, false);
        // The TitleBase is attached to both buttons because OnClick reads info.id back from the
        // clicked sender.
        mygui_ext.SetData(activeobj, p);
        mygui_ext.SetData(disactiveobj, p);
        if (deadlineFlag)
        {
            activeobj.SetActive(false);
            disactiveobj.SetActive(false);
            if (renewobj != null)
                renewobj.SetActive(true);
            mygui_ext.SetText(renewobj, Lang.GetString("ID_TITLE_RENEW"));
        }
        else
        {
            if (renewobj != null)
                renewobj.SetActive(false);
            // Only an is_active value of exactly 1 counts as active; any other value offers the
            // activate button.
            if (roleTitleInfo.is_active != 1)
            {
                activeobj.SetActive(true);
                disactiveobj.SetActive(false);
            }
            else
            {
                activeobj.SetActive(false);
                disactiveobj.SetActive(true);
            }
        }
        // Runs last, so for these titles both buttons stay hidden whatever the expiry or active
        // state set above.
        if (istutengTitle(p))
        {
            activeobj.SetActive(false);
            disactiveobj.SetActive(false);
        }
    }

    /// <summary>
    /// True for type 22, 23, 24 or 25, and false for every other type.
    /// </summary>
    private bool istutengTitle(TitleBase info)
    {
        return info.type == 22 || info.type == 23 || info.type == 24 || info.type == 25;
    }

    /// <summary>
    /// 未拥有的称号的 样式控制
    /// </summary>
    private void updateNormalItem(GameObject item, TitleBase info)
    {
        mygui_ext.SetSprite(mygui_ext.FindChild(item, "heroIcon", false, true), "heroicon" + info.id);
        mygui_ext.SetText(mygui_ext.FindChild(item, "cond_desc", false, true), info.cond_desc);
        mygui_ext.SetText(mygui_ext.FindChild(item, "bufftext", false, true), info.ext_attrib_desc);

        GameObject obj_num = null;
        obj_num = mygui_ext.FindChild(item, "numbertime", false, true);
        // The timer is disabled so the row shows the static duration_desc text instead of a
        // countdown.
        LabelTimer job_num_label = obj_num.GetOrCreateComponent<LabelTimer>();
        job_num_label.enabled = false;
        mygui_ext.SetText(obj_num, info.duration_desc);

        GameObject activeobj = mygui_ext.FindChild(item, "activate", false, true);
        GameObject disactiveobj = mygui_ext.FindChild(item, "disactivate", false, true);
        activeobj.SetActive(false);
        disactiveobj.SetActive(false);
    }

    ///<summary>
    ///更新可使用 列表
    /// </summary>
    private void updateActiveList(GameObject activeitem, bool showflag)
    {
        // Clears and refills the owned-titles section. The list is filled only when showflag is
        // set, and the empty placeholder appears only when it is set and all_title is null or
        // empty.
        GameObject scrollbg = mygui_ext.FindChild(activeitem, "slotwearbg", false, true);
        mygui_ext.SetText(mygui_ext.FindChild(activeitem, "page_name", false, true), Lang.GetString("ID_TITLE_HAVE_PAGE"));
        List itemlist = mygui_ext.FindChild(activeitem, "ScrollView", false, true).GetComponent<List>();
        itemlist.RemoveAllItems(false);
        GameObject emptyobj = mygui_ext.FindChild(activeitem, "emptysell", false, true);
        emptyobj.SetActive(false);

        var model = PluginMM.title.model;
        Toggle butt = scrollbg.GetComponent<Toggle>();
        if (showflag)
        {
            var allTitle = model.all_title;
            if (allTitle != null && allTitle.Count != 0)
            {
                itemlist.UpdateItems<PackTitle.title_info>(allTitle, updateHaveTitleItem, 0);
                emptyobj.SetActive(false);
            }
            else
            {
                emptyobj.SetActive(true);
            }
        }
        // The header toggle is synced to the requested state after the list work is done.
        butt.isOn = showflag;
    }

    ///<summary>
    ///更新page列表
    /// </summary>
    private void updateNormalList(GameObject listparent, TitlePage pageinfo, bool showFlag)
    {
        List itemlist = null;
        GameObject slotbg = mygui_ext.FindChild(listparent, "slotwearbg", false, true);
        // Stores the page on its header so OnChange can find which page was toggled.
        mygui_ext.SetData(slotbg, pageinfo);
        Toggle butt = slotbg.GetComponent<Toggle>();
        butt.isOn = showFlag;

        itemlist = mygui_ext.FindChild(listparent, "ScrollView", false, true).GetComponent<List>();
        GameObject emptyobj = mygui_ext.FindChild(listparent, "emptysell", false, true);
        itemlist.RemoveAllItems(false);
        emptyobj.SetActive(false);
        // A collapsed section is left empty; its rows are built only when it is expanded.
        if (!showFlag)
        {
            return;
        }
        List<TitleBase> infodata = PluginMM.title.model.GetTitleByPage(pageinfo.id);
        // Sorts the list returned by GetTitleByPage in place before the rows are built.
        infodata.Sort(sortitem);
        itemlist.UpdateItems<TitleBase>(infodata, updateNormalItem, 0);
    }

    /// <summary>
    /// 排序
    /// </summary>
    private int sortitem(TitleBase infoa, TitleBase infob)
    {
        // Higher order_by comes first, with ties broken by ascending id. For example, order_by 5
        // against 3 gives 3−5 = −2, so the first title leads; equal order_by with ids 7 and 4
        // gives 3, so id 4 leads.
        int ret = 0;
        if (infoa.order_by != infob.order_by)
        {
            ret = infob.order_by - infoa.order_by;
        }
        else
        {
            ret = infoa.id - infob.id;
        }
        return ret;
    }


    /// <summary>
    /// Rebuilds the middle list from titles whose is_active is 1 and returns how many there were.
    /// Rows are named rolebody_&lt;id&gt; so OnClick can route them, and "light" marks the title
    /// whose is_show is 1.
    /// </summary>
    private int updateActiveBox()
    {
        int showNum = 0;
        active_list.RemoveAllItems(false);
        var titlelist = PluginMM.title.model.all_title;
        for (int i = 0; i < titlelist.Count; ++i)
        {
            if (titlelist[i].is_active != 1)
                continue;
            TitleBase info = DB.TitleBaseMap[(int)titlelist[i].id];
            var obj = active_list.AddItem();
            obj.name = "rolebody_" + info.id;
            mygui_ext.SetSprite(mygui_ext.FindChild(obj, "heroIcon", false, true), "heroicon" + info.id);
            mygui_ext.FindChild(obj, "light", false, true).SetActive(titlelist[i].is_show == 1);
            mygui_ext.SetData(obj, info);
            showNum++;
        }
        return showNum;
    }


    /// <summary>
    /// 选中title 列表
    /// </summary>
    private void updateOtherbox(int acitvenum)
    {
        other_list.RemoveAllItems(false);
        int len = PluginMM.title.model.title_place_num;
        var model = PluginMM.title.model;
        int vipLevel = PluginMM.role.model.role.vip;
        var otherbox = PluginMM.vip.GetVipBase(vipLevel, 14);
        int tutengNum = 0;
        // A tuteng title adds one to both the usable slot count and the loop bound.
        if (model.tuteng_Title != null)
        {
            tutengNum = 1;
            len++;
        }
        // Owned titles that are not active; the red dots need this to be positive.
        int havenum = model.all_title.Count - acitvenum;

        GameObject clickobj = null;
        for (int i = acitvenum + 1; i <= 1f + otherbox.value + tutengNum; ++i)
        {
            clickobj = other_list.AddItem();
            bool hideFlag;
            if (i > len)
            {
                clickobj.name = "lock_" + i;
                mygui_ext.FindChild(clickobj, "blackbg", false, true).SetActive(false);
                mygui_ext.FindChild(clickobj, "bufftext", false, true).SetActive(true);
                hideFlag = !model.shownotifyFlag || !(model.havenotifyFlag && havenum > 0);
                if (hideFlag)
                {
                    RemoveFlag("otherbox_" + clickobj.name);
                }
                else
                {
                    Log.LogInfo("空称号 limt display " + clickobj.name);
                    AddFlag("otherbox_" + clickobj.name, FlagType.RedDot, null, false, -17f, -17f);
                }
                return;
            }

            GameObject objback4 = mygui_ext.FindChild(clickobj, "blackbg", false, true);
            objback4.SetActive(true);
            clickobj.name = "empty_" + i;
            mygui_ext.SetText(objback4, Lang.GetString("ID_yong_you_tai_kuo_zhan_gewei"));
            mygui_ext.FindChild(clickobj, "bufftext", false, true).SetActive(false);
            hideFlag = !model.shownotifyFlag || !model.havenotifyFlag || havenum <= 0;
            if (hideFlag)
            {
                RemoveFlag("otherbox_" + clickobj.name);
            }
            else
            {
                Log.LogInfo("空称号 limt display " + clickobj.name);
                AddFlag("otherbox_" + clickobj.name, FlagType.RedDot, null, false, -17f, -17f);
            }
        }
        UpdateFlags();

        // Only reached when no locked slot was added. It finds the lowest higher VIP level, up to
        // 12, whose entry value beats the current one, adds a single vip_<level> row and stops.
        int itemnum = (int)otherbox.value;
        for (int i = vipLevel + 1; i <= 12; ++i)
        {
            var vbox = PluginMM.vip.GetVipBase(i, 14);
            if (vbox.value > itemnum)
            {
                clickobj = other_list.AddItem();
                clickobj.name = "vip_" + i;
                mygui_ext.FindChild(clickobj, "blackbg", false, true).SetActive(false);
                mygui_ext.FindChild(clickobj, "bufftext", false, true).SetActive(true);
                return;
            }
        }
    }

    private void updateview()
    {
        // Hidden panels skip the rebuild; OnShow redraws when the panel appears again.
        if (this.Visible == false)
            return;
        type_list.RemoveAllItems(false);
        GameObject activeitem = type_list.AddItem();
        activeitem.name = "titleBody_1";
        // The owned section is always rebuilt expanded; each page section starts collapsed.
        updateActiveList(activeitem, true);

        for (int j = 0; j < DB.TitlePageList.Count; ++j)
        {
            TitlePage pageinfo = DB.TitlePageList[j];
            List<TitleBase> infodata = PluginMM.title.model.GetTitleByPage(pageinfo.id);
            // A page gets a section only if it is marked shown and has at least one title.
            if (pageinfo.is_show != 0 && infodata.Count != 0)
            {
                GameObject itemobj = type_list.AddItem();
                itemobj.name = "titleBody_" + pageinfo.id;
                mygui_ext.SetText(mygui_ext.FindChild(itemobj, "page_name", false, true), pageinfo.page_name);
                List itemlist = mygui_ext.FindChild(itemobj, "ScrollView", false, true).GetComponent<List>();
                itemlist.RemoveAllItems(false);
                mygui_ext.FindChild(itemobj, "emptysell", false, true).SetActive(false);
                updateNormalList(itemobj, pageinfo, false);
            }
        }

        // Must run before updateOtherbox, whose first slot number comes from this count.
        int activenum = updateActiveBox();
        updateOtherbox(activenum);
    }

    protected override void OnClick(string id)
    {
        // Routes on the sender's name; the row and button names set while building the lists
        // decide the branch.
        if (id == "activate")
        {
            TitleBase info = _cur_sender.GetData() as TitleBase;
            PluginMM.title.model.SendActive(info.id);
            return;
        }
        if (id == "disactivate")
        {
            TitleBase info = _cur_sender.GetData() as TitleBase;
            PluginMM.title.model.SendDisActive(info.id);
            return;
        }
        if (id.StartsWith("rolebody_"))
        {
            // CheckFreq with the key rolebody_ and 1000 limits how often change requests are sent.
            if (TimeUtils.CheckFreq("rolebody_", 1000))
            {
                TitleBase info = _cur_sender.GetData() as TitleBase;
                PluginMM.title.model.SendChangeTitle(info.id);
            }
            return;
        }
        if (id.StartsWith("lock_"))
        {
            // The price key is "slot" plus the current place count, e.g. title_place_num 3 gives
            // "slot3". The purchase is sent only after the player confirms.
            int nowTitleNum = PluginMM.title.model.title_place_num;
            int showNum = nowTitleNum - 1;
            int buyPrice = PluginMM.equipControl.model.GetEquipPrice("slot" + (showNum + 1), 99999);
            string str_title = "";
            CommonMessagePanel.ShowYesNo(str_title, Lang.GetString("ID_TITLE_BUY_PLACE", TipsUtils.GetConsumeTips(buyPrice, true)), () =>
            {
                PluginMM.title.model.SendOpenPlace();
            }, null, "ID_COMFIRM", 0);
            return;
        }
        if (id.StartsWith("empty_"))
        {
            // Clicking an empty slot re-expands the owned-titles section so a title can be picked.
            updateActiveList(mygui_ext.FindChild(type_list, "titleBody_1", false, true), true);
            return;
        }
        if (!id.StartsWith("vip"))
            return;
        // For vip_<level> rows, the text after the underscore is the level shown in the tip.
        int index = id.IndexOf('_');
        if (index > 0)
        {
            string vipLevel = id.Substring(index + 1);
            BaseMM.notice.ShowTip(Lang.GetString("ID_VIP_OPEN", vipLevel), false, false);
        }
    }

    protected override void OnChange(string id)
    {
        if (id != "slotwearbg")
            return;
        // The toggle sits on the section's slotwearbg child, so its parent is the section row,
        // whose name tells the owned section from a page.
        GameObject itemobj = _cur_sender.transform.parent.gameObject;
        Toggle isOnFlag = _cur_sender.GetComponent<Toggle>();
        if (itemobj.name == "titleBody_1")
        {
            updateActiveList(itemobj, isOnFlag.isOn);
        }
        else
        {
            TitlePage pageinfo = _cur_sender.GetData() as TitlePage;
            updateNormalList(itemobj, pageinfo, isOnFlag.isOn);
        }
    }

    protected override void OnHide()
    {
        // With shownotifyFlag cleared, the slot red dots stay hidden on the next rebuild, and the
        // main panel's title flag is cleared too.
        PluginMM.title.model.shownotifyFlag = false;
        MainRolePanel.AddLeftFlags("MainRolePanel_title", false);
    }
}
