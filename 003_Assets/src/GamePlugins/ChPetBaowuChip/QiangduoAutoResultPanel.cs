/*
 * Shows the outcome of an automatic robbing run. On show, it fills text fields from the server
 * result. On any click the base class does not handle, it turns the merged reward table into a
 * reward list, opens the common reward panel and hides itself. That panel's close callback reopens
 * the chip main panel. OnShow reads _result, so the panel is made through ShowResult, which sets
 * the result before calling Show.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using entity;
using mygui2;
public class QiangduoAutoResultPanel : MyPanel2
{
    private static QiangduoAutoResultPanel panel;
    private PackChPetBaowuChip.M2C_BAOWU_CHIP_ROB_AUTO _result;
    /// <summary>
    /// Chip and equip rewards merged by id. Built in OnShow and read in OnClickGet.
    /// </summary>
    private Hashtable _get_reward_euqips;

    public static QiangduoAutoResultPanel ShowResult(PackChPetBaowuChip.M2C_BAOWU_CHIP_ROB_AUTO data)
    {
        QiangduoAutoResultPanel enemy_val_diff_panel = new QiangduoAutoResultPanel();
        enemy_val_diff_panel._result = data;
        enemy_val_diff_panel.Show();
        return enemy_val_diff_panel;
    }

    protected override void OnShow()
    {
        base.SetText("bottom_add_title", Lang.GetString("pet_skill_click_screen"));

        // Chips are copied first, then equips, so an equip whose key matches a chip key overwrites
        // that chip's count.
        this._get_reward_euqips = new Hashtable();
        if (this._result.rand_reward_chips != null)
        {
            foreach (DictionaryEntry entry2 in this._result.rand_reward_chips)
            {
                this._get_reward_euqips[entry2.Key] = entry2.Value;
            }
        }
        if (this._result.rand_reward_equips != null)
        {
            foreach (DictionaryEntry entry2 in this._result.rand_reward_equips)
            {
                this._get_reward_euqips[entry2.Key] = entry2.Value;
            }
        }
        base.SetText("count", this._result.reward_silver.ToString());
        base.SetText("exp_cnt", this._result.reward_exp.ToString());

        // Displayed as negative twice the rob count. For example, 5 robs shows -10.
        int count = -(_result.total_rob_num * 2);
        base.SetText("jiangli_jinbi_cnt", count.ToString());

        string _get_jewel_cnt;
        string _equip_Title = "";
        // Each robbed entry adds one formatted piece of colored title and count. With no entries,
        // a shorter string with only the rob count is used.
        if (this._result.robed_chip_eids != null && this._result.robed_chip_eids.Count != 0)
        {
            foreach (DictionaryEntry entry2 in this._result.robed_chip_eids)
            {
                _equip_Title += Lang.GetString("BaowuChip_equip_remain_item", EquipUtils.GetColorEquipTitle(ConvertUtils.ToInt(entry2.Key.ToString())), ConvertUtils.ToInt(entry2.Value.ToString()));
            }

            _get_jewel_cnt = Lang.GetString("BaowuChip_qiangduo_result_345", _result.total_rob_num, _equip_Title);
        }
        else
        {
            _get_jewel_cnt = Lang.GetString("BaowuChip_qiangduo_result", this._result.total_rob_num);
        }

        base.SetText("rob_num", _get_jewel_cnt);
    }

    protected override bool ProcessDefaultClick(string id)
    {
        // Any click the base does not handle collects the rewards. The method returns false either
        // way.
        if (!base.ProcessDefaultClick(id))
        {
            OnClickGet();
        }
        return false;
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "new":
                break;

            default:
                break;
        }

    }

    private void OnClickGet()
    {
        List<EquipItem> _random_reward = new List<EquipItem>();
        // The key becomes equip_id and the value becomes stack_num, both parsed from their string
        // form.
        foreach (DictionaryEntry _equip in HashtableUtils.GetDEList(_get_reward_euqips))
        {
            EquipItem _item = new EquipItem();
            _item.equip_id = ConvertUtils.ToInt((_equip.Key.ToString()));
            _item.stack_num = ConvertUtils.ToInt(_equip.Value.ToString());
            _random_reward.Add(_item);
        }
        CommonRewardPanel.ShowRewardPanel("", _random_reward, "", null, true, delegate
         {
             PluginMM.petBaowuChipControl.ShowMainPanel();

         }, false);

        // Hidden right after the reward panel opens. Closing that panel leads to the chip main
        // panel.
        Hide();
    }
}
