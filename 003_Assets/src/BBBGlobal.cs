// 自动玩法的全局工具: 提示, NPC 能否在本地显示
static class BBBGlobal
{
    public static void LogTip(string msg)
    {
        BaseMM.notice.ShowTip(msg, false, false);
    }

    // 该 NPC 有配置, 可以在本地造出来
    public static bool IsMeShowId(int npc_base_id)
    {
        return DB.NpcBaseMap.ContainsKey(npc_base_id);
    }
}
