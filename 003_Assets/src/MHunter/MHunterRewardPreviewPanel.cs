/*
 * Tabbed panel that carries the activity id its reward preview logics read through GetParentLogic.
 * Its static constructor sets the two tab title strings once, before the type is first used.
 */
using mygui2;
using entity;
using PackOpeActivity;
using UnityEngine;

class MHunterRewardPreviewPanel : MPanelSelTab
{
	private GangBattleNewControl _battle_new_ctrl = null;
	
	private MHunterRewardPreviewLogic _attack_reward_logic = null;
	private MHunterRewardPreviewLogic _kill_reward_logic = null;
	
	public int ope_act_id = 0;
	public static string TAB_REWARD_JIE = null;
	public static string TAB_REWARD_NOW = null;
	
	protected override void OnInit()
	{
	}
	
	protected override void OnShow()
	{
		UpdateUI();
	}
	
	protected override void OnHide()
	{
	}
	
	private void UpdateUI()
	{
		if (!Visible)
		{
			return;
		}
	}
	
	static MHunterRewardPreviewPanel()
	{
		TAB_REWARD_JIE = "击杀奖励";
		TAB_REWARD_NOW = "当场活动奖励";
	}
}
