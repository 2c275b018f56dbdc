/*
 * Drives a panel that shows the fight pass state held in the plugin's fightpass model. OnShow
 * requests data and draws at once, and each OnDataUpdate redraws through updateview, which is
 * subscribed in OnInit and removed in OnTerm. updateview picks one of two layouts from is_valid: a
 * remaining-days notice, or a buy button carrying shop item 700. It then fills the list with
 * all_rewards. Clicks open help, charge the item stored on the buy button, or open the target view
 * and refresh the flags.
 */
using entity;
using mygui2;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class FightPassLogic : UILogic
{
    private FightPassModel m_model;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        this.m_model = PluginMM.fightpass.model;
        this.m_model.OnDataUpdate += this.updateview;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnTerm()
    {
        this.m_model.OnDataUpdate -= this.updateview;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ModifyFlags(List<FlagInfo> list)
    {
        // A null list counts as empty, so the fight_balance left flag is set only when at least
        // one flag is present.
        if ((list != null) && (0 < list.Count))
        {
            VoucherPanel.AddLeftFlags("fight_balance", true);
        }
        else
        {
            VoucherPanel.AddLeftFlags("fight_balance", false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        if (id == "btn_help")
        {
            CommonHelpPanel.ShowHelp(Lang.GetString("fight_help"), TextAnchor.UpperLeft);
            return;
        }
        if (id == "goBtn")
        {
            // The charge runs only when TimeUtils.CheckFreq passes for this key and 1000; the
            // VoucherMall comes from the data that updateview attached to goBtn.
            if (TimeUtils.CheckFreq("FightPassLogic.OnClick#take_picture", 1000))
            {
                entity.VoucherMall item = mygui_ext.GetData(_cur_sender) as entity.VoucherMall;
                PluginMM.sdktool.Charge(item, "fightpass");
            }
            return;
        }
        if (id == "target")
        {
            PluginMM.fightpass.ShowTarget();
            // UpdateFlags is called after ShowTarget, so the flags are recomputed once the target
            // view has been opened.
            base.UpdateFlags();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        // Draws with whatever data the model already holds; later OnDataUpdate events redraw
        // again.
        this.m_model.SendReq();
        this.updateview();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updateview()
    {
        if (!base.Visible)
        {
            return;
        }
        List component = base.FindChild("items", false, true).GetComponent<List>();
        // The list is cleared before the null check, so missing data leaves an empty reward list.
        component.RemoveAllItems(false);
        if (this.m_model.data == null)
        {
            return;
        }
        int passed_day = 0;
        int left_day = 0;
        base.FindChild("target", false, true).SetActive(PluginMM.func_open.IsFuncOpen(324));
        int price_id = 700;
        entity.VoucherMall item;
        // Falls back to an empty VoucherMall when item 700 is not in the shop dictionary, so goBtn
        // always carries non-null data.
        if (PluginMM.voucher.model.shopitems_dic.ContainsKey(price_id))
        {
            item = PluginMM.voucher.model.shopitems_dic[price_id];
        }
        else
        {
            item = new entity.VoucherMall();
        }
        mygui_ext.SetData(base.FindChild("goBtn", false, true), item);
        DateTime serverTimeAsDateTime = TimeUtils.GetServerTimeAsDateTime();
        GameObject obj3 = base.FindChild("goBtn", false, true);
        GameObject panel = base.FindChild("tips_txt", false, true);
        if (this.m_model.data.is_valid != 0)
        {
            panel.SetActive(true);
            obj3.SetActive(false);
            int? valid_expire = this.m_model.data.valid_expire;
            if (valid_expire.HasValue)
            {
                // valid_expire holds a yyyyMMdd number that parses to midnight, and the +1 counts
                // the partial day. An expiry on the server's current day gives Days 0 and left_day
                // 1; without a value left_day stays 0.
                DateTime time2 = DateTime.ParseExact(valid_expire.ToString(), "yyyyMMdd", CultureInfo.CurrentCulture);
                TimeSpan span = time2 - serverTimeAsDateTime;
                left_day = span.Days + 1;
            }
            mygui_ext.SetText(base.FindChild("time_txt", false, true), Lang.GetString("fight_pre_tips"));
            mygui_ext.SetText(panel, Lang.GetString("fight_left_day", new object[] { left_day }));
        }
        else
        {
            int? first_date = this.m_model.data.first_date;
            if (first_date.HasValue)
            {
                // Same pattern from first_date: a start on the current server day gives passed_day
                // 1, and an absent first_date leaves passed_day at 0.
                DateTime time7 = DateTime.ParseExact(first_date.ToString(), "yyyyMMdd", CultureInfo.CurrentCulture);
                TimeSpan span2 = serverTimeAsDateTime - time7;
                passed_day = span2.Days + 1;
            }
            int num = 31;
            // The second argument is 31 minus passed_day, so passed_day 5 shows 26.
            mygui_ext.SetText(base.FindChild("time_txt", false, true), Lang.GetString("fight_day", new object[] { item.reward_gold, num - passed_day }));
            obj3.SetActive(true);
            panel.SetActive(false);
            mygui_ext.SetText(mygui_ext.FindChild(obj3, "day", false, true), Lang.GetString("fight_pre_sell_day", new object[] { passed_day }));
            mygui_ext.SetText(mygui_ext.FindChild(obj3, "gold", false, true), PluginMM.sdktool.GetPrice(item));
        }
        List<PackFightPassport.Rewards> all_rewards = this.m_model.data.all_rewards;
        if (all_rewards == null)
        {
            return;
        }
        // One list entry per reward, filled from its equip id and count.
        for (int index = 0; index < all_rewards.Count; index++)
        {
            PackFightPassport.Rewards rewards = all_rewards[index];
            GameObject go_item = component.AddItem();
            equip_ext.SetEquipItemUI(go_item, rewards.equip_id, rewards.equip_num, true);
        }
    }
}
