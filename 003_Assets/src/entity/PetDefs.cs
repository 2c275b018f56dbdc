/*
 * Holds fixed pet numbers as compile-time constants: level and ownership caps, sort, quality,
 * aptitude, egg-type, heti and shenge ids, and shop types, several grouped as inclusive BEGIN/END
 * ranges. Because they are const, their values are compiled into the code that reads them, so
 * changing one needs that code rebuilt. The only shared mutable state is the static
 * enable_fight_pet_sort_ids table, which the static constructor fills once before any static
 * member is first used. The instance fields are untyped object slots that this class never sets,
 * so they start null.
 */
using System.Collections;
using UnityEngine;

namespace entity
{
    public class PetDefs
    {
        /// <summary>
        /// 43200 is 12 times the 3600 factor used in get_free_refresh_interval.
        /// </summary>
        public const int redgodd_interval = 43200;
        public const int redgodd_free_num = 3;
        /// <summary>
        /// BEGIN and END bound the inclusive range 3..6 over XUEZU, ZHHUANSHI, ZHANSHI and HP.
        /// BEGIN shares 3 with XUEZU and END shares 6 with HP, so a loop from BEGIN to END must use
        /// &lt;= to reach HP.
        /// </summary>
        public const int PET_SORT_ID_BEGIN = 3;
        public const int PET_SORT_ID_XUEZU = 3;
        public const int PET_SORT_ID_ZHHUANSHI = 4;
        public const int PET_SORT_ID_ZHANSHI = 5;
        public const int PET_SORT_ID_HP = 6;
        public const int PET_SORT_ID_END = 6;
        /// <summary>
        /// At 7 this id lies outside the BEGIN..END range, so a loop over that range does not visit
        /// it, and it is not a key of enable_fight_pet_sort_ids.
        /// </summary>
        public const int PET_SORT_ID_ZHHUANSHI_DEFENCE_PHY = 7;
        public const int MAX_PET_LEVEL = 240;
        public const int HUANHUA_NEED_PET_LEVEL = 10;
        /// <summary>
        /// 150 is half of the 300 held by both MAX_OWN_PET_NUM and MAX_OWN_PET_NUM_THEORY.
        /// </summary>
        public const int INIT_MAX_OWN_PET_NUM = 150;
        public const int MAX_OWN_PET_NUM = 300;
        public const int MAX_OWN_PET_NUM_THEORY = 300;
        public const int PET_INIT_LEVEL = 15;
        public const int MAX_ZIZHI = 10;
        public const int FREE_PET_OP_ID_HUANHUA = 1;
        public const int FREE_PET_OP_ID_JITAN_XIANJI = 2;
        /// <summary>
        /// Heti positions form the inclusive range 1..2, with IN equal to START and OUT equal to
        /// END.
        /// </summary>
        public const int HETI_POS_START = 1;
        public const int HETI_POS_IN = 1;
        public const int HETI_POS_OUT = 2;
        public const int HETI_POS_END = 2;
        /// <summary>
        /// Quality ids rise from GREEN at 1 to RED at 5.
        /// </summary>
        public const int PET_QUALITY_ID_GREEN = 1;
        public const int PET_QUALITY_ID_BLUE = 2;
        public const int PET_QUALITY_ID_PURPLE = 3;
        public const int PET_QUALITY_ID_GOLD = 4;
        public const int PET_QUALITY_ID_RED = 5;
        /// <summary>
        /// With BEGIN 1 and END 10, a BEGIN..END loop covers PET_APTITUDE_ID_1 through
        /// PET_APTITUDE_ID_10 and not PET_APTITUDE_ID_11.
        /// </summary>
        public const int PET_APTITUDE_ID_BEGIN = 1;
        public const int PET_APTITUDE_ID_1 = 1;
        public const int PET_APTITUDE_ID_2 = 2;
        public const int PET_APTITUDE_ID_3 = 3;
        public const int PET_APTITUDE_ID_4 = 4;
        public const int PET_APTITUDE_ID_5 = 5;
        public const int PET_APTITUDE_ID_6 = 6;
        public const int PET_APTITUDE_ID_7 = 7;
        public const int PET_APTITUDE_ID_8 = 8;
        public const int PET_APTITUDE_ID_9 = 9;
        public const int PET_APTITUDE_ID_10 = 10;
        public const int PET_APTITUDE_ID_11 = 11;
        public const int PET_APTITUDE_ID_END = 10;
        public const int HIT_EGG_TYPE_ID_GREEN = 1;
        public const int HIT_EGG_TYPE_ID_BLUE = 2;
        public const int HIT_EGG_TYPE_ID_PURPLE = 3;
        public const int HIT_EGG_TYPE_ID_GOLD = 4;
        /// <summary>
        /// With BEGIN 1 and END 3, a BEGIN..END loop visits GREEN, BLUE and PURPLE but not GOLD at
        /// 4.
        /// </summary>
        public const int HIT_EGG_TYPE_ID_BEGIN = 1;
        public const int HIT_EGG_TYPE_ID_END = 3;
        public const int PET_TIANFU_SORT_ID_NORMAL = 0;
        public const int PET_TIANFU_SORT_ID_BUFFER = 1;
        public const int PET_HT_TIANFU_ACTIVE_SORT_LIVE = 0;
        public const int PET_HT_TIANFU_EFFECT_SORT_SHOUJI = 1;
        public const int multi_hit_egg = 10;
        public const int jitan_free_refresh_num = 2;
        /// <summary>
        /// Folded at compile time to 7200.
        /// </summary>
        public const int get_free_refresh_interval = 2 * 3600;
        public const int multi_discount = 0;
        public const int PET_TROOP_NUM_FREE_MAX = 7;
        public const int PET_TROOP_NUM_MAX = 10;
        public const int SCORE_PET_GOLD_EGG = 10;
        public const int SCORE_PET_RED_GODD = 10;
        public const int PET_REDGODD_BAODI_REWARD = 400;
        public const int PET_GOLD_EGG_BAODI_REWARD = 200;
        public const int PET_GOLD_EGG_BAODI_CISHU = 56;
        public const int PET_GOLD_EGG_RADIUS = 0;
        public const int PET_SHENGE_INIT_LEV = 1;
        /// <summary>
        /// Avatar types form the inclusive range 1..3: SHENWU, SHENGYI, YUSHI.
        /// </summary>
        public const int PET_SHENGE_AVATAR_TYPE_BEGIN = 1;
        public const int PET_SHENGE_AVATAR_TYPE_END = 3;
        public const int PET_SHENGE_AVATAR_TYPE_SHENWU = 1;
        public const int PET_SHENGE_AVATAR_TYPE_SHENGYI = 2;
        public const int PET_SHENGE_AVATAR_TYPE_YUSHI = 3;
        public const int PET_SHENGE_SUIT_ITEM_NUM = 3;
        public const int PET_SHOUHUN_SHOP_TYPE_PET_CHIP = 1;
        public const int PET_SHOUHUN_SHOP_TYPE_PET_HUNJIN = 2;
        public const int PET_SHOUHUN_SHOP_TYPE_ZB_CHIP = 3;
        public const int PET_SHOUHUN_SHOP_TYPE_GODDESS_CHIP = 4;
        public const int PET_SHOUHUN_SHOP_TYPE_YALONG = 5;

        public object prof_2_first_egg_pet_id;
        public object pet_jitan_type_2_weight;
        public object quality2color;
        public object pet_jitan_best_pet_2_weight;
        /// <summary>
        /// Maps each fight-enabled sort id (3, 4, 5, 6) to 1. Keys are boxed ints, so lookups must
        /// pass an int; a long of the same value does not match. A missing key such as 7 gives
        /// false from ContainsKey and null from the indexer. It is public and static, so any change
        /// made through it is seen by every reader.
        /// </summary>
        public static Hashtable enable_fight_pet_sort_ids;
        public object hit_egg_type_2_free_num;
        public object hit_egg_type_2_interval;
        public object hit_egg_type_2_weight;
        public object pet_aptitude_2_weight;
        public object refresh_pet_baodi_config;
        public object pet_quality_2_aptitude;
        /// <summary>
        /// Runs once, before the first static access. The four keys are distinct, because a
        /// duplicate Add throws ArgumentException, which would surface as a
        /// TypeInitializationException.
        /// </summary>
        static PetDefs()
        {
            Hashtable _local_1; 
            _local_1 = new Hashtable();
            _local_1.Add(5, 1);
            _local_1.Add(6, 1);
            _local_1.Add(4, 1);
            _local_1.Add(3, 1);
            enable_fight_pet_sort_ids = _local_1;
        }
    }
}
