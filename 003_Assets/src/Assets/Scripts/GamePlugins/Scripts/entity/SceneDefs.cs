/*
 * Defines scene constants as ints: scene sort ids 1 to 76, difficulty levels, safe modes, fixed
 * scene ids and a buffer display limit. Next to them, a static list of twelve sort ids is built
 * once in the static constructor and shared by every reader. The const values are compiled into
 * callers, while the list is a runtime object that only exists after the static constructor has
 * run. Eight object-typed instance fields can only be read through a SceneDefs instance.
 */
using System.Collections.Generic;

/************************************************************
 * 场景枚举标记
 ************************************************************/
namespace entity {
    /// <summary>
    /// Sort ids and scene ids are separate number spaces. Sort ids stop at 76 and the smallest
    /// scene id here is 9001, so the two ranges never overlap; for example, SCENE_SORT_ID_ARENA is
    /// 5 while ARENA_SCENE_ID is 50001.
    /// </summary>
    public class SceneDefs
    {
        /// <summary>
        /// Sort ids start at 1 and run without gaps up to 76. No sort constant is 0, so a zero sort
        /// value matches none of them.
        /// </summary>
        public const int SCENE_SORT_ID_NORMAL_MCITY = 1;
        public const int SCENE_SORT_ID_OUTDOOR = 2;
        public const int SCENE_SORT_ID_TOLLGATE = 3;
        public const int SCENE_SORT_ID_BAOWU_ROB = 4;
        public const int SCENE_SORT_ID_ARENA = 5;
        public const int SCENE_SORT_ID_SLAVE = 6;
        public const int SCENE_SORT_ID_SUBLINE = 7;
        public const int SCENE_SORT_ID_3V3 = 8;
        public const int SCENE_SORT_ID_TIANMO = 9;
        public const int SCENE_SORT_ID_TIANMO_PRE = 10;
        public const int SCENE_SORT_ID_DAOJJ_PRE = 11;
        public const int SCENE_SORT_ID_DAOJJ_WAR = 12;
        public const int SCENE_SORT_ID_SCENARIO = 13;
        /// <summary>
        /// Role selection and role creation get their own sort ids, 14 and 15, separate from the
        /// main city sort 1.
        /// </summary>
        public const int SCENE_SORT_ID_SELECT_ROLE = 14;
        public const int SCENE_SORT_ID_CREATE_ROLE = 15;
        /// <summary>
        /// Outdoor kinds are spread across sort ids 2, 16, 31, 63 and 69, so a check against any
        /// single one of them misses the others.
        /// </summary>
        public const int SCENE_SORT_ID_OUTDOOR_BENFU = 16;
        public const int SCENE_SORT_ID_2V2 = 17;
        public const int SCENE_SORT_ID_GANG_CHUSAI = 18;
        public const int SCENE_SORT_ID_GANG_BATTLE = 19;
        public const int SCENE_SORT_ID_GANG_DRAGON = 20;
        public const int SCENE_SORT_ID_BABEL = 21;
        public const int SCENE_SORT_ID_GANG_JUESAI = 22;
        public const int SCENE_SORT_ID_FINALWAR_PRE = 23;
        public const int SCENE_SORT_ID_FINALWAR = 24;
        public const int SCENE_SORT_ID_GLOBAL_ARENA = 25;

        /**
         * 君临天下
         */
        public const int SCENE_SORT_ID_WEDDING = 26;

        /**
         * 子线 活动场景 未区分副本act_subline_id
         */
        public const int SCENE_SORT_ID_SUBLINE_EMENG = 27;
        /**
         * 与npc交易场景
         */
        public const int SCENE_SORT_ID_UNDER_CROFT = 28;
        /// <summary>
        /// Most pre-stage sorts sit one below their war sort, as 29 and 30 do here. The pattern
        /// does not hold for every pair: TIANMO_PRE is 10, one above TIANMO at 9.
        /// </summary>
        public const int SCENE_SORT_ID_SHENGCUN_PRE = 29;
        public const int SCENE_SORT_ID_SHENGCUN_WAR = 30;
        public const int SCENE_SORT_ID_OUTDOOR_BOSS = 31;

        /**
         * 情人神殿
         */
        public const int SCENE_SORT_ID_LOVER_TEMPLE = 32;
        public const int SCENE_SORT_ID_MINERAL_WAR = 33;
        public const int SCENE_SORT_ID_GANG_WAR = 34;
        public const int SCENE_SORT_ID_GANG_WAR_BOSS = 35;
        public const int SCENE_SORT_ID_BEST_TEAM_CS_PRE = 36;
        public const int SCENE_SORT_ID_BEST_TEAM_CS_WAR = 37;
        public const int SCENE_SORT_ID_BEST_TEAM_JS_PRE = 38;
        public const int SCENE_SORT_ID_BEST_TEAM_JS_WAR = 39;
        public const int SCENE_SORT_ID_HEROIC = 40;
        public const int SCENE_SORT_ID_HERO_WAY_PRE = 41;
        public const int SCENE_SORT_ID_HERO_WAY_WAR = 42;
        public const int SCENE_SORT_ID_HHJ_TOLLGATE = 43;
        public const int SCENE_SORT_ID_SHENYUWAR_PRE = 44;
        public const int SCENE_SORT_ID_SHENYUWAR = 45;
        public const int SCENE_SORT_ID_SHENYUAN = 46;
        public const int SCENE_SORT_ID_DRAGONTRAIN_PRE = 47;
        public const int SCENE_SORT_ID_DRAGONTRAIN = 48;
        public const int SCENE_SORT_ID_SHENBEIWAR_PRE = 49;
        public const int SCENE_SORT_ID_SHENBEI = 50;
        public const int SCENE_SORT_ID_JUNBEIWAR_PRE = 51;
        public const int SCENE_SORT_ID_JUNBEI = 52;
        public const int SCENE_SORT_ID_HORSE_RACE = 53;
        public const int SCENE_SORT_ID_FAMILY_PRE = 54;
        public const int SCENE_SORT_ID_FAMILY = 55;
        public const int SCENE_SORT_ID_GODDESS_PARTY_PRE = 56;
        public const int SCENE_SORT_ID_GODDESS_PARTY = 57;
        public const int SCENE_SORT_ID_GODDESS_MIHUI = 58;
        public const int SCENE_SORT_ID_FUZHAN_PRE = 59;
        public const int SCENE_SORT_ID_FUZHAN = 60;
        public const int SCENE_SORT_ID_GANG_BOSS = 61;
        public const int SCENE_SORT_ID_EVENT_WANFA = 62;
        /// <summary>
        /// Sort id 63 shares its name stem with OUTDOOR_ALL further down, but that constant is the
        /// scene id 20007, so the two cannot be swapped.
        /// </summary>
        public const int SCENE_SORT_ID_OUTDOOR_ALL = 63;
        public const int SCENE_SORT_ID_ACT_TOLLGATE = 64;
        public const int SCENE_SORT_ID_MOSHENDIAN = 65; //魔神殿 // value not fixed by the code
        public const int SCENE_SORT_ID_SIXGUO_TEMPLE = 66; //六国神殿 // value not fixed by the code
        public const int SCENE_SORT_ID_QINGSONG_DATI = 67; //轻松答题 // value not fixed by the code
        public const int SCENE_SORT_ID_SHILIAN = 68; //试炼 // value not fixed by the code
        public const int SCENE_SORT_ID_OUTDOOR_TEST = 69; //野外测试 // value not fixed by the code
        public const int SCENE_SORT_ID_PET2KILL = 70; // value not fixed by the code
        public const int SCENE_SORT_ID_GREAT_TEST = 71; // value not fixed by the code
        public const int SCENE_SORT_ID_TEAM = 72; // value not fixed by the code
        public const int SCENE_SORT_ID_ENROLL_BABEL = 73; // value not fixed by the code
        public const int SCENE_SORT_ID_ENTER_BABEL = 74; // value not fixed by the code
        public const int SCENE_SORT_ID_BABEL_ARRIVE_PAL = 75; // value not fixed by the code
        public const int SCENE_SORT_ID_JI_YUAN = 76; // value not fixed by the code
        //枚举 难度
        public const int SCENE_DIFFICUITY_NORMAL = 1;
        //枚举 难度
        public const int SCENE_DIFFICUITY_HARD = 2;
        //枚举 难度
        public const int SCENE_DIFFICUITY_HARD_SUPER = 3;
        //闯关场景的难度分类数
        public const int SCENE_TOLLGATE_DIFFICUITY_NUM = 3;
        /// <summary>
        /// Safe modes form their own sequence from 1 to 4. These numbers also appear among sort ids
        /// and difficulties, so the field holding a value decides which meaning applies.
        /// </summary>
        public const int SCENE_SAFE_MODE_PEACE = 1;
        public const int SCENE_SAFE_MODE_PVE = 2;
        public const int SCENE_SAFE_MODE_PVP = 3;
        public const int SCENE_SAFE_MODE_PVPE = 4;

        /**
         * GPK黑夜塔场景
         */
        public const int GPK_BLACK_ROOM_SCENE_ID = 30199;
        /**
         * "宝物抢夺"场景
         */
        public const int BAOWU_CHIP_ROB_SCENE_ID = 9001;
        /**
         * "竞技场"场景
         */
        public const int ARENA_SCENE_ID = 50001;
        /**
         * 外域场景 随机星域场景ID
         */
        public const int OUTDOOR_SCENE_ID = 20005;
        /**
         * 外域场景 随机星域PK场景ID
         */
        public const int OUTDOOR_SCENE_ID_PK = 20009;

        /**
         * 竞技场-噩梦场景id
         */
        public const int SLAVE_SCENE_ID = 50002;

        /**
         * 第一次闯关场景id
         */
        public const int TOLLGATE_FIRST_SCENE_ID = 301001;

        /// <summary>
        /// Scene id 99999 is unrelated to the 2v2 sort id SCENE_SORT_ID_2V2, which is 17.
        /// </summary>
        public const int PVE_2V2_SCENE_ID = 99999;

        /// <summary>
        /// City and newcomer scenes use ids in the 10000 block: 10001 here and 10021 next.
        /// </summary>
        public const int SECOND_MCITY_SCENE_ID = 10001;

        public const int NEWCOMER_SCENE_ID = 10021;

        /// <summary>
        /// This is scene id 90011, while the matching sort id SCENE_SORT_ID_GLOBAL_ARENA is 25. The
        /// 900xx block continues with 90012 for the mineral war and 90013 to 90018 below.
        /// </summary>
        public const int GLOBAL_AREANA_SCENE_ID = 90011;

        public const int MINERAL_WAR_SCENE_ID = 90012;

        public const int GANG_WAR_BOSS_SCENE_ID = 60026;

        /// <summary>
        /// Although they lack the SCENE_SORT_ID prefix, these four are scene ids 90013 to 90016.
        /// They are not the sort ids 36 to 39 that carry the same suffixes.
        /// </summary>
        public const int BEST_TEAM_CS_PRE = 90013;

        public const int BEST_TEAM_CS_WAR = 90014;

        public const int BEST_TEAM_JS_PRE = 90015;

        public const int BEST_TEAM_JS_WAR = 90016;

        /// <summary>
        /// These are scene ids 90017 and 90018, the counterparts of sort ids 41 and 42.
        /// </summary>
        public const int HERO_WAY_PRE = 90017;

        public const int HERO_WAY_WAR = 90018;

        /// <summary>
        /// Scene id 20010 shares the 200xx block with the outdoor scene ids 20005, 20007 and 20009.
        /// </summary>
        public const int SHENYUAN_WAR = 20010;

        public const int HORSE_RACE_SCENE_ID = 70001;

        /// <summary>
        /// These event scene ids use blocks of 10000: 100001 here, 110001 and 110003 for the
        /// goddess scenes, and 120001 and 120002 for fuzhan, whose pre and war ids differ by one.
        /// </summary>
        public const int FAMILY_SUBLINE_PRE = 100001;

        public const int GODDESS_PARTY_PRE = 110001;

        public const int GODDESS_MIHUI = 110003;

        public const int FUZHAN_PRE = 120001;

        public const int FUZHAN_WAR = 120002;

        /// <summary>
        /// Scene id 60031 sits close to GANG_WAR_BOSS_SCENE_ID at 60026, but it is a separate
        /// constant; the sort id for this kind is 61.
        /// </summary>
        public const int GANG_BOSS = 60031;

        public const int OUTDOOR_ALL = 20007;

        /**
         * 主城中的buffer显示个数限制
         */
        public const int MCITY_LIMIT_BC_CH_NUM = 12;

        /// <summary>
        /// The list belongs to the class rather than to any instance, so all readers share one
        /// list. After the static constructor runs, it holds twelve sort ids in the order they were
        /// added.
        /// </summary>
        public static List<int> wanfa_aoi_data_scene_sorts;

        /// <summary>
        /// These are instance fields typed object with no initializer here, so a new SceneDefs
        /// holds null in all eight. Any value read from them needs a cast before use.
        /// </summary>
        public object UNDERCROFT_SCENE_IDS;
        public object LOVER_TEMPLE_SCENE_IDS;
        public object FAMILY_SUBLINE_WAR2;
        public object GODDESS_PARTY;
        public object wanfa_aoi_data_scene_sorts_ht;
        public object small_map_scene_sorts;
        public object small_map_scene_not_enemy_sorts;
        public object lovers_evoke_scene_sorts;

        /// <summary>
        /// The static constructor runs once, before the first access to wanfa_aoi_data_scene_sorts
        /// or the first instance creation. Reading a const such as SCENE_SORT_ID_3V3 on its own
        /// does not trigger it, because consts are compiled into the caller.
        /// </summary>
        static SceneDefs() {
            wanfa_aoi_data_scene_sorts = new List<int>();
            // Values go in as 8, 2, 12, 19, 30, 31, 32, 46, 48, 50, 52, 60. That order is not
            // ascending, so a lookup must scan, as Contains does, rather than rely on
            // BinarySearch.
            wanfa_aoi_data_scene_sorts.Add(SCENE_SORT_ID_3V3);
            wanfa_aoi_data_scene_sorts.Add(SCENE_SORT_ID_OUTDOOR);
            wanfa_aoi_data_scene_sorts.Add(SCENE_SORT_ID_DAOJJ_WAR);
            wanfa_aoi_data_scene_sorts.Add(SCENE_SORT_ID_GANG_BATTLE);
            wanfa_aoi_data_scene_sorts.Add(SCENE_SORT_ID_SHENGCUN_WAR);
            // No pre-stage sort is listed. SHENGCUN_WAR 30 is in but SHENGCUN_PRE 29 is not, and
            // OUTDOOR_BOSS 31 is in while OUTDOOR_BENFU 16 is not.
            wanfa_aoi_data_scene_sorts.Add(SCENE_SORT_ID_OUTDOOR_BOSS);
            wanfa_aoi_data_scene_sorts.Add(SCENE_SORT_ID_LOVER_TEMPLE);
            // SHENYUAN 46 is listed, not the similarly named SHENYUWAR 45 or SHENYUWAR_PRE 44.
            wanfa_aoi_data_scene_sorts.Add(SCENE_SORT_ID_SHENYUAN);
            wanfa_aoi_data_scene_sorts.Add(SCENE_SORT_ID_DRAGONTRAIN);
            wanfa_aoi_data_scene_sorts.Add(SCENE_SORT_ID_SHENBEI);
            wanfa_aoi_data_scene_sorts.Add(SCENE_SORT_ID_JUNBEI);
            // FUZHAN 60 closes the list and FUZHAN_PRE 59 is left out, so a membership test
            // returns true for 60 and false for 59.
            wanfa_aoi_data_scene_sorts.Add(SCENE_SORT_ID_FUZHAN);
        }
    }

}
