/*
 * Groups achievement sort ids as int constants in three numbered blocks: 1 to 9 for levels and
 * reached states, 101 to 117 for events that, per their comments, need to happen only once, and
 * 201 to 214 for running totals. Being const, these are compile-time values shared by every use.
 * need_2_pk is the one member that belongs to each instance.
 */
namespace entity
{

    public class AchieveDefs
    {
        /// <summary>
        /// Ids 1 to 9 run without gaps, so the first block holds nine sort ids.
        /// </summary>
        public const int ACHIEVE_SORT_ID_LV = 1;        //等级
        public const int ACHIEVE_SORT_ID_HORSE = 2;     //坐骑
        public const int ACHIEVE_SORT_ID_FULL_BS_LV = 3;//满级宝石
        public const int ACHIEVE_SORT_ID_FIN_TOLLGATE = 4;//做完一次XX副本（只需一次）
        public const int ACHIEVE_SORT_ID_FIN_ZB_PJ = 5;//最后一击拿到铸造品阶（只需一次）
        public const int ACHIEVE_SORT_ID_FIN_BABEL_LV = 6;//瞬间击败XX层魔塔怪（只需一次）
        public const int ACHIEVE_SORT_ID_FIN_GODDESS = 7;//孵化女神XX级（只需一次）
        public const int ACHIEVE_SORT_ID_FIN_GANG_SKILL_LV = 8; //学会帮会技能
        public const int ACHIEVE_SORT_ID_FIN_FC = 9; //战力

        /// <summary>
        /// The 100 block skips 105, 110 and 112, so no constant in this class has those values.
        /// </summary>
        public const int ACHIEVE_SORT_ID_BC_GOLD_BW = 101;//变更身上的材料出现“398”
        public const int ACHIEVE_SORT_ID_ARENA_CON_WIN = 102;//竞技场累计连胜XX场（只有一次赢一场）
        public const int ACHIEVE_SORT_ID_DO_DAOJIANJUE_WIN_FIRST = 103;//第一次刀剑挑战赛获胜（只需一次）
        public const int ACHIEVE_SORT_ID_DO_DAOJIANJUE_LOSE_FIRST = 104;//第一次刀剑挑战赛失败（只需一次）
        /// <summary>
        /// 106, 107 and 108 share one description. Only the _20 and _30 suffixes on the last two
        /// tell them apart, and the note asks that the any-fight-capacity case be checked before
        /// them.
        /// </summary>
        public const int ACHIEVE_SORT_ID_DO_KILL_FC_OVER = 106;//击败战力超过自己XX的玩家（只需一次）千万记注意先判断任意战力者
        public const int ACHIEVE_SORT_ID_DO_KILL_FC_OVER_20 = 107;//击败战力超过自己XX的玩家（只需一次）千万记注意先判断任意战力者
        public const int ACHIEVE_SORT_ID_DO_KILL_FC_OVER_30 = 108;//击败战力超过自己XX的玩家（只需一次）千万记注意先判断任意战力者
        public const int ACHIEVE_SORT_ID_DO_TBJ_GET_BAOXIANG = 109;//1小时内3次打开宝箱（只需一次）5分钟设置一次场景信息，判断1小时内的，是否内场景3次
        public const int ACHIEVE_SORT_ID_DO_TIANMO_KILLER = 111;//天魔首杀
        public const int ACHIEVE_SORT_ID_DO_HONGBGAO_300 = 113;//红包金额最大300元
        public const int ACHIEVE_SORT_ID_DO_KILLER_DSTS = 114;//毁灭者帮助斩杀XX个人
        public const int ACHIEVE_SORT_ID_DO_STOP_KILLER_DSTS = 115;//长坂坡成功摧毁XX封锁状态（单次值） 
        public const int ACHIEVE_SORT_ID_DO_ALL_7_PET = 116;//拥有7个一星战宠
        public const int ACHIEVE_SORT_ID_DO_ALL_10_PET = 117;//拥有10个二星战宠


        /// <summary>
        /// In the 200 block, 201 is shown as a whole number and is not saved if the first result
        /// misses the threshold. 202 to 204 are shown as text built from per-profession counts or
        /// from success and failure counts.
        /// </summary>
        public const int ACHIEVE_SORT_ID_CNT_DAOJIANJUE_WIN = 201;//刀剑挑战赛累计胜利XX场（展示整数，如果第一次不达标就不保存了）
        public const int ACHIEVE_SORT_ID_CNT_SLAVE_ZS = 202;//累计XX角色成为过挑战赛选手（只看被击败过的总和）。这个是要展示文字的，格式为 法师XX次 战士XX次 弓手XX次
        public const int ACHIEVE_SORT_ID_CNT_SLAVE_JJ = 203;//累计击败XX角色的挑战赛选手（只看击败过的总和）。这个是要展示文字的，格式为 法师XX次 战士XX次 弓手XX次
        public const int ACHIEVE_SORT_ID_CNT_SLAVE_FK = 204;//累计击败XX角色的挑战赛选手（只看击败过的总和）。这个是要展示文字的，格式为 反抗成功XX次 反抗失败XX次
        public const int ACHIEVE_SORT_ID_CNT_TJJ_SILVER = 205;//通缉令悬赏费总额达到XX银
        public const int ACHIEVE_SORT_ID_CNT_TRADE_BUY = 206;//交易行购买物品累计达到XX银的总钱数
        public const int ACHIEVE_SORT_ID_CNT_TIANMO_GUWU = 207;//天魔累计参加鼓舞XX分
        public const int ACHIEVE_SORT_ID_CNT_TIANMO_WIN = 208;//天魔累计参加战胜XX天
        public const int ACHIEVE_SORT_ID_CNT_GODDESS_TH = 209;//孵化过的女神等级加起来达到XX级。
        public const int ACHIEVE_SORT_ID_CNT_SHOP_HORNOR = 210;//荣誉商店购买物品
        public const int ACHIEVE_SORT_ID_CNT_KILL = 211;//击杀玩家数
        public const int ACHIEVE_SORT_ID_CNT_BABEL_BOSS_NUM = 212;//魔塔击杀BOSS数
        public const int ACHIEVE_SORT_ID_CNT_TB_DROP_1_TIME = 213;//玩家打开n次通宝功夫袋
        public const int ACHIEVE_SORT_ID_CNT_SLAVE_FANKANG_SUC = 214;//累计反抗xx个挑战赛角色

        /// <summary>
        /// Unlike the constants above, this is an instance field typed object, so it starts as null
        /// on each new AchieveDefs until something assigns it.
        /// </summary>
        public object need_2_pk; // 是否需要从server端判定的pk条件，这个条件为么,配置时是没有pk时的附加判断
    }
}
