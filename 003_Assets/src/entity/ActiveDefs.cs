/*
 * Holds activity constants: label ids 1 to 7 for activity groups, the main id of one activity with
 * two sub-activity ids, and reward-recovery types. ACTIVE_DAY_MAX and ACTIVE_PAKAGE_STEP carry the
 * same description. REWARD_ZHAOHUI_TYPE_ALL is 3, which equals FREE (1) plus GOLD (2), matching
 * its "free plus paid" meaning.
 */
namespace entity
{
    public class ActiveDefs
    {
        //int 日常活动组队战
        public const int ACTIVE_DAY_MAX = 100;
        //int 日常活动组队战
        public const int ACTIVE_PAKAGE_STEP = 4;

        //活动标签ID：日常活动
        public const int ACTIVE_LABEL_ID_DAILY = 1;
        //活动标签ID：支线活动
        public const int ACTIVE_LABEL_ID_SUBLINE = 2;
        //活动标签ID：BOSS活动
        public const int ACTIVE_LABEL_ID_BOSS = 3;
        //活动标签ID：野外活动
        public const int ACTIVE_LABEL_ID_OUTDOOR = 4;
        //活动标签ID：竞技活动
        public const int ACTIVE_LABEL_ID_ACTIVE = 5;
        //活动标签ID：帮会活动
        public const int ACTIVE_LABEL_ID_GANG = 6;
        //活动标签ID：绮战奇缘
        public const int ACTIVE_LABEL_ID_SHENYUAN = 7;

        //活动主ID：天魔
        public const int ACTIVE_ID_TIANMO = 3;
        //子活动ID：天魔-50级服
        public const int ACTIVE_SUB_ID_TIANMO_50 = 30305;
        //子活动ID：天魔-65级服
        public const int ACTIVE_SUB_ID_TIANMO_65 = 30301;

        //找回活动 免费类型
        public const int REWARD_ZHAOHUI_TYPE_FREE = 1;
        //找回活动 付费类型
        public const int REWARD_ZHAOHUI_TYPE_GOLD = 2;
        //找回活动 免费类型 + 付费类型
        public const int REWARD_ZHAOHUI_TYPE_ALL = 3;
    }
}
