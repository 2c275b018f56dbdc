/*
 * Drives a tab that lists treasure exchanges. On show it subscribes UpdateUI to the exchange
 * model's two events, asks the model for exchange info, and draws at once; on hide it unsubscribes
 * and stops effects. UpdateUI rebuilds one row per entry in the model's dictionary through
 * SetBWExchangeItemUI, which builds a slot list that SetEquipItemUI draws. Clicks either request a
 * refresh of all entries, with a paid confirmation when item 21010857 is not owned, or confirm and
 * send a single exchange. The effect list is shared state: row building fills it, and every redraw
 * and every hide empties it.
 */
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using entity;

internal partial class BaowuExchangeLogic : UiLogicSelTab
{
    /// <summary>
    /// 一键领取的特效
    /// </summary>
    private List<SimpleEffect> _en_fetch_effects = new List<SimpleEffect>();
    protected override void OnInit()
    {

    }

    /// <summary>
    /// UpdateUI runs right away with the model's current data, and again whenever either subscribed
    /// event fires.
    /// </summary>
    protected override void OnShow()
    {
        PluginMM.bw_exchange.model.BWExhItemUpdateEvent += UpdateUI;
        PluginMM.bw_exchange.model.BWExchangeOKEvent += UpdateUI;
        PluginMM.bw_exchange.model.SendGetBWExchangeInfo();
        UpdateUI();
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            //一键领取
            case "fetch_all":
                // With a count of zero or less, a dialog shows the cost from GetEquipPrice and
                // SendRefresh(true) is sent only on OK. With one or more owned, SendRefresh(false)
                // is sent without a dialog.
                var get_equip_num = PluginMM.packageControl.model.GetEquipNumberByID(21010857);
                var money_pice = PluginMM.equipControl.model.GetEquipPrice(21010857);
                if (get_equip_num <= 0)
                {
                    string tips_content = Lang.GetString("u8b9du7269u5151u6362u786eu8ba4u5f39u7a97_1",TipsUtils.GetConsumeTips(money_pice,true));
                    CommonMessagePanel.ShowOk("",tips_content,
                    ()=>{
                        PluginMM.bw_exchange.model.SendRefresh(true);
                    }, null, "fetch_all_confirm", 0);
                    return;
                }
                PluginMM.bw_exchange.model.SendRefresh(false);
                break;
            //兑换宝物
            case "1":
                // The entry comes from the clicked sender, and the exchange is refused with a tip
                // when the required material is not owned.
                var data = _cur_sender.GetData() as BWExchangeItem;
                var info = data;
                var get_equip_base = DB.EquipBaseMap[info.get_eid];
                var need_equip_base = DB.EquipBaseMap[info.need_eid];
                if (!PluginMM.packageControl.model.IsOwnByEquipId(need_equip_base.id))
                {
                    BaseMM.notice.ShowTip(Lang.GetString("u9053u5177u4e0du8db3_3",need_equip_base.title));
                    return;
                }
                string content = "";
                // 消耗货币兑换
                if (info.money_type == 1)
                {
                    // For money_type 1 the cost is shown as currency text.
                    content = Lang.GetString("u8b9du7269u5151u6362u786eu8ba4u5f39u7a97_4",
                        need_equip_base.title, TipsUtils.GetConsumeTips(info.money_num, true), get_equip_base.title);
                }
                // 消耗转换券兑换
                else
                {
                    // Other types show the cost as an item title plus a formatted count. For
                    // example, type 3 with money_num 5 shows item 89000002's title, then "x", then
                    // the formatted 5.
                    int equip_id = 0;
                    if (info.money_type == 3)
                    {
                        equip_id = 89000002;
                    }
                    else if (info.money_type == 9)
                    {
                        equip_id = 21010007;
                    }
                    var conver_equip_base = DB.EquipBaseMap[equip_id];
                    var num_str = equip_ext.FormatStackNum(info.money_num);
                    content = Lang.GetString("u8b9du7269u5151u6362u786eu8ba4u5f39u7a97_4",need_equip_base.title,conver_equip_base.title + "x" + num_str,get_equip_base.title);
                }
                // SendExchange is called only if the player confirms.
                CommonMessagePanel.ShowOk("",content,
                ()=>
                {
                    PluginMM.bw_exchange.model.SendExchange(info);
                });
            break;
        }
    }

    /// <summary>
    /// Removes the handlers added in OnShow so that model events no longer redraw this tab.
    /// </summary>
    protected override void OnHide()
    {
        PluginMM.bw_exchange.model.BWExhItemUpdateEvent -= UpdateUI;
        PluginMM.bw_exchange.model.BWExchangeOKEvent -= UpdateUI;
        ClearAllEffect();
    }

    /// <summary>
    /// 清楚所有特效
    /// </summary>
    private void ClearAllEffect()
    {
        foreach (var effect in _en_fetch_effects)
        {
            effect.StopNow();
        }
        _en_fetch_effects.Clear();
    }

    /// <summary>
    /// Nothing is redrawn while the tab is hidden.
    /// </summary>
    private void UpdateUI()
    {
        if (Visible == false)
            return;

        ClearAllEffect();
        // Rows follow the order of the dictionary's Values.
        FindChild<List>("panels26").UpdateItems( PluginMM.bw_exchange.model.bw_exchange_item_dic.Values.ToList(), SetBWExchangeItemUI);

        // 底部刷新
        var fetch_all_panel = FindChild("panels11");
        mygui_ext.SetText(mygui_ext.FindChild(fetch_all_panel,"labels16"),Lang.GetString("u5b9du7269u5151u6362u63d0u793a"));
        int get_equip_num = PluginMM.packageControl.model.GetEquipNumberByID(21010857);
        var birth_equip_base = DB.EquipBaseMap[21010857];
        //一键领取
        int money_pice = PluginMM.equipControl.model.GetEquipPrice(21010857);
        // With items owned, the label shows title + "x" + count, for example "<title>x3" for 3
        // owned. Otherwise it shows a fixed text followed by the price.
        mygui_ext.SetText(mygui_ext.FindChild(fetch_all_panel,"labels12"),get_equip_num > 0 ? birth_equip_base.title + "x" + get_equip_num : "u514du8d39u9886u53d6:u2191" + money_pice);
    }

    /// <summary>
    /// 设置单个宝物兑换UI
    /// </summary>
    private void SetBWExchangeItemUI(GameObject go_item, BWExchangeItem item_data)
    {
        // panels50 carries the entry data and is shown only while is_exh is not 1. labels49 is
        // shown exactly when is_exh is 1, so only one of the two is visible.
        var effect_panel = mygui_ext.FindChild(go_item, "panels50");
        mygui_ext.SetData(effect_panel, item_data);
        mygui_ext.SetActiveIfNeed(effect_panel, item_data.is_exh != 1);
        // The tips flag and the effect both depend on owning at least one need_eid item. Each
        // effect is recorded so the next redraw stops it.
        bool is_own_need_equip = PluginMM.packageControl.model.GetEquipNumberByID(item_data.need_eid) > 0;
        mygui_ext.SetTips(effect_panel, is_own_need_equip);
        if (is_own_need_equip)
        {
            var effect = PlayEffect("UI/Effect/Prefab_effects/redlock_head", effect_panel,Vector2.zero,0, -5);
            _en_fetch_effects.Add(effect);
        }
        mygui_ext.SetActiveIfNeed(mygui_ext.FindChild(go_item, "labels49"),item_data.is_exh == 1);

        var equip_base = DB.EquipBaseMap[item_data.get_eid];
        mygui_ext.SetText(mygui_ext.FindChild(go_item, "labels14"),equip_base.title);

        // Slots are the material (count 1), an optional cost slot, a blank slot with id 0, and the
        // reward (count 1). Money types 1, 3 and 9 each add a cost item with money_num as its
        // stack; any other type yields three slots.
        List<EquipItem> equip_item_data_list = new List<EquipItem>();
        EquipItem equip_item_data;
        // 材料
        equip_item_data = new EquipItem();
        equip_item_data.equip_id = item_data.need_eid;
        equip_item_data.stack_num = 1;
        equip_item_data_list.Add(equip_item_data);

        //转换券
        int equip_conver_id = 0;
        if (item_data.money_type == 3)
        {
            equip_conver_id = 89000002;
        }
        else if (item_data.money_type == 9)
        {
            equip_conver_id = 21010007;
        }
        else if (item_data.money_type == 1)
        {
            equip_conver_id = 21011702;
        }
        if (equip_conver_id != 0)
        {
            equip_item_data = new EquipItem();
            equip_item_data.equip_id = equip_conver_id;
            equip_item_data.stack_num = item_data.money_num;
            equip_item_data_list.Add(equip_item_data);
        }

        // 空位
        equip_item_data = new EquipItem();
        equip_item_data.equip_id = 0;
        equip_item_data.stack_num = 0;
        equip_item_data_list.Add(equip_item_data);

        // 兑换所得
        equip_item_data = new EquipItem();
        equip_item_data.equip_id = item_data.get_eid;
        equip_item_data.stack_num = 1;
        equip_item_data_list.Add(equip_item_data);

        var equip_item_list = mygui_ext.FindChild<List>(go_item, "list30");
        equip_item_list.UpdateItems(equip_item_data_list,SetEquipItemUI);
    }

    /// <summary>
    /// 设置装备图标
    /// </summary>
    /// <param name="go_item"></param>
    /// <param name="equip_item_data"></param>
    private void SetEquipItemUI(GameObject go_item ,EquipItem equip_item_data)
    {
        var equip_box = mygui_ext.FindChild( go_item, "panels51");
        var panel_no_equip = mygui_ext.FindChild(go_item, "panels20");
        int equip_id = equip_item_data.equip_id;
        //显示两种不同的样式
        if ( equip_id != 89000002
            && equip_id != 89000023 
            && equip_id != 21010007
            && equip_id != 21011702
            && equip_id != 0)
        {
            equip_ext.SetEquipBoxUI(equip_box,equip_id,equip_item_data.stack_num,equip_style_config.xd_item_style,EquipBoxLeftTopState.None,true);
        }
        else
        {
            equip_ext.SetEquipBoxNoTips(equip_box, equip_id, equip_item_data.stack_num, equip_style_config.xd_item_style, EquipBoxLeftTopState.None);
        }

        // Id 0 marks the blank slot: the box is hidden and panels20 is shown instead.
        panel_no_equip.SetActive(equip_item_data.equip_id == 0);
        equip_box.SetActive(equip_item_data.equip_id != 0);
    }
}
