/*
 * Opens the invite-reward and invitee-list panels and keeps invite data current after level-ups.
 * OnAppInit subscribes to the role model's level-up event, whose handler asks the invite model to
 * repair invitee entries. Each Show method passes its own panel field by ref to ShowPanel.
 */
using System;
using UnityEngine;

class InviteCodeControl : Control
{
	public InviteCodeModel model;

	private InviteRewardsPanel _invite_reward_panel;		
	
	private InviteeListPanel _invitee_list_panel;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void OnAppInit ()
	{
        // Level-ups that happen before OnAppInit runs do not trigger the repair.
        PluginMM.role.model.RoleLevelUpEvent+= new Action (RoleLevelUpEvent);
	}

	/// <summary>
	/// 显示 邀请码 邀请奖励 界面	
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ShowInviteRewardPanel ()
	{
		ShowPanel<InviteRewardsPanel> (ref _invite_reward_panel);
	}

	/// <summary>
	/// 显示 好友返利 界面
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void ShowInviteeListPanel(){
		ShowPanel<InviteeListPanel> (ref _invitee_list_panel);
	}

	/// <summary>
	/// 如果玩家升级了应该之前返回的已领取或未建立可领取还存在
	/// 清理掉这些删除的数据
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void RoleLevelUpEvent(){
        model.RepairEmptyNoOpenInvitee();
	}

}
