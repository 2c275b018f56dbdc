/*
 * Shows the entries of the reward model's BackReward.zhaohui list as rows and lets the player
 * switch between a free and a paid mode with a toggle group. OnShow resets to free mode,
 * subscribes UpdateUI to the model's update event and builds the rows, and OnHide removes that
 * subscription. Each rebuild runs OnInitActivityItem per entry, which binds the DB record, picks
 * what the row shows for the current mode and remembers the first status 0 entry to scroll to.
 * Clicks on a row's Base or Get element are rate-limited and sent to the model, paid claims only
 * after a yes/no confirmation.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

using PackActive;
using entity;
using mygui2;

using Random = UnityEngine.Random;
using System.Runtime.CompilerServices;

class GetBackRewardPanel : MyPanel2
{
    RewardControl _reward_ctrl;

    RewardModel _model;

    /// <summary>
    /// Row list rebuilt from BackReward.zhaohui on every UpdateUI.
    /// </summary>
    List _item_list;

    ToggleGroup _toggle;

    /// <summary>
    /// True while the "free" toggle is chosen. Row setup and click handling both read it, so it
    /// must be set before UpdateUI runs.
    /// </summary>
    bool _select_free;

    /// <summary>
    /// First record with status 0 found during the current rebuild, used to scroll the list to it.
    /// </summary>
    entity.ActiveRewardZhaohui _can_get_item;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
        _reward_ctrl = PluginMM.reward_ctrl;

        _model = PluginMM.reward_ctrl.model;

        _toggle = FindChild<ToggleGroup>("Group", false);

        _item_list = FindChild<List>("List", false);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    void HandleEventOnGetReward()
    {
        UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHide()
	{
        // Balances the += in OnShow so repeated show/hide cycles do not stack handlers.
        _model.EventBackRewardUpdate -= UpdateUI;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
        // Each opening starts in free mode, and the flag and toggle are set together so they agree
        // before the first rebuild.
        _select_free = true;

        _toggle.SelectItemById("free");

        _model.EventBackRewardUpdate += UpdateUI;

        UpdateUI();
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateUI()
    {
        // No rebuild without data or while the panel is not visible, which also covers model
        // events that arrive while hidden.
        bool active = _model.BackReward != null && _model.BackReward.zhaohui != null ? Visible : false;

        if(!active)
            return;

        // Cleared before rebuilding because OnInitActivityItem only fills it while it is still
        // null, keeping the first match.
        _can_get_item = null;

        _item_list.UpdateItems(_model.BackReward.zhaohui, OnInitActivityItem);

        if(_can_get_item == null)
            return;

        _item_list.MoveToItem(_can_get_item);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnInitActivityItem(GameObject go, zhaohui_info item_info)
    {
        // The row is bound to the DB record with the entry's id, and later clicks read this record
        // back through GetData.
        var active = DB.ActiveRewardZhaohuiMap[item_info.id];

        mygui_ext.SetData(go, active);

        // 提示信息
        if(!string.IsNullOrEmpty(active.tips))
            mygui_ext.SetText(go, "tips", string.Format("{0}{1}", active.active_title, string.Format(active.tips, item_info.value)));
        else
            mygui_ext.SetText(go, "tips", active.active_title);

        // In paid mode buy_type 1 rows show only a status text, and in free mode buy_type 2 rows
        // do. Any other buy_type gets the full gift display in both modes.
        if(active.buy_type == 1 && !_select_free)
        {
            mygui_ext.SetActive(go, "Gift", false);
            mygui_ext.SetActive(go, "Status", true);
            mygui_ext.SetText(go, "Status", Lang.GetString("#backreward_2"));
            return;
        }

        if(active.buy_type == 2 && _select_free)
        {
            mygui_ext.SetActive(go, "Gift", false);
            mygui_ext.SetActive(go, "Status", true);
            mygui_ext.SetText(go, "Status", Lang.GetString("#backreward_3"));
            return;
        }

        mygui_ext.SetActive(go, "Gift", true);
        mygui_ext.SetActive(go, "Status", false);

        // 赠送的装备
        var go_equip_list = mygui_ext.FindChild<List>(go, "Equips", false);

        var li = new List<EquipItem>();

        foreach(var equip_info in item_info.equips)
        {
            var equip_item = new EquipItem();

            equip_item.equip_id = equip_info.equip_id;

            // Paid mode grants the full equip_num. Free mode scales it by free_radius and rounds
            // up, e.g. 5 with 0.5 gives CeilToInt(2.5) = 3.
            if(!_select_free)
                equip_item.stack_num = equip_info.equip_num;
            else
                // 按比例赠送
                equip_item.stack_num = Mathf.CeilToInt(equip_info.equip_num * active.free_radius);

            li.Add(equip_item);
        }

        go_equip_list.UpdateItems(li, InitEquipItem);

        GameObject go_price_base = mygui_ext.FindChild(go, "Base", false);

        // The Base object carries the record so the "Base" click knows which entry to claim.
        mygui_ext.SetData(go_price_base, active);

        // Status 0 shows the price area (gold in paid mode, a language string in free mode) and
        // hides the Selected marker. Any other status does the reverse.
        if(item_info.status == 0)
        {
            mygui_ext.SetActive(go, "Price/Selected", false);

            go_price_base.SetActive(true);

            if(!_select_free)
                mygui_ext.SetText(go_price_base, "Text", "x" + item_info.gold);
            else
                mygui_ext.SetText(go_price_base, "Text", Lang.GetString("#backreward_1"));

            // 可以领取
            if(_can_get_item == null)
                _can_get_item = active;
        }
        else
        {
            mygui_ext.SetActive(go, "Price/Selected", true);

            go_price_base.SetActive(false);
        }

        var go_get = mygui_ext.FindChild(go, "Get", false);

        // Get is never shown in free mode. In paid mode it appears only on status 0 rows with
        // buy_type 2.
        if(_select_free)
        {
            go_get.SetActive(false);
            return;
        }

        if(item_info.status == 0 && active.buy_type == 2)
        {
            go_get.SetActive(true);

            mygui_ext.SetData(go_get, active);
        }
        else
        {
            go_get.SetActive(false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void InitEquipItem(GameObject go, EquipItem equip_info)
    {
        go.SetEquipBoxUI(equip_info.equip_id, equip_info.stack_num, 0, 2, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnChange(string id)
	{
        // Only the "apply" change re-reads the toggle and rebuilds. Other ids leave the mode
        // unchanged.
        if(id != "apply")
            return;

        _select_free = _toggle.GetSelectedItemId() == "free";

        UpdateUI();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
        switch(id)
        {
            case "Base":
            {
                // Base and Get share this frequency key, so a click on either blocks both for the
                // 1000 interval.
                if(!TimeUtils.CheckFreq("backreward_click", 1000))
                    return;

                var active = mygui_ext.GetData(_cur_sender) as entity.ActiveRewardZhaohui;

                // Free claims skip the confirmation and pass false as the second argument.
                if(_select_free)
                {
                    _model.ZhaohuiReward(active.id, !_select_free);
                    return;
                }

                // Starts from the record's price and is replaced by the gold of a matching zhaohui
                // entry that has one. If several match, the last one wins.
                int price = active.price;

                if(_model.BackReward.zhaohui != null)
                {
                    foreach(var item_info in _model.BackReward.zhaohui)
                    {
                        if(item_info.id == active.id && item_info.gold.HasValue)
                            price = item_info.gold.Value;
                    }
                }

                string content = Lang.GetString("#backreward_5", new object[] { TipsUtils.GetConsumeTips(price, true) });

                // The claim runs only from the yes callback and passes true, since this path is
                // paid mode.
                CommonMessagePanel.ShowYesNo("", content, () => _model.ZhaohuiReward(active.id, !_select_free), null, "backreward_confirm", 0);
                break;
            }
            case "Close":
                Hide();
                break;
            case "Get":
            {
                if(!TimeUtils.CheckFreq("backreward_click", 1000))
                    return;

                var active = mygui_ext.GetData(_cur_sender) as entity.ActiveRewardZhaohui;

                // The Get button exists only on paid-mode status 0 rows with buy_type 2, and sends
                // that record's id to ForgiveZhaohui.
                _model.ForgiveZhaohui(active.id);
                break;
            }
        }
	}
}
