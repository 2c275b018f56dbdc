/*
 * Fixed values for tasks: library sorts, object types, four positions, statuses, task sorts and
 * task types, plus one box equip id and a medal limit of 80.
 */
namespace entity
{
    public class LinweiTaskDefs
    {
        public const int BAOXIANG_EQUIP_ID = 21010020;
        public const int LINWEI_LIB_SORT_BOSS = 2;
        public const int LINWEI_LIB_SORT_MONSTER = 1;
        public const int LINWEI_LIB_SORT_NPC = 3;
        public const int LINWEI_MEDAL_MAX_NUM = 80;
        /// <summary>
        /// The object types run from 1 to 5: monster, boss, npc, npc warp and bomb monster.
        /// </summary>
        public const int LINWEI_OBJ_TYPE_BOMB_MONSTER = 5;
        public const int LINWEI_OBJ_TYPE_BOSS = 2;
        public const int LINWEI_OBJ_TYPE_MONSTER = 1;
        public const int LINWEI_OBJ_TYPE_NPC = 3;
        public const int LINWEI_OBJ_TYPE_NPC_WARP = 4;
        /// <summary>
        /// The four positions run 1 to 4 as left below, right below, right upper and left upper.
        /// </summary>
        public const int LINWEI_POS_LEFT_BELOW = 1;
        public const int LINWEI_POS_LEFT_UPPER = 4;
        public const int LINWEI_POS_RIGHT_BELOW = 2;
        public const int LINWEI_POS_RIGHT_UPPER = 3;
        public const int LINWEI_STATUS_COMMON = 1;
        public const int LINWEI_STATUS_FAIL = 3;
        public const int LINWEI_STATUS_ONE_TASK_FINISH = 2;
        public const int LINWEI_STATUS_WAVE_FINISH = 4;
        public const int LINWEI_TASK_SORT_BASE = 1;
        public const int LINWEI_TASK_SORT_COMB = 2;
        /// <summary>
        /// BEG shares the value 1 with QINGGUAI, and ENG shares 5 with CONTINUE, so these two
        /// constants span the task type values 1 to 5.
        /// </summary>
        public const int LINWEI_TASK_TYPE_BEG = 1;
        public const int LINWEI_TASK_TYPE_BOSS = 3;
        /// <summary>
        /// CONTINUE and ENG are both 5, so a comparison against either one matches the same task
        /// type and cannot tell them apart.
        /// </summary>
        public const int LINWEI_TASK_TYPE_CONTINUE = 5;
        public const int LINWEI_TASK_TYPE_ENG = 5;
        public const int LINWEI_TASK_TYPE_NPC = 2;
        public const int LINWEI_TASK_TYPE_QINGGUAI = 1;
        public const int LINWEI_TASK_TYPE_SURPISE = 4;
    }
}
