// 魔戒用到的物品栏/物品类别/品质编号
public partial class MojieControl
{
    static class ItemData
    {
        public enum BARTYPE
        {
            JEWELRY_BAR = 1001,     // 首饰栏 value not fixed by the code
        }

        public enum SORTID
        {
            MOJIE = 1002,           // 魔戒 value not fixed by the code
        }

        public enum Quality
        {
            Orange = entity.EquipDefs.EQUIP_QUALITY_GOLD,   // 橙(金)
        }
    }
}
