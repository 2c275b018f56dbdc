/*
 * Collects the shop constants: currency kinds, purchase-limit kinds, shop and parent-shop
 * categories, active-shop ids, random draw kinds, and mystery-shop popup values. Everything is a
 * compile-time constant except allow_buy_equip_ids, the only instance field.
 */
namespace entity
{
    public class ShopDefs
    {
        /// <summary>
        /// BEGIN equals GOLD (1) and END equals KUANGLAN (11), so a BEGIN-to-END range check also
        /// admits values with no named constant here, such as 2, 3 and 7 to 9.
        /// </summary>
        public const int SHOP_MONEY_TYPE_BEGIN = 1;
        public const int SHOP_MONEY_TYPE_GOLD = 1;
        public const int SHOP_MONEY_TYPE_JUNGONG = 4;
        public const int SHOP_MONEY_TYPE_HONOUR = 5;
        public const int SHOP_MONEY_TYPE_INVITE_SOCRE = 6;
        public const int SHOP_MONEY_TPYE_DRAGONSHARD = 10;
        public const int SHOP_MONEY_TYPE_KUANGLAN = 11;
        public const int SHOP_MONEY_TYPE_END = 11;
        /// <summary>
        /// Limits are declared in descending order, but the values are NOT 0, DAY 1 and FOREVER 2.
        /// </summary>
        public const int SHOP_LIMIT_FOREVER = 2;
        public const int SHOP_LIMIT_DAY = 1;
        public const int SHOP_LIMIT_NOT = 0;
        /// <summary>
        /// Shop types and parent types are separate numberings: GOLD is 9 as a shop type but 3 as a
        /// parent type.
        /// </summary>
        public const int SHOP_TYPE_JUNGONG = 1;
        public const int SHOP_TYPE_HONOUR_BS = 2;
        public const int SHOP_TYPE_HONOUR_LS = 3;
        public const int SHOP_TYPE_MYSTERY_SHOP = 8;
        public const int SHOP_TYPE_GOLD = 9;
        public const int SHOP_TYPE_INVITE_SOCRE = 10;
        public const int SHOP_TYPE_DRGONSHARD_BASE = 11;
        public const int SHOP_TYPE_DRGONSHARD_TECHAN = 12;
        public const int SHOP_TYPE_ACTIVE = 13;
        public const int SHOP_TYPE_KUANGLAN = 14;
        public const int SHOP_TYPE_GANGWAR_ITEM = 15;  // 帮战道具; value not fixed by the code
        public const int SHOP_PARENT_TYPE_JUNGONG = 1;
        public const int SHOP_PARENT_TYPE_HONOUR = 2;
        public const int SHOP_PARENT_TYPE_GOLD = 3;
        public const int SHOP_PARENT_TYPE_INVITE_SCORE = 4;
        public const int SHOP_PARENT_TYPE_DRAGONSHARD = 5;
        public const int SHOP_PARENT_TYPE_ACTIVE = 6;
        public const int SHOP_PARENT_TYPE_KUANGLAN = 7;
        public const int SHOP_PARENT_TYPE_MYSTERY_SHOP = 8;
        public const int ACTIVE_SHOP_ID_PURPLE_EGG = 0xEA61;
        public const int ACTIVE_SHOP_ID_GOLD_EGG = 0xEA62;
        public const int ACTIVE_SHOP_ID_GASHAPON = 0xEA63;
        public const int ACTIVE_SHOP_ID_RED_GODD = 0xEA64;
        public const int ACTIVE_SHOP_ID_HERO_HISTORY = 0xEA65;
        public const int ACTIVE_SHOP_ID_LINJIN = 0xEA6A;
        /// <summary>
        /// BEG has the same value as EQUIP_ROLL, so EQUIP_ROLL through SHOOT_EX_TICKET fall between
        /// BEG and END (0xEAC3), while the ids above fall below BEG.
        /// </summary>
        public const int ACTIVE_SHOP_ID_LINK_2_SHOP_BEG = 0xEA6B;
        public const int ACTIVE_SHOP_ID_EQUIP_ROLL = 0xEA6B;
        public const int ACTIVE_SHOP_ID_LUCK_ROLL = 0xEA6C;
        public const int ACTIVE_SHOP_ID_SHOOT_TICKET = 0xEA6D;
        public const int ACTIVE_SHOP_ID_ROTARY = 0xEA6E;
        public const int ACTIVE_SHOP_ID_LABA = 0xEA6F;
        public const int ACTIVE_SHOP_ID_SHOOT_EX_TICKET = 0xEA70;
        public const int ACTIVE_SHOP_ID_LINK_2_SHOP_END = 0xEAC3;
        /// <summary>
        /// BEG and END bound the six random types 1 to 6. LUCK_ROLL (5) comes before EQUIP_ROLL (6)
        /// here, the reverse of their shop ids.
        /// </summary>
        public const int ACTIVE_RANODM_TYPE_BEG = 1;
        public const int ACTIVE_RANDOM_TYPE_PURPLE_EGG = 1;
        public const int ACTIVE_RANDOM_TYPE_GOLD_EGG = 2;
        public const int ACTIVE_RANDOM_TYPE_GASHAPON = 3;
        public const int ACTIVE_RANDOM_TYPE_HERO_HISTORY = 4;
        public const int ACTIVE_RANDOM_TYPE_LUCK_ROLL = 5;
        public const int ACTIVE_RANDOM_TYPE_EQUIP_ROLL = 6;
        public const int ACTIVE_RANDOM_TYPE_END = 6;
        public const int MYSTERY_SHOP_POPUP_INTERVAL_CD = 0x15180;
        public const int MYSTERY_SHOP_POPUP_DURATION_CD = 0x1C20;
        public const int MYSTERY_SHOP_DEFAULT_OPEN_NUM = 12;
        /// <summary>
        /// Declared as object, so callers must cast it to its real type before use.
        /// </summary>
        public object allow_buy_equip_ids;
    }
}
