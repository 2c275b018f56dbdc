using entity;

// 场景对象的类型 (Data.aoi_type); 和服务端一致的取 AoiObjectType 的值
public enum EnumAoiType : byte
{
    MainPlayer = AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER,
    Pet = AoiObjectType.AOI_OBJECT_TYPE_ID_PET,
    GuardNpc = AoiObjectType.AOI_OBJECT_TYPE_ID_GUARD_NPC,
    Monster = AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER,
    Npc = AoiObjectType.AOI_OBJECT_TYPE_ID_NPC,
    MainNvshen = AoiObjectType.AOI_OBJECT_TYPE_ID_GODDNESS,
    Beast = AoiObjectType.AOI_OBJECT_TYPE_ID_BEAST,
    MainSpirit = AoiObjectType.AOI_OBJECT_TYPE_ID_SPIRIT,
    // 只在客户端的对象
    MainWife = 30, // value not fixed by the code
    OtherWing = 31, // value not fixed by the code
    Effect = 32, // value not fixed by the code
}
