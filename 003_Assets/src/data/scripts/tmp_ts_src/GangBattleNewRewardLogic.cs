/*
 * Shows gang battle rank rewards from the battle reward config held by the control's model, in one
 * of two modes chosen by reward_sort. OnInit subscribes UpdateUI to the model's config-update
 * event and OnTerm removes it, so the list redraws whenever new config arrives; OnShow also
 * redraws. UpdateUI flattens the chosen config lists into (flag, rank_reward_conf) pairs.
 * SetRewardItemData fills each row's rank text and nested equip list, and SetEquipItemData draws
 * each equip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

/// <summary>
/// 帮派战GUI逻辑
/// </summary>
public class GangBattleNewRewardLogic : mygui2.UILogic
{
    private GangBattleNewControl _battle_new_ctrl;

    /// <summary>
    /// Picks which config lists and text keys are used; an unset field holds REWARD_ONE_GAME, the
    /// enum's first member.
    /// </summary>
    public GangBattleNewRewardLogic.ERewardSort reward_sort;

    protected override void OnInit()
    {
        // Paired with the removal in OnTerm so the model stops calling into this logic once it is
        // terminated.
        _battle_new_ctrl.model.OnBattleRewardConfUpdate += UpdateUI;
    }

    protected override void OnTerm()
    {
        _battle_new_ctrl.model.OnBattleRewardConfUpdate -= UpdateUI;
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnClick(string id)
    {
        
    }

    void UpdateUI()
    {
        // Skips work while hidden; OnShow calls UpdateUI again, so config updates that arrive
        // while hidden still appear on the next show.
        if (!Visible)
        {
            return;
        }
        // The title label is found under the parent logic's object, not this logic's own object.
        GameObject go_title = GetParentLogic().gameObject.FindChild("Label1", false, true);
        go_title.SetText(Lang.GetString(this.reward_sort == GangBattleNewRewardLogic.ERewardSort.REWARD_ONE_GAME ? "KEY_666858" : "KEY_666806"));
        UnityEngine.UI.List list = FindChild<UnityEngine.UI.List>("Frame", false, true);
        PackGangBattleNew.B2C_NEW_GANG_BATTLE_REWARD_CONF battle_reward_config = this._battle_new_ctrl.model.battle_reward_config;
        // The bool key records the source list: false for gang rank rewards, true for ch rank
        // rewards and saiji rewards; only REWARD_ONE_GAME mode reads it.
        List<KeyValuePair<bool, PackGangBattleNew.rank_reward_conf>> result_item_datas = new  List<KeyValuePair<bool, PackGangBattleNew.rank_reward_conf>> ();
        if (this.reward_sort == GangBattleNewRewardLogic.ERewardSort.REWARD_ONE_GAME)
        {
            // Null lists are skipped, so missing config yields a shorter or empty list; gang
            // entries are added before ch entries.
            if (battle_reward_config.gang_rank_rewards != null)
            {
                foreach (PackGangBattleNew.rank_reward_conf item_data in battle_reward_config.gang_rank_rewards)
                {
                    KeyValuePair<bool, PackGangBattleNew.rank_reward_conf> item = new KeyValuePair<bool, PackGangBattleNew.rank_reward_conf>(false, item_data);
                    result_item_datas.Add(item);
                }
            }
            if (battle_reward_config.ch_rank_rewards != null)
            {
                foreach (PackGangBattleNew.rank_reward_conf item_data_1 in battle_reward_config.ch_rank_rewards)
                {
                    KeyValuePair<bool, PackGangBattleNew.rank_reward_conf> item_1 = new KeyValuePair<bool, PackGangBattleNew.rank_reward_conf>(true, item_data_1);
                    result_item_datas.Add(item_1);
                }
            }
        }
        else
        {
            if (battle_reward_config.saiji_pk_rank_reward != null)
            {
                foreach (PackGangBattleNew.rank_reward_conf item_data_0 in battle_reward_config.saiji_pk_rank_reward)
                {
                    KeyValuePair<bool, PackGangBattleNew.rank_reward_conf> item_0 = new KeyValuePair<bool, PackGangBattleNew.rank_reward_conf>(true, item_data_0);
                    result_item_datas.Add(item_0);
                }
            }
        }
        list.UpdateItems(result_item_datas, SetRewardItemData, 0);
    }

    void SetRewardItemData(GameObject go_item, KeyValuePair<bool, PackGangBattleNew.rank_reward_conf> kv_item_data)
    {
        string desc = "";
        PackGangBattleNew.rank_reward_conf item_data = kv_item_data.Value;
        // rank_b 3 and rank_e 3 give "3"; rank_b 4 and rank_e 10 give "4~10".
        string rank_range = (item_data.rank_b == item_data.rank_e) ? (item_data.rank_b.ToString()) : (item_data.rank_b + "~" + item_data.rank_e);
        if (this.reward_sort == GangBattleNewRewardLogic.ERewardSort.REWARD_ONE_GAME)
        {
            // Key false means the row came from gang_rank_rewards, so it uses the gang description
            // key.
            if (!kv_item_data.Key)
            {
                desc = Lang.GetString("KEY_666914", new object[] { rank_range});
            }
            else
            {
                desc = Lang.GetString("KEY_666964", new object[] { rank_range});
            }
        }
        else
        {
            desc = Lang.GetString("KEY_667016", new object[] { rank_range});
        }
        go_item.FindChild("Label", false, true).SetText(desc);
        UnityEngine.UI.List chest_list = go_item.FindChild<UnityEngine.UI.List>("ItemList", false, true);
        // Each row fills its own inner list from the row's equips, one SetEquipItemData call per
        // equip.
        chest_list.UpdateItems(item_data.equips, SetEquipItemData, 0);
    }

    void SetEquipItemData(GameObject go_item, PackGangBattleNew.equip_reward item_data)
    {
        // Equip id and count are cast to int before they go to the shared equip-box helper.
        equip_ext.SetEquipBoxUI(go_item, (int)item_data.equip_id, (int)item_data.equip_num, 0, 2, true, false, true, -1);
    }

    /// <summary>
    /// REWARD_ONE_GAME shows gang and ch rank rewards; REWARD_SAI_JI shows saiji_pk_rank_reward.
    /// </summary>
    public enum ERewardSort
    {
        REWARD_ONE_GAME,
        REWARD_SAI_JI
    }
}
