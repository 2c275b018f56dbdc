/*
 * Defines shared data for a skill system and a master/slave relationship feature: tables of
 * integer code constants, plain public-field records, and one skill record whose numeric
 * properties keep their values encoded. Constants within a group are plain ints, and different
 * groups reuse the same numbers, so a code means something only next to its own group. SkillDetail
 * stores each int property XOR-ed with DataEncoder.KEY and each float property divided by
 * DataEncoder.SCALE, in two alternating backing slots chosen by a per-property flag byte. No call
 * order is required: a property that was never assigned reads as 0.
 */
namespace entity
{
    using System;
    using System.Collections;
    using UnityEngine;
    /// <summary>
    /// 技能定义
    /// </summary>
    public class SkillDefs
    {
        // 默认战斗中的技能角色的帧数
        public const int CH_DEFAULT_SKILL_FIGHT_FC = 60;

        /// <summary>
        /// PARENT_SORT_ID_* codes run 0 to 2, so an uninitialised int field compares equal to
        /// PARENT_SORT_ID_INITIATIVE.
        /// </summary>
        public const int PARENT_SORT_ID_INITIATIVE = 0;

        public const int PARENT_SORT_ID_PASSIVE = 1;

        public const int PARENT_SORT_ID_AUTO = 2;

        /// <summary>
        /// The SKILL_PROF_* values 1 to 3 and the SKILL_PROF_FACTION_* values 1 to 2 overlap, so a
        /// stored value must be checked against the group it was written from.
        /// </summary>
        public const int SKILL_PROF_XUEZU = 1;

        public const int SKILL_PROF_WANGLIN = 2;

        public const int SKILL_PROF_ZHANSHI = 3;

        public const int SKILL_PROF_FACTION_WULI = 1;

        public const int SKILL_PROF_FACTION_FASHU = 2;

        /// <summary>
        /// The SORT_ID_* codes run 0 through 8 with no gaps; SORT_ID_INIT shares the value 0 with
        /// the int default.
        /// </summary>
        public const int SORT_ID_INIT = 0;

        public const int SORT_ID_BASE = 1;

        public const int SORT_ID_SUPER = 2;

        public const int SORT_ID_SHENBING = 3;

        public const int SORT_ID_ARMORY = 4;

        public const int SORT_ID_BIANSHEN = 5;

        public const int SORT_ID_BIANSHEN_AFTER = 6;

        public const int SORT_ID_FRUIT = 7;

        public const int SORT_ID_GODDESS = 8;
        
        /// <summary>
        /// These three instance fields are typed object, so they hold null until assigned and
        /// readers must cast to whatever collection is stored in them.
        /// </summary>
        public object sb_skill_2_base_skill;
        
        public object ns_skills;

        public object skillid_2_base_id;
        
        /// <summary>
        /// EFFECT_SORT_ID_* codes run 0 through 6, with EFFECT_SORT_ID_NORMAL equal to the int
        /// default.
        /// </summary>
        public const int EFFECT_SORT_ID_NORMAL = 0;
        
        public const int EFFECT_SORT_ID_RESTORE = 1;
        
        public const int EFFECT_SORT_ID_RELIVE = 2;
        
        public const int EFFECT_SORT_ID_CONJURE = 3;
        
        public const int EFFECT_SORT_ID_BUFFER = 4;
        
        public const int EFFECT_SORT_ID_SPECIAL = 5;
        
        public const int EFFECT_SORT_ID_DODGE = 6;

        /// <summary>
        /// The SPECIAL_SORT_ID_* codes start at 1, so 0 matches none of them.
        /// </summary>
        public const int SPECIAL_SORT_ID_FOR_DEL_MONSTER_HP_ADD_BUFF = 1;

        public const int SPECIAL_SORT_ID_FOR_ADD_TRAP_ROUND_ME = 2;

        /// <summary>
        /// OWNER_TYPER_* codes start at 1; an owner field left at 0 matches no owner kind.
        /// </summary>
        public const int OWNER_TYPER_PLAYER = 1;

        public const int OWNER_TYPER_MONSTER = 2;

        public const int OWNER_TYPER_PET = 3;

        public const int OWNER_TYPER_BEAST = 4;

        /// <summary>
        /// SKILL_TARGET_ID_NONE is 0, so an int target field that was never set reads as "none".
        /// </summary>
        public const int SKILL_TARGET_ID_NONE = 0;

        public const int SKILL_TARGET_ID_SELF = 1;

        public const int SKILL_TARGET_ID_MASTER = 2;

        public const int SKILL_TARGET_ID_ENEMY = 3;

        public const int SKILL_TARGET_ID_FRIEND = 4;

        public const int SKILL_TARGET_ID_MASTER_PET = 5;

        /// <summary>
        /// AREA_TYPE_ID_* codes run 0 through 7, and the default 0 selects AREA_TYPE_ID_SINGLE.
        /// </summary>
        public const int AREA_TYPE_ID_SINGLE = 0;

        public const int AREA_TYPE_ID_SELF_CIRCLE = 1;

        public const int AREA_TYPE_ID_DEST_CIRCLE = 2;

        public const int AREA_TYPE_ID_SPRINT_RECT_CIRCLE = 3;

        public const int AREA_TYPE_ID_SPRINT_RECT = 4;

        public const int AREA_TYPE_ID_FRONT_RECT = 5;

        public const int AREA_TYPE_ID_FORWARD_DEST_POS = 6;

        public const int AREA_TYPE_ID_CROSS = 7;
        
		/// <summary>
        /// 可以放技能槽数量
        /// </summary>
        public const int SKILL_SLOT_POS_COUNT = 5;

        /// <summary>
        /// MOVE_TYPE_* codes run 0 through 5; 0 is MOVE_TYPE_NORMAL.
        /// </summary>
        public const int MOVE_TYPE_NORMAL = 0;

        public const int MOVE_TYPE_SPRINT = 1;

        public const int MOVE_TYPE_SHANYI = 2;

        public const int MOVE_TYPE_JUMP = 3;

        public const int MOVE_TYPE_CHONGZHUANG = 4;

        public const int MOVE_TYPE_XUANFEN = 5;

        /// <summary>
        /// ATTACKER_SOUND_TYPE_* codes start at 1, leaving 0 unmatched.
        /// </summary>
        public const int ATTACKER_SOUND_TYPE_RUIQI = 1;

        public const int ATTACKER_SOUND_TYPE_DUNQI = 2;

        public const int ATTACKER_SOUND_TYPE_DIANFASHI = 3;

        public const int ATTACKER_SOUND_TYPE_HUOFASHU = 4;

        public const int ATTACKER_SOUND_TYPE_BINFASHU = 5;

        /// <summary>
        /// PLACE_TYPE_* has only two values, 0 for self and 1 for target.
        /// </summary>
        public const int PLACE_TYPE_SELF = 0;

        public const int PLACE_TYPE_TARGET = 1;
        
        public const int SKILL_ID_FOR_MINGGUOWUNV = 11401;
        /// <summary>
        /// 战士冲锋技能
        /// </summary>
        public const int SKILL_ID_FOR_ZHANSHICHONGFENG = 10304;

        public const int SKILL_ID_FOR_KONGQICHUANGRAN = 99999999;

        public const int SKILL_ID_FOR_YIZHIJI = 13009;
        
        //被动技能用
        public const int YALONG_SKILL_SORT_ID_1 = 1; //血缚
        public const int YALONG_SKILL_SORT_ID_2 = 2; //猛击
        public const int YALONG_SKILL_SORT_ID_3 = 3; //灵缚
        public const int YALONG_SKILL_SORT_ID_4 = 4; //武器
        public const int YALONG_SKILL_SORT_ID_5 = 5; //防具
        public const int YALONG_SKILL_SORT_ID_6 = 6; //首饰
        public const int YALONG_SKILL_SORT_ID_7 = 7; //被动技能其他类型
    }

    // 单个技能调用时详细信息
    //技能结果pojo
    public class SkillDetail
    {
        /// <summary>
        /// Every reference field of SkillDetail starts as null, and the non-generic ArrayList and
        /// Hashtable hold untyped objects, so readers must null-check and cast.
        /// </summary>
        public String title;

        public ArrayList sputter;

        public Hashtable extra_target_effect;

        public Hashtable extra_self_effect;

        public ArrayList target_buffers;

        public ArrayList self_buffers;

        public ArrayList only_target_buffers;
        //显示陷阱用的datalist

        public ArrayList traps;
        //设置一个跟随宠物信息，显示界面用
        public ArrayList beasts;
        //设置一个召唤怪物信息，显示界面用
        public ArrayList monsters;

        public Hashtable scene_event;

        public Hashtable spec_params;

        public String intro;

        public String intro2;

        public String intro2_next;

        public String intro_params;

        public String goddess_desc;

        public Hashtable extra_coeffs;

        // 技能召唤/发射的物体
        public int ything_sid;
        public int ything_sort_id;      // 飞行方式
        public float ything_rotation;   // 旋转速度(度/秒)
        public float ything_speed;      // 飞行速度
        public float ything_duration;   // 停留时间
        public int ything_res_id;

        /// <summary>
        /// Reads and writes go through _id_1/_id_2 and _id_flag. Trace: on a new object the flag is
        /// 0 and get returns 0; set 5 writes 5^KEY to _id_1 and sets the flag to 1; get XORs _id_1
        /// with KEY and returns 5; set 7 then writes _id_2 and sets the flag to 2; set 9 goes back
        /// to _id_1.
        /// </summary>
        public int id
        {
            get
            {
                int tt = 0;
                switch (_id_flag)
                {
                    // Flag 0 means the property was never assigned, so 0 is returned whatever the
                    // slots hold.
                    case 0:
                        tt = 0;
                        break;
                    case 1:
                        tt = _id_1 ^ DataEncoder.KEY;
                        break;
                    default:
                        tt = _id_2 ^ DataEncoder.KEY;
                        break;
                }

                return tt;
            }

            set
            {
                // Only flag 1 switches to slot 2; flag 0 (first write) and flag 2 both write slot
                // 1, so successive writes alternate between the two slots.
                bool record = _id_flag == 1;
                if (record)
                {
                    _id_2 = value ^ DataEncoder.KEY;
                }
                else
                {
                    _id_1 = value ^ DataEncoder.KEY;
                }

                // The flag is updated after the slot is written, so a get that follows a set
                // always reads the slot that set just filled.
                _id_flag = record ? (byte)2 : (byte)1;
            }
        }
        /// <summary>
        /// Same two-slot XOR scheme as id, with its own _skill_level_* slots and flag.
        /// </summary>
        public int skill_level
        {
            get
            {
                int tt = 0;
                switch (_skill_level_flag)
                {
                    case 0:
                        tt = 0;
                        break;
                    case 1:
                        tt = _skill_level_1 ^ DataEncoder.KEY;
                        break;
                    default:
                        tt = _skill_level_2 ^ DataEncoder.KEY;
                        break;
                }

                return tt;
            }

            set
            {
                bool record = _skill_level_flag == 1;
                if (record)
                {
                    _skill_level_2 = value ^ DataEncoder.KEY;
                }
                else
                {
                    _skill_level_1 = value ^ DataEncoder.KEY;
                }

                _skill_level_flag = record ? (byte)2 : (byte)1;
            }
        }
        /// <summary>
        /// Same two-slot XOR scheme as id, using the _skill_id_* slots and _skill_id_flag.
        /// </summary>
        public int skill_id
        {
            get
            {
                int tt = 0;
                switch (_skill_id_flag)
                {
                    case 0:
                        tt = 0;
                        break;
                    case 1:
                        tt = _skill_id_1 ^ DataEncoder.KEY;
                        break;
                    default:
                        tt = _skill_id_2 ^ DataEncoder.KEY;
                        break;
                }

                return tt;
            }

            set
            {
                bool record = _skill_id_flag == 1;
                if (record)
                {
                    _skill_id_2 = value ^ DataEncoder.KEY;
                }
                else
                {
                    _skill_id_1 = value ^ DataEncoder.KEY;
                }

                _skill_id_flag = record ? (byte)2 : (byte)1;
            }
        }

        /// <summary>
        /// Same two-slot XOR scheme as id, using the _ch_level_* slots and _ch_level_flag.
        /// </summary>
        public int ch_level
        {
            get
            {
                int tt = 0;
                switch (_ch_level_flag)
                {
                    case 0:
                        tt = 0;
                        break;
                    case 1:
                        tt = _ch_level_1 ^ DataEncoder.KEY;
                        break;
                    default:
                        tt = _ch_level_2 ^ DataEncoder.KEY;
                        break;
                }

                return tt;
            }

            set
            {
                bool record = _ch_level_flag == 1;
                if (record)
                {
                    _ch_level_2 = value ^ DataEncoder.KEY;
                }
                else
                {
                    _ch_level_1 = value ^ DataEncoder.KEY;
                }

                _ch_level_flag = record ? (byte)2 : (byte)1;
            }
        }

        /// <summary>
        /// The float properties use the same slot alternation as id, but they encode by dividing by
        /// DataEncoder.SCALE on write and multiplying on read, with no XOR. Because this is float
        /// arithmetic, the value read back can differ from the one written in the last bits.
        /// </summary>
        public float harm_percent
        {
            get
            {
                float tt = 0;
                switch (_harm_percent_flag)
                {
                    case 0:
                        tt = 0;
                        break;
                    case 1:
                        tt = _harm_percent_1 * DataEncoder.SCALE;
                        break;
                    default:
                        tt = _harm_percent_2 * DataEncoder.SCALE;
                        break;
                }

                return tt;
            }

            set
            {
                bool record = _harm_percent_flag == 1;
                if (record)
                {
                    _harm_percent_2 = value / DataEncoder.SCALE;
                }
                else
                {
                    _harm_percent_1 = value / DataEncoder.SCALE;
                }

                _harm_percent_flag = record ? (byte)2 : (byte)1;
            }
        }

        //使用范围攻击的系数
        public float harm_percent2
        {
            // Same divide-on-write, multiply-on-read scheme as harm_percent, with separate
            // _harm_percent2_* slots and flag.
            get
            {
                float tt = 0;
                switch (_harm_percent2_flag)
                {
                    case 0:
                        tt = 0;
                        break;
                    case 1:
                        tt = _harm_percent2_1 * DataEncoder.SCALE;
                        break;
                    default:
                        tt = _harm_percent2_2 * DataEncoder.SCALE;
                        break;
                }

                return tt;
            }

            set
            {
                bool record = _harm_percent2_flag == 1;
                if (record)
                {
                    _harm_percent2_2 = value / DataEncoder.SCALE;
                }
                else
                {
                    _harm_percent2_1 = value / DataEncoder.SCALE;
                }

                _harm_percent2_flag = record ? (byte)2 : (byte)1;
            }
        }
        //额外的伤害值
        public float extra_harm
        {
            // Same float scheme as harm_percent, backed by _extra_harm_1/_extra_harm_2 and
            // _extra_harm_flag.
            get
            {
                float tt = 0;
                switch (_extra_harm_flag)
                {
                    case 0:
                        tt = 0;
                        break;
                    case 1:
                        tt = _extra_harm_1 * DataEncoder.SCALE;
                        break;
                    default:
                        tt = _extra_harm_2 * DataEncoder.SCALE;
                        break;
                }

                return tt;
            }

            set
            {
                bool record = _extra_harm_flag == 1;
                if (record)
                {
                    _extra_harm_2 = value / DataEncoder.SCALE;
                }
                else
                {
                    _extra_harm_1 = value / DataEncoder.SCALE;
                }

                _extra_harm_flag = record ? (byte)2 : (byte)1;
            }
        }

        /// <summary>
        /// Each int slot holds value ^ DataEncoder.KEY. Only the slot selected by the matching flag
        /// is current; the other keeps the value from the write before.
        /// </summary>
        private int _id_1;
        private int _id_2;

        private int _skill_level_1;
        private int _skill_level_2;

        private int _skill_id_1;
        private int _skill_id_2;

        private int _ch_level_1;
        private int _ch_level_2;

        /// <summary>
        /// Each float slot holds value / DataEncoder.SCALE rather than the value itself.
        /// </summary>
        private float _harm_percent_1;
        private float _harm_percent_2;

        private float _harm_percent2_1;
        private float _harm_percent2_2;

        private float _extra_harm_1;
        private float _extra_harm_2;

        /// <summary>
        /// Flag meanings: 0 means never set (the property reads 0), 1 means slot _1 is current, and
        /// 2 means slot _2 is current. Any other value falls into the getters' default branch and
        /// reads slot _2.
        /// </summary>
        private byte _id_flag;

        private byte _skill_level_flag;

        private byte _skill_id_flag;

        private byte _ch_level_flag;

        private byte _harm_percent_flag;

        private byte _harm_percent2_flag;
        private byte _extra_harm_flag;
    }

    public class SlaveCounters
    {
        public int tdate;

        public int accept_time;

        public int resist_time;

        public int taohao_time;

        public int bianchi_time;

        public int cry_help_time;
    }

    public class SlaveDefs
    {
        /// <summary>
        /// TYPE_ID_FOR_FREE is 0, so a slave_type field that was never set reads as free.
        /// </summary>
        public const int TYPE_ID_FOR_FREE = 0;

        public const int TYPE_ID_FOR_MASTER = 1;

        public const int TYPE_ID_FOR_SLAVE = 2;

        public const int MAX_NUM_FOR_AREAN_LOSER = 8;

        public const int MAX_NUM_FOR_ENEMY = 10;

        public const int MAX_NUM_FOR_SLAVE = 1;

        public const int MAX_NUM_FOR_SLAVE_MSG = 30;

        /// <summary>
        /// These durations are in seconds: 43200 is 12 hours, 1800 is 30 minutes, 600 is 10 minutes
        /// and 300 is 5 minutes.
        /// </summary>
        public const int TIME_FOR_KEEP_SLAVE_SECOND = 43200;

        public const int TIME_FOR_BIANCHI_SECOND = 1800;

        public const int TIME_FOR_TAOHAO_SECOND = 600;

        public const int TIME_FOR_KEEP_GANG_MEMBER_SECOND = 300;

        public const int TIME_FOR_KEEP_LOSER_SECOND = 300;

        /// <summary>
        /// The MAX_NUM_FOR_* limits pair by name with the COUNTER_TYPE_ID_FOR_* codes below: accept
        /// 5, resist 5, and 3 each for the other three.
        /// </summary>
        public const int MAX_NUM_FOR_ACCEPT = 5;

        public const int MAX_NUM_FOR_RESIST = 5;

        public const int MAX_NUM_FOR_TAOHAO = 3;

        public const int MAX_NUM_FOR_BIANCHI = 3;

        public const int MAX_NUM_FOR_CRY_HELP = 3;

        /// <summary>
        /// COUNTER_TYPE_ID_* codes run 1 through 5, leaving 0 unused.
        /// </summary>
        public const int COUNTER_TYPE_ID_FOR_ACCEPT = 1;

        public const int COUNTER_TYPE_ID_FOR_RESIST = 2;

        public const int COUNTER_TYPE_ID_FOR_TAOHAO = 3;

        public const int COUNTER_TYPE_ID_FOR_BIANCHI = 4;

        public const int COUNTER_TYPE_ID_FOR_CRY_HELP = 5;

        public const int REWARD_FOR_TAOHAO_OK_EXP = 30;

        public const int REWARD_FOR_BIANCHI_OK_EXP = 53;

        /// <summary>
        /// SAFE_TIME_EXPIRE is 1800 seconds, the same length as TIME_FOR_BIANCHI_SECOND.
        /// </summary>
        public const int SAFE_TIME_EXPIRE = 1800;

        /// <summary>
        /// STAT_SLAVE_EXP_INTERVAL is 60 seconds. MAX_SLAVE_EXP_MINUTES of 1440 equals 24 hours,
        /// and MAX_SLAVE_EXP of 144000 is exactly 100 times 1440.
        /// </summary>
        public const int STAT_SLAVE_EXP_INTERVAL = 60;

        public const int ONE_MINUTE_SLAVE_EXP_FACTOR = 1;

        public const int MAX_SLAVE_EXP_MINUTES = 1440;

        public const int MAX_SLAVE_EXP = 144000;

        /// <summary>
        /// SLAVE_PK_* action codes run 1 through 3; SLAVE_PK_CD is a separate value of 60, not a
        /// fourth code.
        /// </summary>
        public const int SLAVE_PK_ACCEPT = 1;

        public const int SLAVE_PK_HELP = 2;

        public const int SLAVE_PK_RESIST = 3;

        public const int SLAVE_PK_CD = 60;

        /// <summary>
        /// Typed object, so it is null until assigned and must be cast by its reader.
        /// </summary>
        public object bianchi_random_quality;
    }

    /// <summary>
    /// Declares no fields, and its constructor does nothing.
    /// </summary>
    public class SlaveFieldForDB
    {
        public SlaveFieldForDB()
        {
        }
    }

    /// <summary>
    /// A flat record with only ints and strings; the list-like fields (my_slaves, my_losers,
    /// my_enemys, counters, msg_list) are single strings rather than collections.
    /// </summary>
    public class SlaveForDB
    {
        public int player_id;

        public int character_id;

        public String nick;

        public int slave_type;

        public String my_slaves;

        public int slave_exp;

        public int last_devote_exp_time;

        public int safe_expire;

        public String my_losers;

        public String my_enemys;

        public String counters;

        public int slave_type_expire;

        public int taohao_expire;

        public int bianchi_expire;

        public int master_cid;

        public String master_nick;

        public String msg_list;
    }

    /// <summary>
    /// The message body is a numeric msg_id plus up to three string parameters, with the time kept
    /// as an int.
    /// </summary>
    public class SlaveMsg
    {
        public int my_time;

        public int msg_id;

        public String param1;

        public String param2;

        public String param3;
    }

    /// <summary>
    /// character_id is a long here, while SlaveForDB uses int for the same field name.
    /// </summary>
    public class SlaveMyEnemy
    {
        public long character_id;

        public int my_time;
    }

    public class SlaveMyLoser
    {
        public long character_id;

        public String nick;

        public int level;

        public int slave_type;

        public int slave_type_expire;

        public int safe_expire;

        public int fight_capacity;

        public String gang_title;

        public String master_nick;

        public int master_fight_capacity;

        public int fight_pet_id;

        /// <summary>
        /// heti_pet_ids is a non-generic ArrayList that stays null until assigned, so readers must
        /// check for null and cast its elements.
        /// </summary>
        public ArrayList heti_pet_ids;

        public int my_time;
    }

    /// <summary>
    /// Holds per-slave display and timing values as plain public fields, with no encoding applied.
    /// </summary>
    public class SlaveMySlave
    {
        public long character_id;

        public String nick;

        public int expire;

        public int level;

        public int gender;

        public int prof;

        public int last_devote_time;

        public int wuqi_eid;

        public int yifu_avatar_eid;

        public int qihun_wuqi;

        public int qihun_yifu;
    }
}
