using UnityEngine;

internal interface IGuardBehaviour
{
    /// <summary>
    /// 攻击目标连续被攻击次数
    /// </summary>
    int GetGuardTargetBeAttackCount();

    /// <summary>
    /// 攻击目标合法性检查
    /// </summary>
    int GetGuardTargetAoiId();
}
