/*
 * Defines integer codes that classify operating-activity items, in families named by prefix:
 * ACTIVITY_ITEM, AE, AES, AESR and AER. The families reuse the same small numbers, so a code only
 * means something next to the field it is compared with. Every value is a const, which the
 * compiler copies into the code that uses it, so that code must be rebuilt when a value changes.
 */
namespace entity
{
    public class OpeActivityItemDefs
    {
        /// <summary>
        /// These two values, 1 and 2, also appear in the AE and AES families, so comparing an
        /// activity item's sort id with an AE constant could match by accident.
        /// </summary>
        public const int ACTIVITY_ITEM_SORT_ID_FOR_NORMAL_EXCHNAGE = 1;
        public const int ACTIVITY_ITEM_SORT_ID_FOR_SPECIAL_CONDITION = 2;

        /// <summary>
        /// The AE codes are 1 to 3, 5, 6 and 9 to 15. Numbers 4, 7 and 8 have no name here, so a
        /// stored 4 matches none of these constants.
        /// </summary>
        public const int AE_SORT_ID_FOR_FIX_EQUIP = 1;      //纯强化装备
        public const int AE_SORT_ID_FOR_PERIOD_CONSUME = 2;  //一段时间内消费calue物品ccount个
        public const int AE_SORT_ID_FOR_PERIOD_CHARGE = 3;   //一段时间内充值ccount个额度的Q点
        public const int AE_SORT_ID_FOR_NO_CONDITION = 5;    //无类型

        public const int AE_SORT_ID_FOR_UPDATE_NOTICE = 6;    //更新公告

        public const int AE_SORT_ID_FOR_ASSIGN_PLAYER = 9;
        public const int AE_SORT_ID_FOR_ONE_CHARGE_EXCHANGE = 10;

        public const int AE_SORT_ID_FOR_ONE_CHRISTMAS_SNOW = 11;    //圣诞节-兑换雪花
        public const int AE_SORT_ID_FOR_ONE_COLORED_FLOWERS = 12;   //五色花瓣
        public const int AE_SORT_ID_FOR_ONE_FLOWERS_LEAF = 13;      //落英缤纷活动
        public const int AE_SORT_ID_FOR_ONE_MAPLE_LEAF = 14;         //红叶
        public const int AE_SORT_ID_FOR_PIAO_MEIHUA = 15;           //冬日漂梅花


        /// <summary>
        /// The AES numbering starts again at 1, so AES_SORT_ID_FOR_CHARACTER_LEVEL and
        /// AE_SORT_ID_FOR_FIX_EQUIP are both 1.
        /// </summary>
        public const int AES_SORT_ID_FOR_CHARACTER_LEVEL = 1;
        public const int AES_SORT_ID_FOR_CHARGE = 2;
        public const int AES_SORT_ID_FOR_CONSUME = 3;
        public const int AES_SORT_ID_FOR_CHARGE_ONE = 4;
        public const int AES_SORT_ID_FOR_CHARGE_BUY = 5; //充值换购
        public const int AES_SORT_ID_FOR_LEV_XJLB = 6;//等级豪礼宝包


        /// <summary>
        /// The AES numbering jumps from 6 to 12 here. Further down it also skips 23 to 28, 30 to 32
        /// and 34, and those skipped numbers have no name in this class.
        /// </summary>
        public const int AES_SORT_ID_FOR_CHARGE_TOPLIST = 12;   //充值排行
        public const int AES_SORT_ID_FOR_HORSE_LEV = 13;//独角兽 坐骑 等级
        public const int AES_SORT_ID_FOR_GOLD_EGG_TOPLIST = 14;//黄金蛋排行
        public const int AES_SORT_ID_FOR_CONSUME_TOPLIST = 15;//消费排行
        public const int AES_SORT_ID_FOR_REDGODD_TOPLIST = 16;//红装排行



        public const int AES_SORT_ID_FOR_CH_JEWEL_LEV_TOTAL = 21; //角色镶嵌等级
        public const int AES_SORT_ID_FOR_CH_FIGHT_CAPACITY = 22;  // 角色战力

        public const int AES_SORT_ID_FOR_VIP_CH_NUM = 29;     //vip激活角色个数

        public const int AES_SORT_ID_FOR_OWN_PET_NUM = 33;   //持有精灵数量

        public const int AES_SORT_ID_FOR_VIP_LEV = 35;    //vip等级

        public const int AES_SORT_ID_FOR_10_ZIZHI_HUANHUA = 36;  // 十资质幻化

        public const int AES_SORT_ID_FOR_PET_FIGHT_CAPACITY = 37;   //精灵战力

        public const int AES_SORT_ID_FOR_EQUIP_CHAOS_GOLD = 38;   //装备混沌数量 金色

        public const int AES_SORT_ID_FOR_EQUIP_CHAOS_PURPLE = 39; //装备混沌数据 紫色

        public const int AES_SORT_ID_FOR_RAND_DROP_EQUIP = 40;     //随机掉落

        public const int AES_SORT_ID_FOR_EQUIP_JEWEL_LEV_RH = 41;//装备镶嵌等级

        public const int AES_SORT_ID_FOR_TOLLGATE_STAR_REACH = 42;//角色通关星级
        public const int AES_SORT_ID_FOR_7_ZIZHI_HUANHUA = 43;//七资质幻化
        public const int AES_SORT_ID_FOR_PET_XUNLIAN_TOTAL = 44;//精灵训练总和

        public const int AES_SORT_ID_FOR_VERSION_UPDATE = 45;//版本更新

        public const int AES_SORT_ID_FOR_PET_FIGHT_HETI_BW = 46;//精灵战力爆发（宝物合体时）
        public const int AES_SORT_ID_FOR_OPEN_VTOP_ACT = 47;//七日VIP活动

        public const int AES_SORT_ID_FOR_GUANZHU_HELP = 48;//关注官方帮助

        public const int AES_SORT_ID_FOR_LUCK_GODDESS = 49;//幸运女神
        public const int AES_SORT_ID_FOR_IOS_BIND = 50;
		public const int AES_SORT_ID_FOR_DAILY_TASK_SCORE = 51;
        public const int AES_SORT_ID_FOR_CALLED_VIP_LEV = 52;
        public const int AES_SORT_ID_FOR_CALLER_PLAYER_NUM = 53;
        public const int AES_SORT_ID_FOR_CALL_CODE_USE = 54;
        public const int AES_SORT_ID_FOR_CALLED_QIANDAO = 55;
        public const int AES_SORT_ID_FOR_SEND_FLOWER_RANK = 56;
        public const int AES_SORT_ID_FOR_CHARM_RANK = 57;
        public const int AES_SORT_ID_FOR_SHENBING_JUEXING_BD = 58;
        public const int AES_SORT_ID_FOR_MONSTER_HUNTER = 59;

        public const int AES_SORT_ID_FOR_MYSHOU_CHONG = 60;     // 蜻蜓洲豪礼大放送 
        public const int AES_SORT_ID_FOR_MAGIC_PEA_RESET = 61;  //奇宠保卫战重置

        public const int AES_SORT_ID_FOR_SHENQI_ZHUZAO = 62;  //活动神器宝箱

        public const int AES_SORT_ID_FOR_LUCK_ROLLER = 63;  //幸运转轮
        public const int AES_SORT_ID_FOR_ZHBEI_CHOUJIANG = 64;  //竞备梦想大抽奖
        public const int AES_SORT_ID_FOR_CLICK_LINK = 65;  //CLICK活动

        public const int AES_SORT_ID_FOR_SUMMER_DABA = 66;  //全服消费
        public const int AES_SORT_ID_FOR_VMALL_DOUBLE_RESET = 67;  //vip商店双倍重置

        public const int AES_SORT_ID_FOR_ROTARY_JIFEN_OPEN = 68;


        public const int AES_SORT_ID_FOR_ALL_VOUCHER = 69;
        public const int AES_SORT_ID_FOR_ALL_CONSUME = 70;
        public const int AES_SORT_ID_FOR_LUCK_GODDESS_EX = 71;

        public const int AES_SORT_ID_FOR_PENALTY = 72;          //点球
        public const int AES_SORT_ID_FOR_SUMMER_DABA_EX = 73;   // 夏日赛跑加强版
        public const int AES_SORT_ID_FOR_CANDY_BULLET = 74;     //糖果子弹
        public const int AES_SORT_ID_FOR_FOOD_SHOOT = 75;       //射击

        /// <summary>
        /// The START and END values bound the AESR range at 101 and 199. START is equal to
        /// AESR_SORT_ID_FOR_PET_XUNLIAN, so a test of the form start &lt;= id &lt;= end places 101,
        /// 102 and 103 inside the range.
        /// </summary>
        public const int AESR_SORT_ID_IN_REACH_START = 101;

        public const int AESR_SORT_ID_FOR_PET_XUNLIAN = 101;
        public const int AESR_SORT_ID_FOR_HORSE_EVOLVE = 102;
        public const int AESR_SORT_ID_FOR_ZADAN_PURPLE = 103; // 紫装点金

        /// <summary>
        /// Between 103 and this bound, no AESR code is defined. The AES codes stop at 75, so none
        /// of them falls inside this range.
        /// </summary>
        public const int AESR_SORT_ID_IN_REACH_END = 199;

        /// <summary>
        /// The AER codes name a reward kind, and 0 is the explicit none value. Code that leaves an
        /// AER field at its default int of 0 therefore reads as none.
        /// </summary>
        public const int AER_SORT_ID_FOR_NONE = 0;
        public const int AER_SORT_ID_FOR_FIX_EQUIP = 1;       //固定装备
        public const int AER_SORT_ID_FOR_RAND_EQUIP = 2;      //随机装备
        public const int AER_SORT_ID_FOR_FIX_AND_RAND_EQUIP = 3;//固定装备和随机装备

        public const int MHUNTER_KILL_ONE_HARM = 10000;//一单伤害
    }

}
