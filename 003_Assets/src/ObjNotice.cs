/*
 * Lists the notice codes an object can raise as it moves, walks, collects, jumps, fights, is hit,
 * dies, revives or changes its appearance, weapon or position, most of them as start and end
 * pairs.
 */
using UnityEngine;

/// <summary>
/// The values are written out and run from 0 to 58 with no gaps, so a new notice can take 59
/// without shifting any existing code.
/// </summary>
public enum ObjNotice
{
    /// <summary>
    /// Zero is the default of an unset ObjNotice field, so Invalid stands for no notice.
    /// </summary>
    Invalid = 0,
    OnMoveStart = 1,
    OnMoveEnd = 2,
    OnWalkStart=3,
    OnWalkEnd=4,
    OnNWIdle=5,
    OnCollectStart=6,
    OnCollectEnd=7,
    OnJumpStart = 8,
    OnJumpEnd = 9,
    OnForwardStart = 10,
    OnForwardEnd = 11,
    OnBeAttacked = 12,
    OnCombatidleEnter = 13,
    OnCombatidleLeave = 14,
    OnXuanFengZhanEnter = 15,
    OnXuanFengZhanLeave = 16,
    OnPlaySkillStart = 17,
    OnHorseSkillStart = 18,
    OnPlaySkillEnd = 19,
    OnPlayCustom = 20,
    OnPlayFace = 21,
    OnStopCustom = 22,
    OnXuli = 23,
    OnXuliEnd = 24,
    //坐骑将坐骑放下
    OnSitEnter = 25,
    //坐骑将坐骑拿起
    OnSitLeave = 26,
    //攻击动作结束
    OnAttackLeave = 27,
    //悬风斩受伤
    OnWound = 28,
    /// <summary>
    /// These pair as 29 and 30, like most start and end codes here, though OnHorseSkillStart (18)
    /// sits between OnPlaySkillStart and OnPlaySkillEnd.
    /// </summary>
    OnWoundInSky = 29,
    OnWoundInSkyStop = 30,
    OnFukongStart = 31,
    OnFukongEnd = 32,
    OnJiDao = 33,
    OnJiDaoStop = 34,
    OnBePushStart = 35,
    OnBePushEnd = 36,
    OnGreeting = 37,
    OnJiFeiInSkyStart = 38,
    OnJiFeiInSkyEnd = 39,
    //坠落开始
    QiShen_1 = 40,
    //落地
    QiShen_2 = 41,
    //闯义结束
    OnWoundLeave = 42,
    //死亡开始
    OnDie = 43,
    //死亡结束
    OnDead = 44,
    //原地复活
    OnRebirth = 45,
    //吼叫
    OnRoar = 46,
    //吼叫结束
    OnRoarStop = 47,
    //触屏动作
    OnTouchAction = 48,
    //慢击
    SlowAttackAnim = 49,
    //后翻
    HouFan = 50,
    //变身状态
    ChangeAppear = 51,
    //修改武器
    ChangeWeapon = 52,
    ChangeWeaponAnim = 53,
    //修改坐标，用于离婚
    ChangePos = 54,
    //修改星星皮套
    ChangeXXp = 55,
    //开始移动
    StartMove = 56,
    //技能目标位置表现
    PlayTargetPostion = 57,
    //资源准备完成
    ResourcePrepareEnd = 58,
}
