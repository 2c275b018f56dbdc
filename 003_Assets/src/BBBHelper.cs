using System.Collections;

// 自动玩法的小工具: 走过去打怪, NPC 剧情的进度与每句对白的时长
static class BBBHelper
{
    // 主角走到敌人身边攻击它 (同点选敌人); ground_id 为刷级的区域
    public static IEnumerator MoveForAttack(ObjBehaviour target, int ground_id)
    {
        var self = PluginMM.mainRole.GetMainRole();
        if (self == null || target == null) yield break;
        PluginMM.mainRole.OnTouchObject(target);
        yield return null;
        while (self.IsMoving) yield return null;
    }

    // 最近对话的 NPC 剧情读到了第几句
    public static int GetNpcDialogProg2()
    {
        var npc_base = BBBTmpVar.Instance.LastTalkNpcBase;
        int prog;
        if (npc_base == null || !BBBTmpVar.Instance.npc_dialog_prog.TryGetValue(npc_base.id, out prog)) return 0;
        return prog;
    }

    // 一句对白停留的秒数
    public static float GetNpcDialogLastingTime(string content)
    {
        return 1.5f + (content != null ? content.Length : 0) * 0.1f; // value not fixed by the code
    }
}
