/*
 * Declares plain data holders and constant tables in the entity namespace. The classes have only
 * public fields and const values, with no behaviour beyond empty constructors. Instances are
 * filled by assigning fields directly. Every reference-type field starts null except
 * ChEquip.pet_evo, which is created along with its owner. Some classes hold others by reference,
 * such as ChDailyTask with lists of ChDailyTaskInfo and ChDragon with ChDragonSkill entries.
 * Nothing here checks ranges or links between fields.
 */
using System.Runtime.CompilerServices;

namespace entity
{
    /// <summary>
    /// Holds only const ints and an empty constructor, so callers read the values as
    /// BufferDefs.NAME without creating an instance. The NoInlining attribute stops the JIT from
    /// inlining that constructor and has no effect on the constants.
    /// </summary>
    public class BufferDefs
    {
        /// <summary>
        /// A limit of 50 stored as a bare number. This class does not enforce it, so any count
        /// check must compare against it explicitly.
        /// </summary>
        public const int BUFFER_TMP_OWN_SAME_TYPE_MAX_COUNT = 50;
        /// <summary>
        /// The four BUFFER_ID values run consecutively from 40000030 to 40000033. As const fields
        /// they are copied into callers at compile time, so changing one means rebuilding every
        /// assembly that reads it.
        /// </summary>
        public const int BUFFER_ID_BOSS_ZHANSHI_ADD = 40000030;
        public const int BUFFER_ID_BOSS_ZHAOHUANSHI_ADD = 40000031;
        public const int BUFFER_ID_GANG_DRAGON_ZHANSHI_ADD = 40000032;
        public const int BUFFER_ID_GANG_DRAGON_ZHAOHUANSHI_ADD = 40000033;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BufferDefs() { }
    }

    /// <summary>
    /// Has no fields and only an empty constructor marked NoInlining, so an instance carries no
    /// state and creating one does nothing beyond allocation.
    /// </summary>
    public class Buffers
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Buffers() { }
    }

    /// <summary>
    /// Eight independent int fields, all 0 on a new instance. A zero in any field therefore looks
    /// the same as a value that was never assigned.
    /// </summary>
    public class CenterCharacterAppear
    {
        public int weaponid;

        public int avatar;

        public int wing_base_id;

        public int gender;

        public int prof;

        public int hair_color;

        public int hairstyle;

        public int cloth_color;
    }

    /// <summary>
    /// A single int field, 0 until assigned.
    /// </summary>
    public class ChBWExchageInfo
    {
        public int ref_time;
    }

    /// <summary>
    /// Keeps max_babel_id and now_babel_id as independent ints. Any ordering between them, or
    /// between either and now_level_arrive_time, is left to the code that writes them.
    /// </summary>
    public class ChBabel
    {
        public int max_babel_id;

        public int now_babel_id;

        public int now_level_arrive_time;

        public bool is_fetch_rewrad;
    }

    /// <summary>
    /// Two independent int counters, both 0 on a new instance. Nothing here bounds or links them.
    /// </summary>
    public class ChCoinDozer
    {
        public int luck_num;

        public int accum_num;
    }

    /// <summary>
    /// Daily-task state with three list fields. All three are null on a new instance, so a reader
    /// must check for null before iterating and a writer must create a list before adding to it.
    /// </summary>
    public class ChDailyTask
    {
        public int next_refresh_time;

        public int level;

        public int score;

        public System.Collections.Generic.List<ChDailyTaskInfo> tasks;

        /// <summary>
        /// A List&lt;int&gt; rather than a set, so the type allows repeated values and keeps
        /// insertion order. Any duplicate check has to be done by the writer.
        /// </summary>
        public System.Collections.Generic.List<int> accum_rewarded_list;

        public int fin_num;

        /// <summary>
        /// Same element type as tasks, but a separate reference. Replacing one list leaves the
        /// other as it was, and adding to one does not add to the other.
        /// </summary>
        public System.Collections.Generic.List<ChDailyTaskInfo> visible_tasks;
    }

    /// <summary>
    /// One per-task record whose three bool flags start false and whose six ints start 0. Nothing
    /// links count to need_count, so any comparison between them happens in the code that reads
    /// this record.
    /// </summary>
    public class ChDailyTaskInfo
    {
        public int id;

        public int count;

        public int need_count;

        public bool is_reward;

        public bool is_opened;

        public bool is_sel;

        public int equip_id;

        public int equip_num;

        public int npc_aoi_id;
    }

    /// <summary>
    /// One dragon's numbers plus its skills list. The list is null on a new instance, and each
    /// ChDragonSkill in it carries its own id, level and locked values.
    /// </summary>
    public class ChDragon
    {
        public int id;
        public int fight_capacity;
        public int level;
        public int star;
        public System.Collections.Generic.List<ChDragonSkill> skills;
        /// <summary>
        /// Declared int rather than bool, so it can hold values other than 0 and 1.
        /// </summary>
        public int jihuo;
    }

    /// <summary>
    /// Two ints, both 0 until set, with no ordering rule between them.
    /// </summary>
    public class ChDragonInfo
    {
        public int reach_level;
        public int reach_star;
    }

    /// <summary>
    /// locked is an int, so any value fits. A caller treating it as a flag must decide how to read
    /// values other than 0 and 1.
    /// </summary>
    public class ChDragonSkill
    {
        public int id;
        public int level;
        public int locked;
    }

    /// <summary>
    /// Equipment record with separate id and equip_id ints, several int properties, and nested
    /// effect objects held by reference, so copying a ChEquip reference shares those nested
    /// objects.
    /// </summary>
    public class ChEquip
    {
        public int id;
        public int equip_id;
        public int use_expire;
        public int is_bind;
        public int fight_capacity;
        /// <summary>
        /// Both effect lists are null on a new ChEquip, so code that adds an effect must create the
        /// list first.
        /// </summary>
        public System.Collections.Generic.List<EquipAttrEffect> addi_effect_values;
        public System.Collections.Generic.List<EquipAttrEffect> chaos_effect_values;
        public string mixer_nick;
        /// <summary>
        /// spirit, total_effect_values, pet_baowu and rune have no initializer and start null.
        /// </summary>
        public SpiritEffect spirit;
        public EquipAttrEffect total_effect_values;
        public PetBaowu pet_baowu;
        public RuneEffect rune;
        /// <summary>
        /// The only reference field with an initializer, so pet_evo is non-null right after
        /// construction, unlike the other nested effect fields. The initializer runs before any
        /// constructor body, and assigning null afterwards is still possible.
        /// </summary>
        public PetEvoEffect pet_evo = new PetEvoEffect();
        public int pk_effect_type;
    }

    /// <summary>
    /// Ties the ids id, cid, ch_equip_id and equip_id to a string payload in data. created and
    /// updated are strings, so no date parsing or validation happens in this class.
    /// </summary>
    public class ChEquipBackup
    {
        public int id;

        public int cid;

        public int ch_equip_id;

        public int equip_id;

        public string data;

        public string created;

        public string updated;
    }

    /// <summary>
    /// Trace row with paired master_* and slave_* groups of the same shape (cid, pid, nick, ip),
    /// plus equipment and operation fields.
    /// </summary>
    public class ChEquipTraceLog
    {

        public int id;

        public int master_cid;

        public int master_pid;

        public string master_nick;

        public string master_ip;

        public int slave_cid;

        public int slave_pid;

        public string slave_nick;

        public string slave_ip;

        public int is_get;

        /// <summary>
        /// A plain int, so nothing in the type limits it to the constants of ChEquipTraceLogDefs
        /// and any integer can be stored.
        /// </summary>
        public int op_id;

        public int equip_id;

        public int ch_equip_id;

        public int equip_sort_id;

        public string equip_title;
        public int equip_num;

        public int reward_module_id;

        public int scene_id;

        /// <summary>
        /// Kept as text, as in ChEquipBackup, so ordering rows by these fields compares strings,
        /// not numbers.
        /// </summary>
        public string created;

        public string updated;
    }

    /// <summary>
    /// Table of operation ids as const ints, written in a mix of decimal and hex; for example 0x12
    /// is 18 and 0x15 is 21. Read top to bottom, the values rise strictly and none repeats. They
    /// run from 1 to 260 with only 19 unused, then 500, then the three CHIP_LOG_OP_ID values.
    /// </summary>
    public class ChEquipTraceLogDefs
    {

        public const int EQUIP_TRACE_OP_ID_SHOP_BUY = 1;

        public const int EQUIP_TRACE_OP_ID_OPEN_HOLE = 2;

        public const int EQUIP_TRACE_OP_ID_JEWEL_MIXTURE = 3;

        public const int EQUIP_TRACE_OP_ID_JEWEL_UPGRADE = 4;

        public const int EQUIP_TRACE_OP_ID_EQUIP_CHIP_MIX = 5;

        public const int EQUIP_TRACE_OP_ID_SALE_EQUIP = 6;

        public const int EQUIP_TRACE_OP_ID_PACKAGE_EXTEND = 7;

        public const int EQUIP_TRACE_OP_ID_PET_EAT = 8;

        public const int EQUIP_TRACE_OP_ID_PET_BREAK_LEVEL = 9;
        public const int EQUIP_TRACE_OP_ID_PET_CHAOS = 10;

        public const int EQUIP_TRACE_OP_ID_PET_HUANHUA = 11;

        public const int EQUIP_TRACE_OP_ID_PET_FREE = 12;

        public const int EQUIP_TRACE_OP_ID_TOLLGATE_PASS = 13;

        public const int EQUIP_TRACE_OP_ID_CHAPTER_REWARD = 14;

        public const int EQUIP_TRACE_OP_ID_RAID = 15;

        public const int EQUIP_TRACE_OP_ID_EQUIP_FUNCTIOIN = 16;

        public const int EQUIP_TRACE_OP_ID_REFRESH_PET = 17;

        /// <summary>
        /// 0x12 is 18, the next value after 17 above.
        /// </summary>
        public const int EQUIP_TRACE_OP_ID_PET_EQUIP = 0x12;

        /// <summary>
        /// 20 comes directly after 18. No constant in this class has the value 19, so a new one
        /// with that value would not collide.
        /// </summary>
        public const int EQUIP_TRACE_OP_ID_ADD_TOLLGATE_TIMES = 20;

        public const int EQUIP_TRACE_OP_ID_JITAN_REFRESH = 0x15;

        public const int EQUIP_TRACE_OP_ID_ROB_MIANZHAN = 0x16;

        public const int EQUIP_TRACE_OP_ID_BAOWU_MIXTURE = 0x17;

        public const int EQUIP_TRACE_OP_ID_ROB_FINISH_REWARD = 0x18;

        public const int EQUIP_TRACE_OP_ID_HORSE_EVOLVE = 0x19;

        public const int EQUIP_TRACE_OP_ID_HORSE_EAT = 26;

        public const int EQUIP_TRACE_OP_ID_PET_POS_EXTEND = 0x1B;

        public const int EQUIP_TRACE_OP_ID_JITAN_EXCHANGE = 28;

        public const int EQUIP_TRACE_OP_ID_CHAOS = 29;

        public const int EQUIP_TRACE_OP_ID_GET_BACK_FROM_TRADE_PACKAGE = 30;

        public const int EQUIP_TRACE_OP_ID_BUY_EQUIP_FROM_TRADE_MALL = 0x1F;

        public const int EQUIP_TRACE_OP_ID_ARENA_PK_REWARD = 0x20;

        public const int EQUIP_TRACE_OP_ID_REWARD = 33;

        public const int EQUIP_TRACE_OP_ID_TASK = 34;

        public const int EQUIP_TRACE_OP_ID_GANG_STORAGE = 35;

        public const int EQUIP_TRACE_OP_ID_SLAVE_RESIST = 36;

        public const int EQUIP_TRACE_OP_ID_SLAVE_ROB_CHIP = 37;

        public const int EQUIP_TRACE_OP_ID_GODDESS_SIGN = 38;

        public const int EQUIP_TRACE_OP_ID_SIGN_8DAY = 39;

        public const int EQUIP_TRACE_OP_ID_RELIVE = 40;

        public const int EQUIP_TRACE_OP_ID_DROPITEM_PICKUP = 0x29;

        public const int EQUIP_TRACE_OP_ID_DAILY_TASK = 42;

        public const int EQUIP_TRACE_OP_ID_GODDESS_MAKEUP = 43;

        public const int EQUIP_TRACE_OP_ID_GIFT_EQUIP = 44;

        public const int EQUIP_TRACE_OP_ID_PIGEON = 0x2D;

        public const int EQUIP_TRACE_OP_ID_JINGLIAN = 46;

        public const int EQUIP_TRACE_OP_ID_CLEAR_REDNAME = 0x2F;

        public const int EQUIP_TRACE_OP_ID_LV_GIFT = 0x30;

        public const int EQUIP_TRACE_OP_ID_SHOP_VIT = 49;

        public const int EQUIP_TRACE_OP_ID_SHOP_ENDURANCE = 50;

        public const int EQUIP_TRACE_OP_ID_PET_EQUIP_UPDATE = 51;

        public const int EQUIP_TRACE_OP_ID_PET_EQUIP_PACK = 52;

        public const int EQUIP_TRACE_OP_ID_PET_EQUIP_UNPACK = 53;

        public const int EQUIP_TRACE_OP_ID_OUTDOOR_BOSS_REWARD = 54;

        public const int EQUIP_TRACE_OP_ID_DIRECT_BUY_EQUIP = 55;

        /// <summary>
        /// 0x38 is 56. 55 above and 57 below keep the run continuous.
        /// </summary>
        public const int EQUIP_TRACE_OP_ID_BABEL_FINISH = 0x38;

        public const int EQUIP_TRACE_OP_ID_GANG_DRAGON = 57;

        public const int EQUIP_TRACE_OP_ID_BABEL_QUICK_RAID = 0x3A;

        public const int EQUIP_TRACE_OP_ID_TEAM_ROBOT_REFRESH = 0x3B;

        public const int EQUIP_TRACE_OP_ID_COIN_DOZER = 60;

        public const int EQUIP_TRACE_OP_ID_SUBLINE_COUNTER_EQUIP = 61;

        public const int EQUIP_TRACE_OP_ID_MALL = 62;

        public const int EQUIP_TRACE_OP_ID_WING = 63;

        public const int EQUIP_TRACE_OP_ID_ACTIVATION_CODE = 0x40;

        public const int EQUIP_TRACE_OP_ID_VIP_GIFT = 0x41;

        public const int EQUIP_TRACE_OP_ID_OPE_ACTIVITY = 0x42;

        public const int EQUIP_TRACE_OP_ID_NS_POS_EXTEND = 0x43;

        public const int EQUIP_TRACE_OP_ID_DAIL_TASK_FIN = 0x44;

        public const int EQUIP_TRACE_OP_ID_GANG_DONATE = 0x45;

        public const int EQUIP_TRACE_OP_ID_GIVE_FLOWER = 0x46;

        public const int EQUIP_TRACE_OP_ID_GODDES_UPGRADE = 0x47;

        public const int EQUIP_TRACE_OP_ID_GODDES_SPLIT = 0x48;

        public const int EQUIP_TRACE_OP_ID_REWARD_SPECIAL = 73;

        public const int EQUIP_TRACE_OP_ID_FRIEND_ADD_INITMACY = 74;

        public const int EQUIP_TRACE_OP_ID_FOR_LOVERS_FORCE_DIVORCE = 0x4B;

        public const int EQUIP_TRACE_OP_ID_FOR_FACEBOOK_BUILD = 76;

        public const int EQUIP_TRACE_OP_ID_FOR_FACEBOOK_MARK = 0x4D;

        public const int EQUIP_TRACE_OP_ID_FOR_VOUCHER_GIFT_SEVEN = 78;

        public const int EQUIP_TRACE_OP_ID_FOR_GODDESS = 79;

        public const int EQUIP_TRACE_OP_ID_FOR_ADD_PET = 80;

        public const int EQUIP_TRACE_OP_ID_FOR_GANG_CHANGE_BADGE = 81;

        public const int EQUIP_TRACE_OP_ID_FOR_EQUIP_CHIPS_MIX = 82;

        public const int EQUIP_TRACE_OP_ID_CH_RENAME = 0x53;

        public const int EQUIP_TRACE_OP_ID_DAILY_GIFT = 0x54;

        public const int EQUIP_TRACE_OP_ID_TIME_LIMIT_GOLD_BAOXIANG = 0x55;

        public const int EQUIP_TRACE_OP_ID_GASHAPON = 0x56;

        public const int EQUIP_TRACE_OP_ID_VOUCHER_REBATE = 0x57;

        public const int EQUIP_TRACE_OP_ID_SHENBING_JUEXING = 0x58;

        public const int EQUIP_TRACE_OP_ID_HORSE_SPEED_UPGRADE = 0x59;

        public const int EQUIP_TRACE_OP_ID_SHENBING_STAR_UP = 0x5A;

        public const int EQUIP_TRACE_OP_ID_RING = 0x5B;

        public const int EQUIP_TRACE_OP_ID_AVATAR_UPGRADE = 0x5C;

        public const int EQUIP_TRACE_OP_ID_AVATAR_UP_ADD_PROBA = 0x5D;

        public const int EQUIP_TRACE_OP_ID_HEFU_RENAME = 0x5E;

        /// <summary>
        /// 0x5f is 95. Lowercase and uppercase hex digits mean the same value in C#.
        /// </summary>
        public const int EQUIP_TRACE_OP_ID_GLOBAL_ARENA = 0x5f;

        public const int EQUIP_TRACE_OP_ID_GANG_RENAME = 0x60;

        public const int EQUIP_TRACE_OP_ID_PET_UP_QUALITY = 0x61;

        public const int EQUIP_TRACE_OP_ID_GOLD_EGG = 0x62;

        public const int EQUIP_TRACE_OP_ID_WEDDING = 0x63;

        public const int EQUIP_TRACE_OP_ID_WEDDING_FIREWORKS = 100;

        public const int EQUIP_TRACE_OP_ID_HORSE_SKIN_DRESS = 101;

        public const int EQUIP_TRACE_OP_ID_WEDDING_TOAST = 102;

        public const int EQUIP_TRACE_OP_ID_AVATAR_RONGHE = 0x67;

        public const int EQUIP_TRACE_OP_ID_BIANXING = 0x68;

        public const int EQUIP_TRACE_OP_ID_WEDDING_ORDER = 0x69;

        public const int EQUIP_TRACE_OP_ID_WANFA_ZHAOHUI = 0x6A;

        public const int EQUIP_TRACE_OP_ID_SUBLINE_EMENG = 0x6B;

        public const int EQUIP_TRACE_OP_ID_SPIRIT_EAT = 0x6C;

        public const int EQUIP_TRACE_OP_ID_TUPO = 0x6D;

        public const int EQUIP_TRACE_OP_ID_UNDERCROFT_FIN = 0x6E;

        public const int EQUIP_TRACE_OP_ID_UNDERCROFT_EXP = 0x6F;

        public const int EQUIP_TRACE_OP_ID_UNDERCROFT_YESTODAY = 0x70;

        public const int EQUIP_TRACE_OP_ID_MALL_RABATE = 0x71;

        public const int EQUIP_TRACE_OP_ID_LUCK_GODDESS = 0x72;

        public const int EQUIP_TRACE_OP_ID_MATTCH_EGG = 0x73;

        public const int EQUIP_TRACE_OP_ID_MATTCH_EGG_QUICK = 0x74;

        public const int EQUIP_TRACE_OP_ID_GOLD_REFRESH_PET = 0x75;

        public const int EQUIP_TRACE_OP_ID_G2V2_QUICK_FIN = 0x76;

        public const int EQUIP_TRACE_OP_ID_DJJ_WEEK_REWARD = 0x77;

        public const int EQUIP_TRACE_OP_ID_GODDESS_FREE = 0x78;

        public const int EQUIP_TRACE_OP_ID_PET_CARD_USE = 0x79;

        public const int EQUIP_TRACE_OP_ID_RED_GODD = 0x7A;

        public const int EQUIP_TRACE_OP_ID_HORSE_XUNHUA = 0x7B;

        public const int EQUIP_TRACE_OP_ID_JEWEL_CLEAR = 0x7C;

        public const int EQUIP_TRACE_OP_ID_LOVER_RING = 0x7D;

        public const int EQUIP_TRACE_OP_ID_LOVER_RING_TUPO = 0x7E;

        public const int EQUIP_TRACE_OP_ID_SHENBING_XILIAN = 0x7F;

        /// <summary>
        /// 0x80 and 0x81 are 128 and 129, leading into the decimal 130 below.
        /// </summary>
        public const int EQUIP_TRACE_OP_ID_DRAGON_JIHUO = 0x80;

        public const int EQUIP_TRACE_OP_ID_DRAGON_UPGRADE = 0x81;

        public const int EQUIP_TRACE_OP_ID_DRAGON_UPSTAR = 130;

        public const int EQUIP_TRACE_OP_ID_GANGWAR_RAID = 131;

        public const int EQUIP_TRACE_OP_ID_GANGWAR_JOIN = 132;

        public const int EQUIP_TRACE_OP_ID_RUNE_UPGRADE = 133;

        public const int EQUIP_TRACE_OP_ID_MINERAL_WAR_FETCH_BX = 0x86;

        public const int EQUIP_TRACE_OP_ID_MINERAL_WAR_LUEDUO = 0x87;

        public const int EQUIP_TRACE_OP_ID_JEWEL_BLESS = 0x88;

        public const int EQUIP_TRACE_OP_ID_HORSESCORETOP_EAT = 137;

        public const int EQUIP_TRACE_OP_ID_JEWEL_UP_SHENGSHI = 138;

        public const int EQUIP_TRACE_OP_ID_TOPLIST_CENTER_MONUMENT = 139;

        public const int EQUIP_TRACE_OP_ID_HEROIC_REWARD = 140;

        public const int EQUIP_TRACE_OP_ID_HEROIC_PASSEDREWARD = 0x8D;

        public const int EQUIP_TRACE_OP_ID_MHUNTER_ATTACK = 0x8E;

        public const int EQUIP_TRACE_OP_ID_SHENQI_DRESS = 0x8F;

        public const int EQUIP_TRACE_OP_ID_SHENQI_XILIAN = 0x90;

        public const int EQUIP_TRACE_OP_ID_SHENQI_SY_CHANGE = 0x91;

        public const int EQUIP_TRACE_OP_ID_HEROIC_GODD_CARD = 0x92;

        public const int EQUIP_TRACE_OP_ID_DRAGON_STAMP_GET = 0x93;

        public const int EQUIP_TRACE_OP_ID_DRAGON_STAMP_LVUP = 0x94;

        public const int EQUIP_TRACE_OP_ID_SECRET_ORDER = 0x95;

        public const int EQUIP_TRACE_OP_ID_BW_EXCHANGE_REF = 150;

        public const int EQUIP_TRACE_OP_ID_BW_EXCHANGE = 151;

        public const int EQUIP_TRACE_OP_ID_DRAGONSTAMP_OPEN = 0x98;

        public const int EQUIP_TRACE_OP_ID_PET_SHENGE_JIHUO = 153;

        public const int EQUIP_TRACE_OP_ID_PET_SHENGE_UPGRADE = 0x9A;

        public const int EQUIP_TRACE_OP_ID_PET_CHUANCHENG = 0x9B;

        public const int EQUIP_TRACE_OP_ID_ACHIEVESTAMP_GET = 0x9C;

        public const int EQUIP_TRACE_OP_ID_DIRECTIONAL_GIFT = 0x9D;

        public const int EQUIP_TRACE_OP_ID_ROULETTE_ZB = 0x9E;

        public const int EQUIP_TRACE_OP_ID_ROULETTE_LUCK = 0x9F;

        public const int EQUIP_TRACE_OP_ID_ROULETTE_LUCK_BX = 160;

        public const int EQUIP_TRACE_OP_ID_MESSAGE_TREE = 0xA1;

        public const int EQUIP_TRACE_OP_ID_BIANSHEN_ZB_UPGRADE = 0xA2;

        public const int EQUIP_TRACE_OP_ID_EXPIRE_ACT_REWARD = 0xA3;

        public const int EQUIP_TRACE_OP_ID_FIREWORKS_ACTIVITY = 0xA4;

        public const int EQUIP_TRACE_OP_ID_RING_JINGLIAN = 0xA5;

        public const int EQUIP_TRACE_OP_ID_GUOSHI_INJECT = 0xA6;

        public const int EQUIP_TRACE_OP_ID_GUOSHI_LVUP = 0xA7;

        public const int EQUIP_TRACE_OP_ID_HHJ_TOLLGATE_PASS = 0xA8;

        public const int EQUIP_TRACE_OP_ID_HHJ_TOLLGATE_TIMES = 0xA9;

        public const int EQUIP_TRACE_OP_ID_SHOOT = 0xAA;

        public const int EQUIP_TRACE_OP_ID_FRIEND_PRESENT_EQUIP = 0xAB;

        public const int EQUIP_TRACE_OP_ID_JEWEL_SPLIT = 0xAC;

        public const int EQUIP_TRACE_OP_ID_WISHING_TREE = 0xAD;

        public const int EQUIP_TRACE_OP_ID_HWZJ_UPGRADE = 0xAE;

        public const int EQUIP_TRACE_OP_ID_HWZJ_UP_ADD_PROBA = 0xAF;

        public const int EQUIP_TRACE_OP_ID_MINERAL_WAR_XUANSHANG = 0xB0;

        public const int EQUIP_TRACE_OP_ID_GANGWAR_MIAOSHA_REWARD = 0xB1;

        public const int EQUIP_TRACE_OP_ID_GANGWAR_MIAOSHA_REDUCE = 0xB2;

        public const int EQUIP_TRACE_OP_ID_MINERAL_WAR_CANCEL_XUANSHANG = 0xB3;

        /// <summary>
        /// 180 sits between 0xB3 (179) above and 0xB5 (181) below.
        /// </summary>
        public const int EQUIP_TRACE_OP_ID_TOLLGATE_BX = 180;

        public const int EQUIP_TRACE_OP_ID_GODDESS_HORSE_LVUP = 0xB5;

        public const int EQUIP_TRACE_OP_ID_ROTARY_JIFEN = 0xB6;

        public const int EQUIP_TRACE_OP_ID_YUEQI_STRONG = 0xB7;

        public const int EQUIP_TRACE_OP_ID_YUEQI_UPGRADE = 0xB8;

        public const int EQUIP_TRACE_OP_ID_STORAGE_EXTEND = 0xB9;

        public const int EQUIP_TRACE_OP_ID_YUEQI_XILIAN = 0xBA;

        public const int EQUIP_TRACE_OP_ID_DAMAOXIAN = 0xBB;

        public const int EQUIP_TRACE_OP_ID_SHIZHUANGSHOP = 0xBC;

        public const int EQUIP_TRACE_OP_ID_LABA = 0xBD;

        public const int EQUIP_TRACE_OP_ID_SHIZHUANGRONGHE = 0xBE;

        public const int EQUIP_TRACE_OP_ID_CHRISTMAS_GIFT_EXCHANGE_IN = 0xBF;

        public const int EQUIP_TRACE_OP_ID_CHRISTMAS_GIFT_EXCHANGE_OUT = 0xC0;

        public const int EQUIP_TRACE_OP_ID_CHRISTMAS_SIGN = 0xC1;

        public const int EQUIP_TRACE_OP_ID_CHRISTMAS_MAKE_SNOWMAN = 194;

        public const int EQUIP_TRACE_OP_ID_CHRISTMAS_MAKE_SNOWMAN_AWARD_RANDOM = 0xC3;

        public const int EQUIP_TRACE_OP_ID_DOUBLE_AWARD_NOT_BORROW = 0xC4;

        public const int EQUIP_TRACE_OP_ID_DOUBLE_AWARD_BORROW = 0xC5;

        public const int EQUIP_TRACE_OP_ID_DRAGON_TRAIN_JOIN = 0xC6;

        public const int EQUIP_TRACE_OP_ID_JEWEL_TRANSFORM = 0xC7;

        public const int EQUIP_TRACE_OP_ID_JEWEL_TRANSFORMADD = 0xC8;

        public const int EQUIP_TRACE_OP_ID_YALONG_POS_EXTEND = 0xC9;

        public const int EQUIP_TRACE_OP_ID_LABA_FREE_REWARD = 0xCA;

        public const int EQUIP_TRACE_OP_ID_LUCK_GODDESS_EX = 0xCB;

        public const int EQUIP_TRACE_OP_ID_PVP_BLESS = 0xCC;

        public const int EQUIP_TRACE_OP_ID_DRAGON_SKILL_LINWU = 0xCD;

        public const int EQUIP_TRACE_OP_ID_DRAGON_SKILL_RESET = 0xCE;

        public const int EQUIP_TRACE_OP_ID_SWITCH_HAIR_AND_FUSHI = 0xCF;

        public const int EQUIP_TRACE_OP_ID_FUMO = 0xD0;

        public const int EQUIP_TRACE_OP_ID_PENALTY = 0xD1;

        public const int EQUIP_TRACE_OP_ID_WORLDCUP_TEAM_GUESS = 0xd2;

        public const int EQUIP_TRACE_OP_ID_WORLDCUP_FINAL_GUESS = 0xd3;

        public const int EQUIP_TRACE_OP_ID_VERSION_BUFA = 0xd4;

        public const int EQUIP_TRACE_OP_ID_TASK_LIMIT = 0xD5;

        public const int EQUIP_TRACE_OP_ID_FAMILY_RENAME = 0xd6;

        public const int EQUIP_TRACE_OP_ID_WATERING = 0xd7;

        public const int EQUIP_TRACE_OP_ID_FAMILY_HEFU = 0xD8;

        public const int EQUIP_TRACE_OP_ID_MAKE_WINE = 0xD9;

        public const int EQUIP_TRACE_OP_ID_MAKE_WINE_AWARD_RANDOM = 0xDA;

        public const int EQUIP_TRACE_OP_ID_CARDS_CHEST = 0xDB;

        public const int EQUIP_TRACE_OP_ID_PET_EVO_JIHUO = 0xdc;

        public const int EQUIP_TRACE_OP_ID_PET_EVO_UPSTAR = 0xdd;

        public const int EQUIP_TRACE_OP_ID_PET_EVO_SPLIT = 0xDE;

        public const int EQUIP_TRACE_OP_ID_DISCOUNTS = 0xDF;

        public const int EQUIP_TRACE_OP_ID_OLD_PLAYER_BACK = 0xe0;

        public const int EQUIP_TRACE_OP_ID_WINE_SNOWMAN = 0xe1;

        public const int EQUIP_TRACE_OP_ID_WINE_SNOWMAN_AWARD_RANDOM = 0xE2;

        public const int EQUIP_TRACE_OP_ID_NEW_ROLE_FIX_VOUCHER = 0xe3;

        public const int EQUIP_TRACE_OP_ID_CARNIVAL = 0xE4;

        public const int EQUIP_TRACE_OP_ID_VOUCHER_CASH_BACK = 0xE5;

        public const int EQUIP_TRACE_OP_ID_GODDESS_PARTY = 0xe6;

        public const int EQUIP_TRACE_OP_ID_GODDESS_MIHUI_GIFT = 0xe7;

        public const int EQUIP_TRACE_OP_ID_GODDESS_MIHUI_ENTRY = 0xe8;

        public const int EQUIP_TRACE_OP_ID_GUESS_JOIN = 0xe9;

        public const int EQUIP_TRACE_OP_ID_GUESS_TICKET = 0xea;

        public const int EQUIP_TRACE_OP_ID_GUESS_CUE_TICKET = 0xeb;

        public const int EQUIP_TRACE_OP_ID_DRAGON_EQUIP_STRONG = 0xEC;

        public const int EQUIP_TRACE_OP_ID_YAOZHU_GET = 0xED;

        public const int EQUIP_TRACE_OP_ID_TASK_WEEK_TASK_AWARD = 0xee;

        public const int EQUIP_TRACE_OP_ID_TASK_WEEK_SCORE_AWARD = 0xef;

        public const int EQUIP_TRACE_OP_ID_SWEET_HOUSE = 0xf0;

        public const int EQUIP_TRACE_OP_ID_SWEET_HOUSE_AWARD_RANDOM = 0xf1;

        public const int EQUIP_TRACE_OP_ID_CANDY_BULLET = 0xf2;

        public const int EQUIP_TRACE_OP_ID_FOOD_SHOOT = 0xF3;

        public const int EQUIP_TRACE_OP_ID_ACT_FOOD_GET = 0xf4;

        public const int EQUIP_TRACE_OP_ID_ACT_FOOD_LOSE = 0xf5;

        public const int EQUIP_TRACE_OP_ID_MONSTER_EVENT = 0xf6;

        public const int EQUIP_TRACE_OP_ID_EVENT_WANFA = 0xf7;

        public const int EQUIP_TRACE_OP_ID_PK_EQUIP_STRONG = 0xF8;

        public const int EQUIP_TRACE_OP_ID_PK_EQUIP_TUPOG = 0xf9;

        public const int EQUIP_TRACE_OP_ID_ACT_FLOWERS_GET = 0xfa;

        public const int EQUIP_TRACE_OP_ID_ACT_FLOWERS_LOSE = 0xfb;

        public const int EQUIP_TRACE_OP_ID_ACT_TOLLGATE = 0xfc;

        public const int EQUIP_TRACE_OP_ID_TREASURE = 0xfd;

        public const int EQUIP_TRACE_OP_ID_TREASURE_BOSS = 0xfe;

        public const int EQUIP_TRACE_OP_ID_TUJIAN_UP_LEVEL = 0xff;

        /// <summary>
        /// 0x100 to 0x103 are 256 to 259. They continue straight on from 0xff (255) above and lead
        /// to 260 below.
        /// </summary>
        public const int EQUIP_TRACE_OP_ID_LIANXU_VOUCHER_DAY = 0x100;

        public const int EQUIP_TRACE_OP_ID_LIANXU_VOUCHER_TOTAL = 0x101;

        public const int EQUIP_TRACE_OP_ID_LIANXU_CONSUME_DAY = 0x102;

        public const int EQUIP_TRACE_OP_ID_LIANXU_CONSUME_TOTAL = 0x103;

        public const int EQUIP_TRACE_OP_ID_PASSPORT_ACHIEVE = 260;

        /// <summary>
        /// 500 stands apart from the consecutive run that ends at 260.
        /// </summary>
        public const int EQUIP_TRACE_OP_ID_GM = 500;

        /// <summary>
        /// 0x3E9 to 0x3EB are 1001 to 1003, above every EQUIP_TRACE_OP_ID value, so the two groups
        /// share no number. A new constant has to take an unused value to keep that true.
        /// </summary>
        public const int CHIP_LOG_OP_ID_ROB = 0x3E9;

        public const int CHIP_LOG_OP_ID_RAND_REWARD = 0x3EA;

        public const int CHIP_LOG_OP_ID_BAOWU_MIXTURE = 0x3EB;
        /// <summary>
        /// As in the other constant classes, the constructor does nothing. Only the NoInlining
        /// attribute sets it apart from an implicit default constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ChEquipTraceLogDefs() { }
    }

    /// <summary>
    /// A single int, 0 on a new instance.
    /// </summary>
    public class ChEquipsInfo
    {
        public int ch_eid_inc_start;
    }

    /// <summary>
    /// Flat snapshot of a character's figures. Most are ints. The eight fields from pets to
    /// effects_ex are strings, and this class neither defines nor checks their format.
    /// </summary>
    public class ChFieldsForArena
    {
        public int id;

        public string nick;

        public int gender;

        public int prof;

        public int level;

        public int picture;

        public int res_id;

        public int fight_capacity;

        public int speed;

        /// <summary>
        /// hp and the three max_hp fields are independent ints. No rule here keeps hp at or below
        /// any of the maxima.
        /// </summary>
        public int hp;

        public int max_hp;

        public int max_hp2;

        public int max_hp3;

        public int max_attack;

        /// <summary>
        /// min_attack and max_attack are stored separately, with no check that min_attack is the
        /// smaller.
        /// </summary>
        public int min_attack;

        public int defence_phy;

        public int defence_magic;

        public int douzhi;

        public int critical_hit;

        public int dodge;

        public int parry;

        public int addi_harm;

        public int addi_harm_perc;

        public int reduce_harm;

        public int reduce_harm_perc;

        public int kill_force;

        public int luck;

        public int rob_mianzhan_expire;

        public string pets;

        public string skills;

        public string horses;

        public string wing;

        public string items;

        public string item_strongs_info;

        public string appear;

        public string effects_ex;
    }

    /// <summary>
    /// Holds three lists that start null, plus flags and counters. The bool believe starts false,
    /// and every int starts 0.
    /// </summary>
    public class ChGoddess
    {
        public System.Collections.Generic.List<ChMakeupInfo> goddess_list;

        public System.Collections.Generic.List<Goddess> goddesses;

        public System.Collections.Generic.List<Temple> temples;

        public bool believe;

        public int max_ns_num;

        public int max_sd_num;

        public int signed_days_num;

        /// <summary>
        /// last_signed_day is text, while last_signed_day_start, login_time and accum_time are
        /// ints. Any comparison between the string and the ints needs a conversion done by the
        /// caller.
        /// </summary>
        public string last_signed_day;

        public int last_signed_day_start;

        public int login_time;

        public int accum_time;
    }
}
