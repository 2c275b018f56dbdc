using System;
using UnityEngine;
using entity;

internal interface ITeamGameInterface
{
    /// <summary>
    /// 显示奖励预览
    /// </summary>
    void ShowRewardPreview(ActiveSubBase abase);

    /// <summary>
    /// 获取动态奖励的文字提示
    /// </summary>
    string GetDynRewardDesc(ActiveSubBase abase);

    /// <summary>
    /// 玩法开始进行前的检查,如果并没满足条件,则会弹窗提示,满足条件则调用fn_entry进入游戏
    /// </summary>
    bool CheckEnterGame(int members_count, ActiveSubBase abase, Action fn_entry);
}
