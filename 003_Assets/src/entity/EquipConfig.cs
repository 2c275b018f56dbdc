/*
 * Groups equipment settings: five object-typed instance fields, static lists and hashtables shared
 * by every instance, integer constants, and two enums with explicit codes. The class has no
 * methods, so each static list and hashtable stays null until something assigns it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace entity
{
    public class EquipConfig
    {
        public object equip2texiao_conf;
        public object quality2chaos_max_values;
        public object quality2addi_effect_num_conf;
        public object chaos_effect_value_rates;
        public object chaos_effect_value_percs;


        /// <summary>
        /// Static, so one list serves all instances, and it must be assigned before it is indexed.
        /// </summary>
        public static List<int> quality2chaos_book_eid;
        public static List<int> jinglian_zizhi2max_lev;
        // 品阶为龙(isDragon)的装备，可精炼时候进阶别的装备上限不一样,所以这里单独配置下
        public static List<int> jinglian_zizhi2max_lev_for_dragon;
        public static List<int> jianglian_lev2consume_num;
        public static List<double> jinglian_effect_perc_coeffs;
        public static Hashtable jinglian_effect_values;
        public object maizeng_equip_ids;

        public static Hashtable open_hide_jewel_hole_consume;
        public const int newcomer_init_itembar_equip_id = 0;

        /// <summary>
        /// Paired with the dragon constant below, which is 3 where this one is 7.
        /// </summary>
        public const int en_jinglian_min_quality = 7;
        public const int en_jinglian_min_quality_for_dragon = 3;
        public const int jinglian_full_max_level = 15;

        // 强化材料的装备类别 (EquipBase.equip_sort_id) 和时装材料的功能 (EquipBase.function_type); values not fixed by the code
        public enum EQUIP_SORT_ID
        {
            WAFER = 9901,
            AVATAR_CAILIAO = 9902,
        }

        public enum AVATAR_CAILIAO_TYPE
        {
            STRONG = 901,
        }
    }
}
