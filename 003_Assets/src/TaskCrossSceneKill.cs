using System.Collections;
using UnityEngine;

// 跨场景杀怪任务: 场景里还没有怪时, 等它们刷出来
class TaskCrossSceneKill : entity.CharacterTask
{
    public IEnumerator RefreshWhenNoEnemy(bool is_stop)
    {
        var self = PluginMM.mainRole.GetMainRole();
        while (!is_stop && self != null && PluginMM.obj.FindNearestEnemy(self, 10f) == null) // 10: 同自动攻击找敌人的半径
            yield return new WaitForSeconds(1);
    }
}
