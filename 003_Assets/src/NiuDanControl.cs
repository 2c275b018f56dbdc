/*
 * Reacts to the gashapon model's events. On update, it marks the activity menu entry with base id
 * 14 as fetch-finished whenever server time falls outside the model's start/end window. On a
 * successful draw, it either plays the open panel's animation before showing the result, or lists
 * the rewards in a generic panel.
 */
using entity;
using PackGashapon;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

class NiuDanControl : Control
{
    public NiuDanModel model;

    /// <summary>
    /// The model must already be assigned, because both subscriptions dereference it.
    /// </summary>
    public override void OnAppInit()
    {
        model.EventNiudanSucess += HandleEventNiudanSucess;
        model.EventUpdate += HandleEventUpdate;
    }

    public void HandleEventUpdate()
    {
        OpeActivityMenu ope_cfg = PluginMM.opeActivity.model.GetOpeInfo_bybaseid(14);
        if (ope_cfg == null)
        {
            return;
        }
        uint timestamp = (uint)TimeUtils.GetServerTimeSec();
        if (model.BaseInfo == null)
        {
            return;
        }
        // Either side of the window counts as finished. With start 100 and end 200, times 99 and
        // 201 are finished, while 100 and 200 are not.
        bool is_timeout = timestamp > model.BaseInfo.end_time || timestamp < model.BaseInfo.start_time;
        ope_cfg.is_fetch_finished = is_timeout;
    }

    void HandleEventNiudanSucess(PackGashapon.M2C_GASHAPON_GASHAPON result)
    {
        // When the gashapon panel is visible, the result panel waits for the animation, and the
        // animation is told whether any item has is_gold equal to 1.
        if (NiuDanLogic.Instance != null && NiuDanLogic.Instance.Visible)
        {
            bool has_gold = false;
            if (result.equips != null)
            {
                foreach (var data in result.equips)
                {
                    if (data.is_gold == 1)
                    {
                        has_gold = true;
                        break;
                    }
                }
            }
            NiuDanLogic.Instance.PlayNiudanAnim(() => {
                NiuDanResultPanel.ShowResult(result);
            }, has_gold);
            return;
        }

        if (result.equips == null)
        {
            return;
        }
        // Only the id and count are carried into each reward item, and the title is formatted with
        // the draw count.
        List<EquipItem> reward_items = new List<EquipItem>();
        foreach (var data in result.equips)
        {
            EquipItem item = new EquipItem();
            item.equip_id = data.equip_id;
            item.stack_num = data.equip_num;
            reward_items.Add(item);
        }
        CommonRewardPanel.ShowRewardPanel(Lang.GetString("LANG_SHOW_NIUDAN_TITLE", result.times), reward_items);
    }
}
