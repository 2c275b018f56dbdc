using System.Collections.Generic;

// 自动对话记下的临时数据: 最近对话的 NPC 与任务, 各 NPC 剧情读到的位置
class BBBTmpVar
{
    public static readonly BBBTmpVar Instance = new BBBTmpVar();

    public entity.NpcBase LastTalkNpcBase;
    public entity.CharacterTask LastTalkNpcCTask;
    public Dictionary<int, int> npc_dialog_prog = new Dictionary<int, int>(); // npc_base_id -> 读到的对白序号
}
