/*
 * Gathers monster constants into families: spawn sorts, two separate sets of movement codes, kind
 * sort ids, professions, yes/no flags, walk and run, and purchase ids. The class holds no state or
 * methods, so each value matters only to code that compares against it.
 */
namespace entity
{
    public class MonsterDefs
    {
        /// <summary>
        /// This set and MONSTER_SORT_ID_FOR_* both use 1 for normal but are separate sets, so a
        /// stored 2 means skill-called here and boss there.
        /// </summary>
        public const int SORT_ID_NORMAL = 1; // 普通怪物
        public const int SORT_ID_SKILL_CALLED = 2; // 技能召唤怪物,该怪物战斗结束后会消失
        public const int SORT_ID_SKILL_CALLED_SERV_AI = 3; // 用于技能召唤怪物的AI怪物

        /// <summary>
        /// These codes differ from MOVE_SORT_ID_FOR_*. Patrol is 0 here but 1 there, and standing
        /// without chase is 2 here but 3 there, so one set cannot decode the other.
        /// </summary>
        public const int MOVE_SORT_XUNLUO = 0; //巡逻
        public const int MOVE_SORT_RANK = 1; //列队跟随
        public const int MOVE_SORT_STATIC_NO_ZHUIJI = 2; //站立不追击
        public const int MOVE_SORT_STATIC_ZHUIJI = 3; //站立追击

        public const float MONSTER_RAND_MOVE_DIST = 4.0f; // 随机移动距离

        public const int FRAME_PER_RAND_MOVE_MONSTER_NUM = 20; // 每帧随机移动怪物数量

        public const int CALLED_MONSTER_DEL_FAR_DIST = 28; // 怪物与进入战斗的玩家距离大于该值时则删除该怪物

        public const int MONSTER_FIGHT_BASE_INTERVAL = 300; // 怪物执行技能AI时间间隔

        /// 排序id
        public const int MONSTER_SORT_ID_FOR_NORMAL = 1;
        public const int MONSTER_SORT_ID_FOR_BOSS = 2;
        public const int MONSTER_SORT_ID_FOR_REWARD_WINE = 3;
        public const int MONSTER_SORT_ID_FOR_WINE = 4;
        public const int MONSTER_SORT_ID_FOR_WORLD_BOSS = 5; // 世界boss
        public const int MONSTER_SORT_ID_FOR_GANG_BOSS = 6; // 帮派boss
        public const int MONSTER_SORT_ID_FOR_TOWER_LASER = 7; // 激光塔怪
        public const int MONSTER_SORT_ID_FOR_SCENARIO = 8; // 剧情怪
        public const int MONSTER_SORT_ID_FOR_TOWER_FANGYU = 9; // 防御塔怪

        /// <summary>
        /// Continues the sort id run with no gaps, from 1 through 10.
        /// </summary>
        public const int MONSTER_SORT_ID_FOR_JIDI = 10; // 冠达据点


        /// 职业
        public const int MONSTER_PROF_PHY = 4; //物理怪

        /// <summary>
        /// Profession codes are 4 and 5, not 0 and 1.
        /// </summary>
        public const int MONSTER_PROF_MAGIC = 5; //法术怪

        /// 是否有仇恨
        public const int IS_HATE_YES = 1;
        public const int IS_HATE_NO = 0;

        /// 会不会攻击你
        public const int IS_CAN_ATTACK_YES = 1;
        public const int IS_CAN_ATTACK_NO = 0;
        /// <summary>
        /// A third value, 2, sits beside the yes/no pair, so a test for NO alone misses it.
        /// </summary>
        public const int IS_CAN_ATTACK_EXCAPE = 2;

        /// 会不会回走
        public const int IS_IDLE_HOMING_YES = 1;
        public const int IS_IDLE_HOMING_NO = 0;

        /// 会不会回血
        public const int IS_HOMING_MAX_HP_YES = 1;
        public const int IS_HOMING_MAX_HP_NO = 0;

        /// 怪物类型
        public const int IS_ACTIVE_MONSTER_YES = 1;
        public const int IS_ACTIVE_MONSTER_NO = 0;

        /// 移动方式
        public const int MOVE_SORT_ID_FOR_WAIT = 0;

        public const int MOVE_SORT_ID_FOR_LOOP = 1; //巡逻
        public const int MOVE_SORT_ID_FOR_RANDOM = 2;
        public const int MOVE_SORT_ID_FOR_STATIC = 3; //站立不追击

        // 移动类型
        public const int MOVE_TYPE_ID_FOR_WALK = 1;
        public const int MOVE_TYPE_ID_FOR_RUN = 2;

        /// 购买副本次数id
        public const int POWERS_ID_FOR_A = 1;
        public const int POWERS_ID_FOR_B = 2;
        /// <summary>
        /// Zero means no purchase id. The others group by suffix: 1 and 2, then 3 to 5, then 6 and
        /// 7.
        /// </summary>
        public const int POWERS_ID_FOR_NO = 0;
        public const int POWERS_ID_FOR_FUZHAN_A = 3;
        public const int POWERS_ID_FOR_FUZHAN_B = 4;
        public const int POWERS_ID_FOR_FUZHAN_C = 5;
        public const int POWERS_ID_FOR_GL_GANG_PK_A = 6;
        public const int POWERS_ID_FOR_GL_GANG_PK_B = 7;
    }
}
