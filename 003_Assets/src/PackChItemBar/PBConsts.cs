// 协议的包名、消息名、字段名 (字段名即消息类的属性名)
namespace PackChItemBar
{
    /// <summary>
    /// Each constant's text is the part after its prefix: FIELD_NAME_x holds "x" and MSG_NAME_x
    /// holds "x". Within each prefix group the constants are listed alphabetically.
    /// </summary>
    public static class PBConsts
    {
        public const string FIELD_NAME_baoji_multi = "baoji_multi";
        public const string FIELD_NAME_ch_equip_ids = "ch_equip_ids";
        public const string FIELD_NAME_from_ch_equip_id = "from_ch_equip_id";
        public const string FIELD_NAME_from_equip_id = "from_equip_id";
        public const string FIELD_NAME_from_itembar_order_by = "from_itembar_order_by";
        public const string FIELD_NAME_is_all_strong = "is_all_strong";
        public const string FIELD_NAME_is_batch = "is_batch";
        public const string FIELD_NAME_item_strong = "item_strong";
        public const string FIELD_NAME_item_type = "item_type";
        public const string FIELD_NAME_itembar_order_by = "itembar_order_by";
        public const string FIELD_NAME_order_by = "order_by";
        public const string FIELD_NAME_package_order_by = "package_order_by";
        public const string MSG_NAME_C2M_CHITEM_BAR_DRESS = "C2M_CHITEM_BAR_DRESS";
        public const string MSG_NAME_C2M_CHITEM_BAR_STRONG = "C2M_CHITEM_BAR_STRONG";
        public const string MSG_NAME_C2M_CHITEM_BAR_STRONG_DRAGON = "C2M_CHITEM_BAR_STRONG_DRAGON";
        public const string MSG_NAME_ItemStrongBatchRst = "ItemStrongBatchRst";
        public const string MSG_NAME_M2C_CHITEM_BAR_STRONG = "M2C_CHITEM_BAR_STRONG";
        /// <summary>
        /// Same text as the strPkgName set by M2C_CHITEM_BAR_FULL_REACH_NOTICE. Like every const
        /// here, it is compiled into its callers, so changing it means rebuilding them.
        /// </summary>
        public const string PKG_NAME = "PackChItemBar";
    }
}
