// NPC 的功能类型 (NpcBase.npc_sort_ids 里的值), 已知的取 entity.NpcDefs
public enum NpcFunction
{
    KeFuShiJi = entity.NpcDefs.NPC_SORT_ID_CHARM_ANGEL,    // 魅力美人汤 (客服使者)
    Marry = entity.NpcDefs.NPC_SORT_ID_LOVERS_MARRY,       // 爱恋 结婚
    Divorce = entity.NpcDefs.NPC_SORT_ID_LOVERS_DIVORCE,   // 爱恋 离婚
    HairStyle = entity.NpcDefs.NPC_SORT_ID_AVATAR_DESIGNER, // 外装更改
    Role = 7,      // value not fixed by the code
    GemInset = 8,  // value not fixed by the code
}
