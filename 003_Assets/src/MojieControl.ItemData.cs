// 魔戒用到的物品栏/物品类别/品质编号
public partial class MojieControl
{
    static class ItemData
    {
        public enum BARTYPE
        {
            JEWELRY_BAR = 13,       // 首饰栏 (MojieModel.GetRingEquipId 读的栏)
        }

        public enum SORTID
        {
            MOJIE = 1014,           // 魔戒 (EquipUtils.GetEquipOrderBy: 1014 穿在栏 13)
        }

        public enum Quality
        {
            Orange = entity.EquipDefs.EQUIP_QUALITY_GOLD,   // 橙(金)
        }
    }
}
