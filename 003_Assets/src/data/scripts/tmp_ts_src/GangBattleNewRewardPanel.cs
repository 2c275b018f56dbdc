/*
 * Tabbed reward panel that holds two GangBattleNewRewardLogic instances and a help logic. OnInit
 * switches one reward logic to REWARD_SAI_JI while the other keeps the default mode. OnShow asks
 * the model for reward config, which the reward logics receive through the model's update event.
 */
using UnityEngine;
using mygui2;

/// <summary>
/// 帮派战 -界面逻辑
/// </summary>
internal class GangBattleNewRewardPanel : MPanelSelTab
{
    public static string TAB_REWARD_JIE;

    public static string TAB_REWARD_NOW;

    public static string TAB_REWARD_HELP;

    private GangBattleNewControl _battle_new_ctrl;

    private GangBattleNewRewardLogic _jie_reward_logic;

    private GangBattleNewRewardLogic _nowgame_reward_logic;

    private GangBattleNewHelpLogic _help_logic;

    protected override void OnInit()
    {
        // _nowgame_reward_logic is never set here, so it keeps REWARD_ONE_GAME.
        _jie_reward_logic.reward_sort = GangBattleNewRewardLogic.ERewardSort.REWARD_SAI_JI;
    }

    protected override void OnShow()
    {
        // Requests the config each time the panel opens; the lists redraw when the model raises
        // OnBattleRewardConfUpdate.
        _battle_new_ctrl.model.SendGetBattleRewardConf();
        UpdateUI();
    }

    protected override void OnHide()
    {
        
    }

    void UpdateUI()
    {
        if (!Visible)
        {
            return;
        }
    }

    /// <summary>
    /// 静态构造函数
    /// </summary>
    static GangBattleNewRewardPanel()
    {
        // Tab names are stored as language keys.
        TAB_REWARD_JIE = "KEY_667378";
        TAB_REWARD_NOW = "KEY_667402";
        TAB_REWARD_HELP = "KEY_667426";

    }
}
