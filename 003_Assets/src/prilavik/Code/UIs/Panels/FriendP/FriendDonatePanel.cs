/*
 * Lets the player give items from the bag to a friend, or pay gold for one of two VIP-gated
 * donation options. OnInit finds the widgets and reads the per-item amount from equip 21013901's
 * function_value1. OnShow and changes to the number input refresh the counts and buttons. OnClick
 * uses the name of the clicked button's parent to choose which SendFlower call to make. updateItem
 * stores the role's current VipBase on each paid button so that OnClick can read its value and
 * gold later.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using entity;

public class FriendDonatePanel : mygui2.MyPanel2
{
    /// <summary>
    /// Passed as the recipient to every SendFlower call in OnClick.
    /// </summary>
    public string target_unique_key;
    GameObject m_itemlist;
    private NumberInput m_inputcontrl;
    private Button m_donateItemBtn;
    private GameObject m_itemdonateBox;
    /// <summary>
    /// Amount added per donated item; it is read once in OnInit and multiplied by the input count
    /// in updatevalue.
    /// </summary>
    private int m_addnum1;

    protected override void OnInit()
	{
        m_itemlist = FindChild("ListItem", false);

        m_itemdonateBox = mygui_ext.FindChild(m_itemlist, "DonateItemBox", false);
        m_inputcontrl = mygui_ext.FindChild(m_itemdonateBox, "NumberPanel", false).GetComponent<NumberInput>();
        m_donateItemBtn = mygui_ext.FindChild(m_itemdonateBox, "Btn", false).GetComponent<Button>();

        var equipid = 21013901;

        var equipnode = DB.EquipBaseMap[equipid];

        m_addnum1 = equipnode.function_value1;
    }

    protected override void OnShow()
	{
        updateview();
    }

    private void updateview() 
    {

        if (Visible)
        {
            updatenormal();

            // Item3 is paired with the LEVLE3 function and counter IDs, and Item1 with the LEVEL2
            // ones; OnClick uses the same pairing.
            updateItem(mygui_ext.FindChild(m_itemlist, "Item3", false), entity.VipDefs.VIP_FUNC_ID_FRIEND_ADD_INITMACY_LEVLE3, entity.CounterDefs.COUNTER_BASE_ID_ADD_INITMACY_LEVLE3);
            updateItem(mygui_ext.FindChild(m_itemlist, "Item1", false), entity.VipDefs.VIP_FUNC_ID_FRIEND_ADD_INITMACY_LEVEL2, entity.CounterDefs.COUNTER_BASE_ID_ADD_INITMACY_LEVLE2);

        }
    }

    private void updatenormal() 
    {
        var equipId = 21013901;
        var num = PluginMM.packageControl.model.GetEquipNumberByID(equipId);
        equip_ext.SetEquipBoxUI(mygui_ext.FindChild(m_itemdonateBox, "Box", false), equipId, num, 0, 2, true);

        // The input starts at the whole owned stack, so with none owned it sits at 0 and
        // updatevalue disables the donate button.
        m_inputcontrl.MaxValue = num;
        m_inputcontrl.MinValue = 0;
        m_inputcontrl.Value = num;

        mygui_ext.FindChild(m_itemdonateBox, "AddValue").SetText(Lang.GetString("friend_adddonate_value", m_addnum1));

        updatevalue();
    }
    protected override void OnChange(string id)
    {
        if (id == "NumberPanel")
        {
            updatevalue();
        }
    }
    private void updatevalue() 
    {
        var curnum = m_inputcontrl.Value;


        // For example, 3 items with m_addnum1 = 10 shows 30.
        var add_itemNum = curnum * m_addnum1;

        mygui_ext.FindChild(m_itemdonateBox, "Title/Num").SetTextByArgs(add_itemNum);


        m_donateItemBtn.interactable = curnum > 0 ? true : false;

    }
    private void updateItem(GameObject item, int vipfunid, int counterid)
    {
        var rolevip = PluginMM.role.model.role.vip;

        var btnGo = mygui_ext.FindChild(item, "Btn", false);

        // The VIP-0 record only supplies next_better_vip; the record at that level gives the
        // displayed amount and the price shown to players below it.
        var next_vipdata = PluginMM.vip.GetVipBase(0, vipfunid);

        var vipdata = PluginMM.vip.GetVipBase(next_vipdata.next_better_vip, vipfunid);

        var cur_vipData = PluginMM.vip.GetVipBase(rolevip, vipfunid);

        mygui_ext.SetData(btnGo, cur_vipData);

        mygui_ext.FindChild(item, "AddValue", false).SetText(Lang.GetString("friend_adddonate_value", vipdata.value));

        var now = PluginMM.counter.GetCounter(counterid);
        // Uses still available: stored-up count minus the count already used.
        var left = now.now_storeup_count - now.count;

        bool haveFun = cur_vipData.value == 0 ? false : true;

        var have_fun_num = haveFun && left != 0;

        // The function is unlocked and uses remain, so the button charges the current level's
        // gold.
        if (have_fun_num)
        {
            btnGo.GetComponent<Button>().interactable = true;
            mygui_ext.FindChild(btnGo, "Text1", false).SetText(Lang.GetString("rmb_tring", cur_vipData.gold));
            return;
        }

        // The function is unlocked but no uses remain, so the button is disabled.
        if (haveFun)
        {
            btnGo.GetComponent<Button>().interactable = false;
            mygui_ext.FindChild(btnGo, "Text1", false).SetText(Lang.GetString("friend_donate_buynum"));
            return;
        }

        // The function is not unlocked, so the button shows the unlock level's price; a click then
        // finds value 0 and shows the VIP tip instead.
        btnGo.GetComponent<Button>().interactable = true;
        mygui_ext.FindChild(btnGo, "Text1", false).SetText(Lang.GetString("rmb_tring", vipdata.gold));
    }

    protected override void OnClick(string id)
    {
        if (id != "Btn")
            return;

        // Every clickable button is named "Btn", so its parent's name identifies the row.
        var curClick = _cur_sender.transform.parent.name;

        if (curClick == "DonateItemBox")
        {
            // Only the item donation sends a count; the paid types 2 and 3 send 0.
            PluginMM.friend.model.SendFlower(1, target_unique_key, m_inputcontrl.Value);
        }
        else if (curClick == "Item1")
        {
            VipBase vip = mygui_ext.GetData(_cur_sender) as VipBase;

            if (vip.value != 0)
            {
                var gold = vip.gold;
                Action act = delegate ()
                {
                    PluginMM.friend.model.SendFlower(2, target_unique_key, 0);
                };
                // The send is wrapped in act and handed to BuyItem together with the price.
                TipsUtils.BuyItem(gold, act);
            }
            else
            {
                var nextVipData = PluginMM.vip.GetVipBase(0, entity.VipDefs.VIP_FUNC_ID_FRIEND_ADD_INITMACY_LEVEL2);

                NoticeControl notice = BaseMM.notice;
                notice.ShowTip(Lang.GetString("vip_my_tring", nextVipData.next_better_vip), false, false);
            }
        }
        else if (curClick == "Item3")
        {
            VipBase vip = mygui_ext.GetData(_cur_sender) as VipBase;

            if (vip.value != 0)
            {
                var gold = vip.gold;
                Action act = delegate ()
                {
                    PluginMM.friend.model.SendFlower(3, target_unique_key, 0);
                };

                TipsUtils.BuyItem(gold, act);
            }
            else
            {
                var nextVipData = PluginMM.vip.GetVipBase(0, entity.VipDefs.VIP_FUNC_ID_FRIEND_ADD_INITMACY_LEVLE3);

                NoticeControl notice = BaseMM.notice;
                notice.ShowTip(Lang.GetString("vip_my_tring", nextVipData.next_better_vip), false, false);
            }
        }
    }
}
