/*
 * Redraws the invite screen from the invite-code and special-reward models. If no invite code has
 * been used yet, it shows the code input and the enter button and hides the reward list. Otherwise
 * it fills the reward list with the equipment of reward entry 401 and sets the claim button from
 * the reward state stored under group 4. The player's own invite code and the copy button are only
 * available at level 50 or above. SetEquipItemData is the callback the reward list calls for each
 * item cell.
 */
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

internal partial class InviteInfoLogic : UILogic
{
    
    private void UpdateUI()
    {
        // Skipping the redraw while hidden loses nothing, because OnShow calls UpdateUI again when
        // the screen is next displayed.
        if (!base.Visible)
        {
            return;
        }

        GameObject node_input_code = null;                                        //邀请码输入区域
        GameObject node_get_reward_grid_attachment = null;                        //奖励列表(Grid_Attachment)
        GameObject node_invite_code_btn_enter = null;                             //填写邀请码按钮
        GameObject node_get_reward_btn_ok = null;                                 //领取按钮(btn_Receive)
        GameObject node_get_reward_grid_attachment_empty = null;                  //奖励为空(money_tips)
        
        ChRewardSpecial reward_special_get_result = null;                         // 当前的可领取通知
        bool IsInviteValidate  ;        //是否能填写邀请码

        var go_tmp = base.FindChild("TopAnchor");
        
        node_input_code = mygui_ext.FindChild(go_tmp, "input_code");
        node_get_reward_grid_attachment = mygui_ext.FindChild(go_tmp, "Grid_Attachment");
        node_invite_code_btn_enter = mygui_ext.FindChild(go_tmp, "btn_enter");
        node_get_reward_btn_ok = mygui_ext.FindChild(go_tmp, "btn_Receive");
        node_get_reward_grid_attachment_empty = mygui_ext.FindChild(go_tmp, "money_tips");
        var btn_copy = base.FindChild<Button>("btn_copy");

        // Group 4 and entry 401 identify the invite reward, both in the player's reward state and
        // in the static table; OnClick claims the same entry 401.
        int baseId = 4;
        int uniqueId = 401;
        int myLevel = PluginMM.role.model.role.level;
        // The copy button is enabled at level 50 and above, the same cutoff that shows the code
        // text below and that blocks code entry in OnClick; for example, level 49 gets a disabled
        // button and a blank code.
        btn_copy.interactable = myLevel >= 50;
       
        //确保邀请好友已使用标识
        IsInviteValidate = _invite_code_ctrl.model.IsUsedInviteCode==false;

        if (IsInviteValidate)
        {
            node_get_reward_grid_attachment.SetActive(false);
            node_input_code.SetActive(true);
            // Every redraw resets the field's text to empty.
            node_input_code.GetComponent<InputField>().text = "";
            node_get_reward_btn_ok.SetActive(false);
            node_invite_code_btn_enter.SetActive(true);
            node_get_reward_grid_attachment_empty.SetActive(true);
        }
        else
        {
            node_input_code.SetActive(false);
            node_get_reward_btn_ok.SetActive(true);
            node_invite_code_btn_enter.SetActive(false);
            node_get_reward_grid_attachment.SetActive(true);
            node_get_reward_grid_attachment_empty.SetActive(false);

            //设置奖励
            RewardSpecialBase target_reward = DB.RewardSpecialBaseMap[uniqueId];
            var equipData = EquipUtils.EquipsHtArr2EquipItems(target_reward.reward_equips);
            var list = node_get_reward_grid_attachment.GetComponent<UnityEngine.UI.List>();
            list.UpdateItems(equipData, SetEquipItemData);

            // The key must be checked at both levels of the nested dictionary before indexing; if
            // group 4 or entry 401 is absent, the claim button keeps the interactable state, gray
            // look and label it already had.
            bool is_reward_missing = _reward_special_ctrl.model.RewardsDic.ContainsKey(baseId) == false || _reward_special_ctrl.model.RewardsDic[baseId].ContainsKey(uniqueId) == false;
            if (!is_reward_missing)
            {
                bool is_enough_mile;
                // isEnFetch returns whether the reward can be claimed now, and it may set
                // reward_special_get_result through the ref argument to the entry it checked.
                is_enough_mile = _reward_special_ctrl.model.isEnFetch(baseId, uniqueId, ref reward_special_get_result);
                
                // 领取按钮状态
                node_get_reward_btn_ok.GetComponent<Button>().interactable = is_enough_mile;
                //  获取里程是否满足条件
                UnityEngine.ugui_ext.SetGray(node_get_reward_btn_ok.GetComponent<Image>(), !is_enough_mile);

                // The label is SpecialStory_Btn_V only when the reward cannot be claimed and its
                // status is already-fetched; every other case, including a claimable reward, uses
                // SpecialStory_Btn_Not.
                mygui_ext.SetText(node_get_reward_btn_ok, Lang.GetString(  !is_enough_mile && reward_special_get_result != null && reward_special_get_result.status == RewardSpecialDefs.REWARD_SPECIAL_STATUS_ALREADY_FETCH 
                    ? LangKey.SpecialStory_Btn_V : LangKey.SpecialStory_Btn_Not));
            }
        }

        //邀请码
        string target_invite_code = myLevel >= 50 ? Lang.GetString(LangKey.InviteCode_DispFormater, _invite_code_ctrl.model.my_invite_code) : "" ;
        mygui_ext.SetText(base.FindChild("invite_code"), target_invite_code);
        //新增玩家邀请提示
        base.FindChild("icon_guide1").SetActive((_invite_code_ctrl.model.is_has_new_invitee));
    }

    /// <summary>
    /// 设置装备和坐骑物品格子
    /// </summary>
    /// <param name="go_item"></param>
    /// <param name="equip_item"></param>
    private void SetEquipItemData(GameObject go_item, EquipItem equip_item)
    {
        // Attaches the EquipItem to the cell object, then draws the cell's icon and count from
        // equip_id and stack_num.
        mygui_ext.SetData(go_item, equip_item);
        equip_ext.SetEquipBoxUI(go_item, equip_item.equip_id, equip_item.stack_num);
    }
}
