/*
 * Shows the invite-code referral rewards as a list, one row per reward, each with its condition,
 * remaining count, claim button, red-dot badge and equipment icons. Showing the panel subscribes
 * to the reward model's update event and fills the list; hiding it unsubscribes. Each row's claim
 * button carries its reward record, so a click sends a fetch request for that reward's id. Model
 * updates then rebuild every row.
 */
using UnityEngine;
using System.Collections.Generic;
using entity;

class InviteRewardsPanel : mygui2.MyPanel2
{
    InviteCodeControl _invite_code_ctrl;
    RewardSpecialControl _reward_special_ctrl;

	protected override void OnInit()
	{
	}

	protected override void OnShow()
	{
        // Paired with the removal in OnHide, so the handler is attached once per show.
        _reward_special_ctrl.model.RewardUpdateEvent += RewardUpdateEvent;
        UpdateUI();
	}

	protected override void OnHide()
	{
        _reward_special_ctrl.model.RewardUpdateEvent -= RewardUpdateEvent;
	}

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "ButtonLq":
                {
                    // The record was attached to this button in SetRewardItemData.
                    RewardSpecialBase data = mygui_ext.GetData(_cur_sender) as RewardSpecialBase;
                    _reward_special_ctrl.model.SendFetchReward(data.id);
                }
                break;
        }
    }

    void RewardUpdateEvent()
    {
        UpdateUI();
    }

    #region UI逻辑

    void UpdateUI()
    {
        // Updates that arrive while hidden are skipped; OnShow rebuilds the list anyway.
        if (!Visible) return;

        UnityEngine.UI.List list_reward = FindChild<UnityEngine.UI.List>("ContainerList/ScrollView");

        List<RewardSpecialBase> rewards = RewardSpecialUtils.GetRewardSpecialBasesBySort(entity.RewardSpecialDefs.REWARD_SPECIAL_SORT_INVITE_CODE_REFERRALS);

        list_reward.UpdateItems<RewardSpecialBase>(rewards, SetRewardItemData);
    }

    void SetRewardItemData(GameObject go_item, RewardSpecialBase item_data)
    {
        GameObject go_button_get = go_item.FindChild("ButtonLq");
        mygui_ext.SetData(go_button_get, item_data);

        const int type_invite = entity.RewardSpecialDefs.REWARD_SPECIAL_SORT_INVITE_CODE_REFERRALS;
        int num_enfetch = 0;
        int num_fetched = 0;
        int num_max = item_data.max_fetch_num;
        bool is_enfetch_now = false;

        if (_reward_special_ctrl.model.RewardsDic.ContainsKey(type_invite))
        {
            ChRewardSpecial obj_special = null;
            // isEnFetch fills obj_special by ref; if no record comes back, both counts stay zero.
            is_enfetch_now = _reward_special_ctrl.model.isEnFetch(type_invite, item_data.id, ref obj_special);
            if (obj_special != null)
            {
                num_enfetch = obj_special.en_fetch_num;
                num_fetched = obj_special.fetched_num;
            }
        }

        /* 达成条件 */
        GameObject go_container_cond = go_item.FindChild("ContainerCond");
        go_container_cond.FindChild("LabelCond").SetText(item_data.cond_v1.ToString());

        /* 已领 / 可领 */
        go_button_get.GetComponent<UnityEngine.UI.Button>().interactable = is_enfetch_now;
        // Remaining uses the cap, not the earned count: a cap of 5 with 2 fetched shows 3.
        go_item.FindChild("LabelNum").SetText(Lang.GetString("剩余{0}次", num_max - num_fetched));

        // Earned minus fetched gives the unclaimed count: 3 earned and 1 fetched shows a badge of
        // 2, while zero or less removes the badge.
        int num_left = num_enfetch - num_fetched;
        // The row's object name makes the path unique, so each row keeps its own badge.
        string flag_path = "ContainerList/ScrollView/" + go_item.name + "/ButtonLq.Icon(Clone)";
        if (num_left > 0) {
            mygui2.UILogic.AddFlag(flag_path, mygui2.FlagType.RedDotNumber, num_left, false, -9f, -9f);
        }
        else {
            mygui2.UILogic.RemoveFlag(flag_path);
        }

        GameObject go_container_equip = go_item.FindChild("ContainerEquip");
        List<EquipItem> reward_equip_items = EquipUtils.EquipsHtArr2EquipItems(item_data.reward_equips);
        go_container_equip.GetComponent<UnityEngine.UI.List>().UpdateItems<EquipItem>(reward_equip_items, SetEquipItemData);
    }

    void SetEquipItemData(GameObject go_item, EquipItem equip_item)
    {
        equip_ext.SetEquipBoxUI(go_item, (int)equip_item.equip_id, equip_item.stack_num);
    }

    #endregion
}
