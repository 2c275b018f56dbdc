// 对话里特别处理的 NPC (npc base id)
public enum ENpcBase
{
    BAIXIAOSHENG = 99001, // 百晓生; value not fixed by the code
    CHENGYUSHENG = 99002, // 程玉生; value not fixed by the code
}
