namespace entity
{
    /// <summary>
    /// 和服务端的类型进行对应。
    /// </summary>
    public class AoiObjectType
    {
        public const int AOI_OBJECT_TYPE_ID_PLAYER = 1;     //玩家
        public const int AOI_OBJECT_TYPE_ID_PET = 2;        //宠物
        public const int AOI_OBJECT_TYPE_ID_ROBOT = 3;      //机器人
        public const int AOI_OBJECT_TYPE_ID_GUARD_NPC = 4;  //守护npc
        public const int AOI_OBJECT_TYPE_ID_MONSTER = 5;    //怪物
        public const int AOI_OBJECT_TYPE_ID_NPC = 6;        //NPC
        public const int AOI_OBJECT_TYPE_ID_ITEM = 7;       //物品
        public const int AOI_OBJECT_TYPE_ID_GODDNESS = 8;   //女神
        public const int AOI_OBJECT_TYPE_ID_TRAP = 10;      //陷阱
        public const int AOI_OBJECT_TYPE_ID_BEAST = 11;      //和风怪
        public const int AOI_OBJECT_TYPE_ID_TRANSMIT = 20;  //传送点
        public const int AOI_OBJECT_TYPE_ID_HORSE = 21;     //坐骑
        public const int AOI_OBJECT_TYPE_ID_PLANT = 22;     //种子       
        public const int AOI_OBJECT_TYPE_ID_SPIRIT = 23;    //精灵
        public const int AOI_OBJECT_TYPE_ID_TRIGGER = 30;       //触发器 // value not fixed by the code
        public const int AOI_OBJECT_TYPE_ID_ICON_TRIGGER = 31;  //图标触发器 // value not fixed by the code
        public const int AOI_OBJECT_TYPE_ID_SCENARIO = 32;      //剧情对象 // value not fixed by the code
        public const int AOI_OBJECT_TYPE_ID_COLLECT = 33;       //采集物 // value not fixed by the code
        public const int AOI_OBJECT_TYPE_ID_BOSS_MODEL = 34;    //BOSS模型 // value not fixed by the code
        public const int AOI_OBJECT_TYPE_ID_THROW_ITEM = 35;    //投掷物 // value not fixed by the code
        public const int AOI_OBJECT_TYPE_ID_ENTRANCE = 36;      //入口点 // value not fixed by the code
        public const int AOI_OBJECT_TYPE_ID_SURFACE = 37;       //地表对象 // value not fixed by the code
        public const int AOI_OBJECT_TYPE_ID_BASE_CREATURE = 38; //基地生物 // value not fixed by the code
        public const int AOI_OBJECT_TYPE_ID_DIPAN = 101; // value not fixed by the code (client only: the ground the event scene defends)
        public const int AOI_OBJECT_TYPE_ID_XUEDI = 102; // value not fixed by the code (client only: the object the event scene escorts)
        public const int AOI_OBJECT_TYPE_ID_OWN_SUMMON = 103; // value not fixed by the code (client only: own summon)
        public const int AOI_OBJECT_TYPE_ID_OWN_TOTEM = 104; // value not fixed by the code (client only: own totem)
        public const int AOI_OBJECT_TYPE_ID_EDEN = 105; // value not fixed by the code (client only: the undercroft monsters)
    }
}
