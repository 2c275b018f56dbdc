/*
 * Drives the invite panel. While the panel is shown, it listens for role level-ups, invite info,
 * invitee changes and reward updates, asks the server for fresh reward and invitee data, and
 * redraws; hiding the panel removes the same handlers. Clicks open help or sub-panels, copy the
 * player's own code, submit a typed code, or claim a reward.
 */
using mygui2;
using UnityEngine;
using UnityEngine.UI;

internal partial class InviteInfoLogic : UILogic
{
    /// <summary>
    /// 邀请码控制器
    /// </summary>
    private InviteCodeControl _invite_code_ctrl;
    
    /// <summary>
    /// 特殊奖励控制器
    /// </summary>
    private RewardSpecialControl _reward_special_ctrl;

    /// <summary>
    /// 处理框架初始化事件
    /// </summary>
    protected override void OnInit()
    {
    }
    
    /// <summary>
    /// 处理框架显示事件
    /// </summary>
    protected override void OnShow()
    {
        // Each handler added here is removed in OnHide. If the two lists drift apart, repeated
        // showing stacks duplicate handlers.
        PluginMM.role.model.RoleLevelUpEvent += RoleLevelUpEvent;
        _invite_code_ctrl.model.InviteInfoGetEvent += InviteInfoGetEvent;
        _invite_code_ctrl.model.InviteeUpdateEvent += UpdateUI;
        _reward_special_ctrl.model.RewardUpdateEvent += RewardUpdateEvent;
        
        // The replies come back through the events subscribed above, so these requests must follow
        // the subscriptions.
        _reward_special_ctrl.model.SendGetRewardSpecialInfo(4);
        _invite_code_ctrl.model.SendGetInvitees();
        
        // Draws from the current model data at once instead of waiting for the replies.
        this.UpdateUI();
    }

    /// <summary>
    /// 处理框架隐藏事件
    /// </summary>
    protected override void OnHide()
    {
        // Removes exactly the four handlers that OnShow adds.
        PluginMM.role.model.RoleLevelUpEvent -= RoleLevelUpEvent;
        _invite_code_ctrl.model.InviteInfoGetEvent -= InviteInfoGetEvent;
        _invite_code_ctrl.model.InviteeUpdateEvent -= UpdateUI;
        _reward_special_ctrl.model.RewardUpdateEvent -= RewardUpdateEvent;
    }

    /// <summary>
    /// 处理控件单击事件
    /// </summary>
    /// <param name="id"></param>
    protected override void OnClick(string id)
    {
        // Declared outside the switch because all C# switch sections share one scope.
        string bh_code = null;
        switch (id)
        {
            case "go_invite_help_icon"://邀请规则
                // The 50 passed into the help text is a separate literal from the level limit in
                // the code-entry case, so changing one does not change the other.
                CommonHelpPanel.ShowHelp(
                    Lang.GetString(LangKey.PanelInvite_Help_Title),
                    Lang.GetString(LangKey.PanelInvite_Help_Content, 50),
                    TextAnchor.UpperLeft
                    );
                break;
            case "btn_copy":
                AppUtils.SetClipboard(_invite_code_ctrl.model.my_invite_code);
                BaseMM.notice.ShowTip(Lang.GetString(LangKey.PanelInvite_CopySuc), false, false);
                break;
            case "btn_enter"://填写邀请码
                // A role at level 49 may enter a code. At level 50 or above it only sees a tip and
                // nothing is sent.
                bool is_role_level_too_high = PluginMM.role.model.role.level >= 50;
                if (is_role_level_too_high)
                {
                    BaseMM.notice.ShowTip(Lang.GetString(LangKey.InviteCode_NotEnoughRoleLevel), false, false);
                    return;
                }
                bh_code = base.FindChild<InputField>("input_bh_code").text;
                // Only null or empty text is rejected here, so whitespace-only text is still sent.
                if (string.IsNullOrEmpty(bh_code))
                {
                    BaseMM.notice.ShowTip(Lang.GetString(LangKey.InviteCode_Empty), false, false);
                    return;
                }
                _invite_code_ctrl.model.SendInviteCodeUse(bh_code);
                break;
            case "btn_Receive"://奖励->领取
                _reward_special_ctrl.model.SendFetchReward(401);
                break;
            case "btn_more_reward"://查看更多奖励
                _invite_code_ctrl.ShowInviteRewardPanel();
                break;
            case "btn_invitee_list"://点击查看邀请好友
                _invite_code_ctrl.ShowInviteeListPanel();
                // Marks the new invitees as viewed once the list panel has been opened.
                _invite_code_ctrl.model.SendNewInviteeViewed();
                break;
            case "btn_shop":
                PluginMM.shop.ShowPanel(PanelConst.NID_SHOP, 0);
                break;
        }
    }
}
