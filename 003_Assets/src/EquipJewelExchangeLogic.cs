/*
 * Runs a jewel exchange panel: the player picks a jewel category tab, then one of their package
 * jewels in that category, and the panel previews the same-level jewel of a target category along
 * with its cost. The fields hold the shared state: selected jewel, its level, target type, count,
 * and the card and gold cost worked out from them. UpdateUI rebuilds the tabs, the jewel list, the
 * preview and the count limit, while toggle and input events change the fields and then call the
 * narrower refresh helpers. Confirming shows a yes/no prompt, and only a yes calls DoExchange,
 * which sends jewel id, count and target type. OnPackageUpdate reruns the full refresh.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

partial class EquipJewelExchangeLogic : UiLogicSelTab
{
    /// <summary>
    /// Supplies the package jewels of a given sort id as a jewel id to count map, and its model
    /// sends the exchange request.
    /// </summary>
    EquipJewelControl _equip_jewel_ctrl;
    /// <summary>
    /// Read only by JewelListCmp to look up each jewel's level while sorting.
    /// </summary>
    SafeDictionary<int, entity.EquipBase> _equip_base_map;

    /// <summary>
    /// Zero means no jewel is selected; it is set to zero whenever the list for the current
    /// category is empty.
    /// </summary>
    int _sel_jewel_eid; //当前玩家选中的背包宝石eid
    int _exchange_num; //玩家输入的兑换个数
    /// <summary>
    /// Zero means no target chosen yet, which makes the type rule in UpdateJewelExchangeUI and
    /// DealSelectedJewel fall back to a default.
    /// </summary>
    int _exchange_type; //兑换的类型
    int _exchange_level; //兑换的等级
    int _exchange_gold; //兑换需要消耗的元宝
    int _exchange_card; //兑换需要消耗的顶级通用宝石碎片卡
    entity.EquipBase _sel_equip_base; //玩家当前选中的背包宝石的基础数据

    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        // With no category tab selected yet, sort 2404 is selected and its first sorted jewel
        // becomes the default selection.
        var sel_type = FindChild<ToggleGroup>(EI.ToggleGroup).GetFirstSelected();
        if(sel_type == null)
        {
            string te = EquipUtils.GetJewelEffectTypeBySort(2404);
            FindChild<ToggleGroup>(EI.ToggleGroup).SelectItemById(te);

            Dictionary<int, int> jewels = _equip_jewel_ctrl.GetPackageJewelsBySort(2404);
            List<entity.EquipItem> ls = FormatJewelsTable(jewels);
            if(ls.Count != 0)
            {
                _sel_jewel_eid = ls[0].equip_id;
                _sel_equip_base = DB.EquipBaseMap[_sel_jewel_eid];
                _exchange_level = _sel_equip_base.jewel_level;
            }
        }

        UpdateUI();
        // Scrolls the category strip so the selected tab is in view; this runs after UpdateUI so
        // the selection made above is in place.
        var sel = this.FindChild(EI.ToggleGroup).GetComponent<ToggleGroup>().GetFirstSelected();
        this.FindChild<ScrollRect>(EI.ScrollRect).MoveToTarget(sel.gameObject);
    }

    protected override void OnHide()
    {
    }

    protected override void OnClick(string id)
    {
        switch(id)
        {
            case EI.BtnChange:
                DoChangeJewel();
                break;

            case EI.BtnConfirm:
                DoConfirmJewelExchange();
                break;

            case EI.BtnRule:
                break;

            case EI.BtnClose:
                break;
        }
    }

    protected override void OnPreChange(string id)
    {   
    }

    protected override void OnChange(string id)
    {
        Debug.Log(EI.LogOnChange + id);

        switch (id)
        {
            //输入框的数值
            case EI.InputChange:
                {
                    // Only the count changes here; UpdateJewelExchangeUI recomputes the cost from
                    // the new _exchange_num.
                    _exchange_num = FindChild(EI.InputEchangeNum).GetComponent<NumberInput>().Value;
                    Debug.Log(EI.LogExchangeNum + _exchange_num);
                    UpdateJewelExchangeUI(false);
                }
                break;

            case EI.BtnOperateBaoshi:
                {
                    // _cur_sender is the jewel list's own ToggleGroup, and each of its toggles
                    // carries the EquipItem attached by SetJewelItemData.
                    Toggle select = _cur_sender.gameObject.GetComponent<ToggleGroup>().GetFirstSelected();
                    if(select != null)
                    {
                        //单选宝石
                        entity.EquipItem ei = mygui_ext.GetData(select) as entity.EquipItem;
                        _sel_jewel_eid = ei.equip_id;
                        _sel_equip_base = DB.EquipBaseMap[_sel_jewel_eid];
                        _exchange_level = _sel_equip_base.jewel_level;
                        // Picking a new jewel resets the count to 1; DealSelectedJewel(true)
                        // writes that value into the input before the cost is recomputed.
                        _exchange_num = 1;
                        DealSelectedJewel(true);
                        DealExchangeConsume();
                    }

                    // Runs even when nothing is selected, so the input's maximum still matches the
                    // stack of the current jewel.
                    DealInputExchangeNum();
                }
                break;

            //宝石类型选择
            case EI.BtnBaoshi:
                {
                    var sel_type = FindChild<ToggleGroup>(EI.ToggleGroup).GetFirstSelected();
                    if(sel_type != null)
                    {
                        string te = EquipUtils.GetJewelEffectTypeBySort(GetCurSelJewelSortId());
                        FindChild<ToggleGroup>(EI.ToggleGroup).SelectItemById(te);

                        // An empty category hides the exchange area, shows the empty text and
                        // returns without UpdateUI.
                        Dictionary<int, int> jewels = _equip_jewel_ctrl.GetPackageJewelsBySort(GetCurSelJewelSortId());
                        List<entity.EquipItem> ls = FormatJewelsTable(jewels);
                        if(ls.Count == 0)
                        {
                            _sel_jewel_eid = 0;
                            _sel_equip_base = null;
                            GameObject obj_jewel_exchange = FindChild(EI.BageInterChange);
                            mygui_ext.SetChildsActive(obj_jewel_exchange, false);
                            mygui_ext.SetTextAndActive(mygui_ext.FindChild(obj_jewel_exchange, EI.Txtnull, false, true), Lang.GetString(Lang.NoExchangeJewel));
                            return;
                        }

                        _sel_jewel_eid = ls[0].equip_id;
                        _sel_equip_base = DB.EquipBaseMap[_sel_jewel_eid];
                        _exchange_level = _sel_equip_base.jewel_level;
                        // Clearing the target type lets DealSelectedJewel choose the default
                        // target for the new jewel.
                        _exchange_type = 0;
                        _exchange_num = 1;
                        DealSelectedJewel(true);
                    }

                    UpdateUI();
                }
                break;
        }            
    }

    public void OnPackageUpdate()
    {
        UpdateUI();
    }

    void UpdateUI()
    {
        // Every refresh step is skipped while the panel is hidden, so package updates arriving
        // then change nothing.
        if(!this.Visible)
        {
            return;
        }

        // Runs first because GetCurSelJewelSortId reads the sort ids that this step attaches to
        // the tabs.
        UpdateJewelTypesUI(); //宝石类型
        UpdateJewelExchangeUI(true); //宝石兑换
        DealInputExchangeNum(); //对输入框数值进行处理
    }

    //更新宝石类型
    void UpdateJewelTypesUI()
    {
        // Attaches a sort id to each category tab as its data; GetCurSelJewelSortId later converts
        // that data back to an int.
        GameObject obj_jewel_type = FindChild(EI.ToggleGroup);
        mygui_ext.FindChild(obj_jewel_type, EI.JewelTypeHide, false, true).SetActive(false);
        mygui_ext.SetData(mygui_ext.FindChild(obj_jewel_type, EI.Byje, false, true), 2404);
        mygui_ext.SetData(mygui_ext.FindChild(obj_jewel_type, EI.JewelType2402, false, true), 2402);
        mygui_ext.SetData(mygui_ext.FindChild(obj_jewel_type, EI.Mjhc, false, true), 2405);
        mygui_ext.SetData(mygui_ext.FindChild(obj_jewel_type, EI.JewelType2401, false, true), 2401);
        mygui_ext.SetData(mygui_ext.FindChild(obj_jewel_type, EI.Nghj, false, true), 2406);
        mygui_ext.SetData(mygui_ext.FindChild(obj_jewel_type, EI.Xjjl, false, true), 2407);
        mygui_ext.SetData(mygui_ext.FindChild(obj_jewel_type, EI.Ncgj, false, true), 2408);
        mygui_ext.SetData(mygui_ext.FindChild(obj_jewel_type, EI.Zxyx, false, true), 2409);
    }

    void UpdateJewelExchangeUI(bool change_input_num)
    {
        if(!this.Visible)
        {
            return;
        }

        var obj_jewel_exchange = FindChild(EI.BageInterChange);
        mygui_ext.SetChildsActive(obj_jewel_exchange, true);

        Dictionary<int, int> jewels = _equip_jewel_ctrl.GetPackageJewelsBySort(GetCurSelJewelSortId());
        var ls = FormatJewelsTable(jewels);
        GameObject obj_list_container = mygui_ext.FindChild(obj_jewel_exchange, EI.Listbaoshi, false, true);
        List list_jewels = obj_list_container.GetComponent<List>();
        // SetJewelItemData fills each row and names it EI.BoShi plus the jewel id, which is how
        // SelectItemById finds a row further down.
        list_jewels.UpdateItems(ls, SetJewelItemData);

        //兑换的宝石列表为空时就没有可以兑换的宝石
        if (ls.Count == 0 )
        {
            _sel_jewel_eid = 0;
            _sel_equip_base = null;
            mygui_ext.SetChildsActive(obj_jewel_exchange, false);
            mygui_ext.SetTextAndActive(mygui_ext.FindChild(obj_jewel_exchange, EI.Txtnull, false, true), Lang.GetString(Lang.NoExchangeJewel));
            return;
        }

        mygui_ext.FindChild(obj_jewel_exchange, EI.Txtnull, false, true).SetActive(false);

        //选中的宝石不在列表中时改选第一个
        if(_sel_jewel_eid > 0)
        {
            bool has_sel_jewel = false;
            foreach(var item in ls)
            {
                if(item.equip_id == _sel_jewel_eid)
                {
                    has_sel_jewel = true;
                    break;
                }
            }

            if(!has_sel_jewel)
            {
                _sel_jewel_eid = 0;
            }
        }

        // A selection that is no longer in the list falls back to the first jewel, which
        // JewelListCmp puts at the highest level.
        _sel_jewel_eid = _sel_jewel_eid > 0 ? _sel_jewel_eid : ls[0].equip_id;
        _exchange_level = DB.EquipBaseMap[_sel_jewel_eid].jewel_level;
        _sel_equip_base = DB.EquipBaseMap[_sel_jewel_eid];

        //兑换的类型为空或等于当前选中的宝石的类型时重新选择兑换的类型
        bool keep_exchange_type = _exchange_type != 0 && _exchange_type != _sel_equip_base.equip_sort_id;
        if(!keep_exchange_type)
        {
            _exchange_type = _sel_equip_base.equip_sort_id != 2404 ? 2404 : 2405;
        }

        //兑换宝石显示
        int jewel_id = EquipUtils.GetJewelIdBySortLev(_exchange_type, _exchange_level);
        equip_ext.SetEquipBoxUI(mygui_ext.FindChild(obj_jewel_exchange, EI.Cskjsyk, false, true), jewel_id, 0, 0, 2, true, false, true);

        DealExchangeConsume();

        ToggleGroup jewel_group = FindChild<ToggleGroup>(EI.JewelListGroup);
        var selectedJewel = jewel_group.GetFirstSelected();
        // The row is reselected only when the highlighted row differs from _sel_jewel_eid, so a
        // row the player already picked stays as it is.
        if (selectedJewel == null
            || (mygui_ext.GetData(selectedJewel) as entity.EquipItem).equip_id != _sel_jewel_eid)
        {
            jewel_group.SelectItemById(EI.BoShi + _sel_jewel_eid);
        }

        // Passes false so this refresh does not overwrite the count the player typed.
        DealSelectedJewel(false);
    }

    void DealInputExchangeNum()
    {
        int exchange_num = 0;

        //拥有的宝石的数量
        Dictionary<int, entity.ChItemPackage> package_dic = PluginMM.packageControl.model.packageDic;
        // Takes the stack of the first package entry whose equip_id matches the selected jewel.
        // The limit is never below 1, even when no entry matches or nothing is selected.
        foreach(int item_id in package_dic.Keys)
        {
            entity.ChItemPackage ci = package_dic[item_id];
            if(ci.equip_id == _sel_jewel_eid)
            {
                exchange_num = ci.stack_num;
                break;
            }
        }

        if(exchange_num < 1)
        {
            exchange_num = 1;
        }

        FindChild<NumberInput>(EI.InputEchangeNum).MaxValue =  exchange_num;

        // Example: the player owns 3 and typed 5, so both the field and the input drop to 3.
        if(_exchange_num > exchange_num)
        {
            _exchange_num = exchange_num;
            FindChild<NumberInput>(EI.InputEchangeNum).Value =  exchange_num;
        }
    }

    void SetJewelItemData(GameObject obj_jewel_item, entity.EquipItem item_data)
    {
        mygui_ext.SetData(obj_jewel_item, item_data);
        obj_jewel_item.name = EI.BoShi + item_data.equip_id.ToString();
        equip_ext.SetEquipBoxUI(obj_jewel_item, item_data.equip_id, item_data.stack_num, 0, 2, true, false, true);
    }

    //消耗材料显示
    void DealExchangeConsume()
    {
        GameObject obj_consume = FindChild(EI.ExchangeConsume);
        // Card stock for item 21011226 and the total price of the jewel multiplied by the count.
        // Each card covers 4 units of that price.
        int card_count = PluginMM.packageControl.model.GetEquipNumberByID(21011226, false);
        int total_consume_price = PluginMM.equipControl.model.GetEquipPrice(_sel_jewel_eid) * _exchange_num;

        _exchange_card = 0;
        _exchange_gold = 0;

        string consume_text;
        //碎片卡不足时不足的部分用元宝补足
        if(total_consume_price > card_count * 4)
        {
            _exchange_card = card_count;
            _exchange_gold = (int)System.Math.Ceiling((total_consume_price - 4 * card_count) * 1.0 / 4);
            consume_text = EI.CardLabel + card_count + EI.GoldLabel + _exchange_gold;
        }
        else
        {
            _exchange_card = (int)System.Math.Ceiling(total_consume_price * 1.0 / 4);
            consume_text = EI.CardLabel + _exchange_card;
        }

        // The card and gold fields set here decide which prompt DoConfirmJewelExchange shows.
        mygui_ext.SetText(mygui_ext.FindChild(obj_consume, EI.JifenNumberTip, false, true), consume_text);
    }
    
    //处理选中的宝石
    void DealSelectedJewel(bool update_input_num = true)
    {
        // Requires _sel_equip_base to be set; callers assign it from DB.EquipBaseMap just before.
        GameObject obj_jewel_exchange = FindChild(EI.BageInterChange);
        mygui_ext.SetChildsActive(obj_jewel_exchange, true);
        mygui_ext.FindChild(obj_jewel_exchange, EI.Txtnull, false, true).SetActive(false);

        bool keep_exchange_type = _exchange_type != 0 && _exchange_type != _sel_equip_base.equip_sort_id;
        if(!keep_exchange_type)
        {
            _exchange_type = _sel_equip_base.equip_sort_id != 2404 ? 2404 : 2405;
        }

        {
            int jewel_id = 0;
            jewel_id = EquipUtils.GetJewelIdBySortLev(_exchange_type, _exchange_level);

            //兑换宝石显示
            equip_ext.SetEquipBoxUI(mygui_ext.FindChild(obj_jewel_exchange, EI.Cskjsyk, false, true), jewel_id, 0, 0, 2, true, false, true);
        }

        // Pass true only when the count was reset in code, so the input shows the new value.
        if(update_input_num)
        {
            FindChild<NumberInput>(EI.InputEchangeNum).Value =  _exchange_num;
        }
    }
    
    int GetCurSelJewelSortId()
    {
        Toggle cur_sel_toggle = FindChild<ToggleGroup>(EI.ToggleGroup).GetFirstSelected();
        if(cur_sel_toggle == null)
        {
            // Sort 2404 is the default when no category tab is selected, the same default OnShow
            // uses.
            return 2404;
        }
        
        return System.Convert.ToInt32(mygui_ext.GetData(cur_sel_toggle));
    }

    void DoDecrExchangeJewel()
    {
        if(_exchange_num >= 1)
        {
            _exchange_num--;
        }
    }

    void DoChangeJewel()
    {
        int exchange_type = _exchange_type;
        int sel_sort_id = DB.EquipBaseMap[_sel_jewel_eid].equip_sort_id;
        // The selector opens with the current jewel's effect type and the current target's. Its
        // callback stores the chosen type, hides the selector and redraws only the preview box, so
        // card and gold keep their last computed values.
        CommonBaoshiSelPannel.ShowPanel("", EquipUtils.GetJewelEffectTypeBySort(sel_sort_id), EquipUtils.GetJewelEffectTypeBySort(exchange_type), delegate(int returntype, mygui2.MyPanel2 panel)
        {
            _exchange_type = returntype;
            panel.Hide();
            DealChangeJewel();
        });
    }

    void DealChangeJewel()
    {
        GameObject obj_jewel_exchange = FindChild(EI.BageInterChange);
        mygui_ext.SetChildsActive(obj_jewel_exchange, true);

        GameObject empty_bc = mygui_ext.FindChild(obj_jewel_exchange, EI.Txtnull, false, true);
        empty_bc.SetActive(false);

        GameObject obj_cskj = mygui_ext.FindChild(obj_jewel_exchange, EI.Cskjsyk, false, true); 
        int jewel_id = EquipUtils.GetJewelIdBySortLev(_exchange_type, _exchange_level);
        equip_ext.SetEquipBoxUI(obj_cskj, jewel_id, 0, 0, 2, true, false, true);
    }

    //确认兑换宝石
    void DoConfirmJewelExchange()
    {
        string match_content = null;

        // Gold above zero picks one of two prompts depending on whether cards are also spent; zero
        // gold gives the card-only prompt; a negative gold value returns without a prompt.
        if(_exchange_gold > 0)
        {
            if(_exchange_card != 0)
            {
                match_content = Lang.GetString(Lang.ExchangeGoldCardConfirm, TipsUtils.GetConsumeTips(_exchange_gold), _exchange_card);
            }
            else
            {
                match_content = Lang.GetString(Lang.ExchangeGoldConfirm, TipsUtils.GetConsumeTips(_exchange_gold));
            }
        }
        else if(_exchange_gold == 0)
        {
            match_content = Lang.GetString(Lang.ExchangeCardConfirm, _exchange_card);
        }
        else
        {
            return;
        }

        CommonMessagePanel.ShowYesNo("", match_content, DoExchange);
    }

    void DoExchange()
    {
        // Sends the selected jewel id, the count and the target sort id.
        _equip_jewel_ctrl.model.SendJewelExchange(_sel_jewel_eid, _exchange_num, _exchange_type);
    }

    //按兑换顺序排列宝石表
    List<entity.EquipItem> FormatJewelsTable(Dictionary<int, int> jewel2nums)
    {
        // Turns the jewel id to count map into list items, then sorts them with JewelListCmp.
        var jewels = new List<entity.EquipItem>();
        {
            foreach(int jewel_id in jewel2nums.Keys)
            {
                var t = new entity.EquipItem();
                t.equip_id = jewel_id;
                t.stack_num = jewel2nums[jewel_id];
                jewels.Add(t);
            }
        }

        jewels.Sort(JewelListCmp);

        return jewels;
    }

    int JewelListCmp(entity.EquipItem a, entity.EquipItem b)
    {
        var jewel_base1 = _equip_base_map[a.equip_id];
        var jewel_base2 = _equip_base_map[b.equip_id];

        int ss = 0;
        // Sorts by descending jewel level. Example: levels 3 and 5 return 1, so level 5 comes
        // first; equal levels return 0 and keep no fixed order.
        if(jewel_base1.jewel_level <= jewel_base2.jewel_level)
        {
            ss = jewel_base1.jewel_level != jewel_base2.jewel_level ? 1 : 0;
        }
        else
        {
            ss = -1;
        }

        return ss;
    }
}
