/*
 * Drives a gift feature's top-menu entry, red dot and main panel from the model's GiftInfo.
 * OnAppInit subscribes HandleEventUpdate to the model's EventUpdate, so each model update
 * recomputes whether the entry is open and then refreshes the red dot. Separately, SetFailed
 * collects node ids that CheckNode later passes to model.WanfaFailed before emptying the
 * collection.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using mainui;
using mygui2;
using PackDirectionalGift;

internal class DirectionalGiftControl : Control
{
    public DirectionalGiftModel model;
    DirectionalGiftPanel _main_panel;
    /// <summary>
    /// Filled by SetFailed with true values only; repeated ids collapse into one key, so each node
    /// is reported once per CheckNode.
    /// </summary>
    Dictionary<int, bool> _node_dict = new Dictionary<int, bool>();

    bool _last_scene_failed; //上次场景是否失败玩法失败


    public override void OnAppInit()
    {
        model.EventUpdate += HandleEventUpdate;
    }

    public override void OnRestart()
    {
        // With GiftInfo cleared, HandleEventUpdate closes the menu entry and CheckRedDot removes
        // the flag.
        model.GiftInfo = null;
        HandleEventUpdate();
    }

    #region 刷新界面

    internal void HandleEventUpdate()
    {
        bool has_open = false;
        if (model.GiftInfo != null)
        {
            Log.LogInfo("DirectionalGift gift_info:{0}", model.GiftInfo.gift_info == null ? 0 : model.GiftInfo.gift_info.Count);

            if (model.GiftInfo.gift_info != null && model.GiftInfo.gift_info.Count > 0)
            {
                // After end_time, only gifts with purchased_time > 0 and reward_time null or 0
                // keep the entry open; before it, any gift with reward_time null or 0 does.
                if (model.GiftInfo.end_time <= TimeUtils.GetServerTimeSec())
                {
                    foreach (DirectionalGiftInfo info in model.GiftInfo.gift_info)
                    {
                        if (info.purchased_time > 0 && (info.reward_time == null || info.reward_time == 0))
                        {
                            has_open = true;
                            break;
                        }
                    }
                }
                else
                {
                    foreach (DirectionalGiftInfo info in model.GiftInfo.gift_info)
                    {
                        if (info.reward_time == null || info.reward_time == 0)
                        {
                            has_open = true;
                            break;
                        }
                    }

                    // The panel pops up by itself only while the event runs and is_first is false.
                    if (has_open && !model.GiftInfo.is_first)
                    {
                        ShowMainPanel();
                    }
                }
            }
        }

        MenuBar_Top2 top_menu = PluginMM.mainui.top_menu2;
        top_menu.SetLogicOpen(TopMenuType2.jxlb, has_open);

        CheckRedDot();

    }

    #endregion


    #region 外部调用借口
    void CheckRedDot()
    {
        string temp_id = MainUIUtils.GetMenu2FlagId(TopMenuType2.jxlb);

        bool lightup = false;
        if (model.GiftInfo == null || model.GiftInfo.gift_info == null || model.GiftInfo.gift_info.Count <= 0)
        {
            UILogic.RemoveFlag(temp_id);
            return;
        }

        foreach (DirectionalGiftInfo info in model.GiftInfo.gift_info)
        {
            bool has_open = false;
            if (info.purchased_time > 0 && (info.reward_time == null || info.reward_time == 0))
            {
                has_open = true;
            }
            // Once lightup is true it stays true, so gift states [true, false] still give true and
            // the dot shows if any single gift qualifies.
            if (lightup == false || has_open == true)
            {
                lightup = has_open;
            }
        }

        if (lightup == false)
        {
            UILogic.RemoveFlag(temp_id);
            return;
        }

        UILogic.AddFlag(temp_id, mygui2.FlagType.RedDot, null, false, -17f, -17f);
    }

    public void SetFailed(int node_id)
    {
        Log.LogInfo("DirectionalGift SetFailed node_id{0}", node_id);
        _node_dict[node_id] = true;
    }

    public void CheckNode()
    {
        foreach (KeyValuePair<int, bool> pair in _node_dict)
        {
            if (pair.Value)
            {
                model.WanfaFailed(pair.Key);
            }
        }

        // Clearing after reporting stops the same nodes from being reported again on the next
        // CheckNode.
        _node_dict.Clear();
        _last_scene_failed = false;
    }

    public void ShowMainPanel()
    {
        ShowPanel<DirectionalGiftPanel>(ref _main_panel, true);
    }
    #endregion
}
