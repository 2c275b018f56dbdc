/*
 * Event handlers for the invite info UI: on level-up it re-requests special reward info, but only
 * while visible; invite or reward updates redraw it.
 */
using mygui2;

internal partial class InviteInfoLogic : UILogic
{
    private void RoleLevelUpEvent()
    {
        //领取下好友大礼包领取状态
        
        bool IsUnVisible = !base.Visible;
        if (IsUnVisible) return;
        
        PluginMM.reward_special.model.SendGetRewardSpecialInfo(4);
    }
    
    private void InviteInfoGetEvent()
    {
        this.UpdateUI();
    }

    private void RewardUpdateEvent()
    {
        this.UpdateUI();
    }
}
