/*
 * Shows the sub-stages of the currently chosen event mode as a scrolling list and handles a
 * player's request to enter one. On show, UpdateUI takes the table rows for the current event and
 * sorts them. It fills the list through UpdateItem, which fills each row's reward strip through
 * UpdateEquipList, then scrolls to the first stage still in the Start state. A row click checks
 * the event's end time and then the player's stamina before sending the entry request. The model
 * is taken in OnInit and must already hold both the main event info and the sub-stage info when
 * the panel is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using entity;
using OnLinkItemClick_Action = System.Action<UnityEngine.GameObject, string>;
using mygui2;
using Action_GameObject_Int = System.Action<UnityEngine.GameObject, int>;
using Action_GameObject_EquipItem = System.Action<UnityEngine.GameObject, entity.EquipItem>;
public class EventListPanel : MyPanel2
{
    MoneyBarLogic m_moneybar;
    public EventWanfaModel _model;

    protected override void OnInit()
    {
        m_moneybar = new MoneyBarLogic(this);
        // The bar shows gold and energy together, since the flags are combined.
        m_moneybar.MoneyMask = MoneyMask.Gold | MoneyMask.Enery;
        _model = PluginMM.eventwanfa.model;
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnHide()
    {
    }

    protected override void OnClick(string id)
    {
        if (id == "wanfa_item")
        {
            // The clicked row carries the table entry that UpdateItem attached with SetData.
            EventWanfaSub data = mygui_ext.FindData<EventWanfaSub>(_cur_sender);
            // The chosen stage is recorded before any check, so it stays set even when entry is
            // refused below.
            _model.cur_sub_wanfa = data.id;

            PackEventWanfa.EventWanfaBrief wanfa_info = _model._main_info.data.Find(x => x.event_wanfa_id == _model.cur_wanfa_id);
            // If the current event is absent from the main info, the click does nothing.
            if (wanfa_info == null)
            {
                return;
            }

            // Entry stays open through the end second itself: with end_time 1000, a server time of
            // 1000 still passes.
            bool entry_time_enable = (TimeUtils.GetServerTimeSec() <= wanfa_info.end_time);
            if (!entry_time_enable)
            {
                // The main info is requested again so the expired event is refreshed, then a tip
                // is shown and the panel closes.
                _model.SendC2M_EVENT_WANFA_MAIN();
                BaseMM.notice.ShowTip(Lang.GetString("#E_EVENT_ENTRY_END"));
                Hide();
                return;
            }

            bool vit_enough = PluginMM.role.model.role.vit >= data.cost_vit;
            if (!vit_enough)
            {
                // Only the shortfall is offered for purchase: a cost of 10 with 6 stamina opens
                // the buy panel for 4.
                PluginMM.shop.ShowBuyVitEnterPanel(data.cost_vit - PluginMM.role.model.role.vit);
                return;
            }

            _model.SendC2M_EVENT_WANFA_SUB_ENTRY(data.id);
        }
    }

    /// <summary>
    /// Holds the values that the lambdas in UpdateUI capture.
    /// </summary>
    private sealed class StageListScope
    {
        public PackEventWanfa.M2C_EVENT_WANFA_SUB wanfa_sub_info;
        public PackEventWanfa.EventWanfaDetail first_undo_event;
    }

    private sealed class StageItemScope
    {
        public entity.EventWanfaSub data;
    }

    void UpdateUI()
    {
        StageListScope locals = new StageListScope();
        locals.wanfa_sub_info = _model._wanfa_sub_info;
        List<entity.EventWanfaSub> entry_list = DB.EventWanfaSubList.FindAll(x => (x.event_wanfa_id == locals.wanfa_sub_info.event_wanfa_id));
        if (entry_list == null)
        {
            return;
        }

        // Rows are ordered by ascending order_by.
        entry_list.Sort((a, b) => a.order_by < b.order_by ? -1 : 1);

        UnityEngine.UI.List list = FindChild<UnityEngine.UI.List>("ScrollViewwanfa/Container");
        // Old rows are cleared before the list is filled again.
        list.RemoveAllItems(false);
        list.UpdateItems<entity.EventWanfaSub>(entry_list, UpdateItem, 0);

        // Takes the first Start-state stage in the order the server sent them; if there is none,
        // the list is not scrolled.
        locals.first_undo_event = locals.wanfa_sub_info.data.Find(x => x.status == (int)ELogState.Start);
        if (locals.first_undo_event != null)
        {
            list.MoveToItem(entry_list.Find(x => x.id == locals.first_undo_event.event_sub_id), false, false);
        }
    }
    
    void UpdateItem(UnityEngine.GameObject item, entity.EventWanfaSub data)
    {
        StageItemScope locals = new StageItemScope();
        locals.data = data;
        
        item.SetData(locals.data);
        
        PackEventWanfa.M2C_EVENT_WANFA_SUB wanfa_sub_info = _model._wanfa_sub_info;
        // A row with no matching server detail keeps only its attached data and its default
        // visuals.
        PackEventWanfa.EventWanfaDetail event_info = wanfa_sub_info.data.Find(x => x.event_sub_id == locals.data.id);
        if (event_info == null)
        {
            Log.LogError("event wanfa detail not found");
            return;
        }

        mygui_ext.SetText(mygui_ext.FindChild(item, "rank/num_label"), Lang.GetString("#E_RANK_FORMAT", locals.data.sort_id));
        mygui_ext.SetText(mygui_ext.FindChild(item, "recommend_fightpower"), Lang.GetString("#E_RECOMMEND_FIGHTPOWER", locals.data.recommend_fc));
        mygui_ext.SetText(mygui_ext.FindChild(item, "expect_vit"), Lang.GetString("#E_NEED_TILI", locals.data.cost_vit));
        
        UnityEngine.UI.List item_list = mygui_ext.FindChild<UnityEngine.UI.List>(item, "ResultItems");
        List<entity.EquipItem> item_info_list = new List<entity.EquipItem>();

        int item_info_index = 0;
        // Each reward is an ArrayList of id then count, parsed through ToString; an entry of 1001
        // and 5 becomes item 1001 with a stack of 5.
        while (item_info_index < locals.data.rewards.Count)
        {
            entity.EquipItem data2 = new entity.EquipItem();
            ArrayList item_info = (ArrayList)locals.data.rewards[item_info_index];
            data2.equip_id = int.Parse(item_info[0].ToString());
            data2.stack_num = int.Parse(item_info[1].ToString());
            item_info_list.Add(data2);
            item_info_index = item_info_index + 1;
        }

        item_list.UpdateItems<entity.EquipItem>(item_info_list, UpdateEquipList, 0);

        int log_status = event_info.status;
        // Status 0 shows the icon and hides the order and more button. Status 1 shows the order
        // with the finish mark, and status 2 shows it with the lock label. Any other value leaves
        // those parts unchanged.
        if (log_status == 0)
        {
            mygui_ext.FindChild(item, "rank/order").SetActive(false);
            mygui_ext.FindChild(item, "icon_bg/icon").SetActive(true);
            mygui_ext.FindChild(item, "more_btn").SetActive(false);
        }
        else if (log_status == 1)
        {
            mygui_ext.FindChild(item, "rank/order").SetActive(true);
            mygui_ext.SetText(mygui_ext.FindChild(item, "rank/order"), locals.data.order_by.ToString());
            mygui_ext.FindChild(item, "icon_bg/icon").SetActive(false);
            mygui_ext.FindChild(item, "more_btn").SetActive(true);
            mygui_ext.FindChild(item, "Log/lab_lock").SetActive(false);
            mygui_ext.FindChild(item, "Log/finish").SetActive(true);
        }
        else if (log_status == 2)
        {
            mygui_ext.FindChild(item, "rank/order").SetActive(true);
            mygui_ext.SetText(mygui_ext.FindChild(item, "rank/order"), locals.data.order_by.ToString());
            mygui_ext.FindChild(item, "icon_bg/icon").SetActive(false);
            mygui_ext.FindChild(item, "more_btn").SetActive(true);
            mygui_ext.FindChild(item, "Log/lab_lock").SetActive(true);
            mygui_ext.FindChild(item, "Log/finish").SetActive(false);
        }
    }

    void UpdateEquipList(UnityEngine.GameObject item, entity.EquipItem data)
    {
        // The item's base data comes from the table by its id and is attached to the slot.
        EquipBase equipBase = DB.EquipBaseMap[data.equip_id];
        item.SetData(equipBase);

        equip_ext.SetEquipBoxUI(mygui_ext.FindChild(item, "EquipBox/EquipBoxCommon"), 
            data.equip_id, data.stack_num, 0, EquipSetCompType.REWARD_SHOW, true, false, true, -1);
    }

    /// <summary>
    /// Each call creates and shows a new panel instance.
    /// </summary>
    public static EventListPanel ShowPanel()
    {
        EventListPanel panel = new EventListPanel();
        EventListPanel ret = panel;
        panel.Show();
        return ret;
    }
}
