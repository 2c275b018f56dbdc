/*
 * Holds achievement stamp constants in three groups: category values 1 to 3, completion-type
 * values 1 to 4, and value-kind ids 1000 to 1050. The first two groups reuse the same small
 * numbers, so the field a value is compared against decides its meaning. ACHIEVE_NO_RANK sits far
 * above every other value, so it never collides with a real id.
 */
namespace entity
{
    public class AchieveStampDefs
    {
        /// <summary>
        /// Category values 1 to 3 fit a top-level type field such as AchieveStamp.top_type.
        /// </summary>
        public const int ACHIEVE_TYPE_BASE = 1; //成就类型：基础(练级帮会战力等)    
        public const int ACHIEVE_TYPE_SHENBIN = 2; //成就类型：装备类(强化宝石上光墙)    
        public const int ACHIEVE_TYPE_GREAT = 3; //成就类型：丰功伟绩(关卡封神战区等达成类或排名)    
        /// <summary>
        /// These reuse 1 to 3 from the category group, so ACHIEVE_TYPE_ARRIVE equals
        /// ACHIEVE_TYPE_BASE and ACHIEVE_TYPE_RANK equals ACHIEVE_TYPE_GREAT. A comparison across
        /// the two groups would match wrongly.
        /// </summary>
        public const int ACHIEVE_TYPE_ARRIVE = 1; //达成类型：达成    
        public const int ACHIEVE_TYPE_LEIJI = 2; //达成类型：累计    
        public const int ACHIEVE_TYPE_RANK = 3; //达成类型: 排名    
        public const int ACHIEVE_TYPE_TWO_TYPE = 4;//这个代表单独用一种显示方式    
        /// <summary>
        /// 1000000 stands for "no rank". When ranks are sorted in ascending order, this places an
        /// unranked entry after any real rank below one million.
        /// </summary>
        public const int ACHIEVE_NO_RANK = 1000000;//没有排名    
        // 达成相关的值    
        public const int ACHIEVE_ARENA_RANK = 1000; //竞技场排名        
        /// <summary>
        /// Value-kind ids run without gaps from 1000 (arena rank) to 1050. A new kind needs a
        /// number outside this range to stay unique.
        /// </summary>
        public const int ACHIEVE_SHUANGXING_NUM2 = 1001; //双星神兵数量        
        public const int ACHIEVE_GATE_TOTAL_STAR = 1002; //关卡总星级        
        public const int ACHIEVE_DOUBAN_LV = 1003; //斗魂坛等级        
        public const int ACHIEVE_DX_LV = 1004;// 大息门第        
        public const int ACHIEVE_GANGWAR_LV = 1005;// 帮战排名        
        public const int ACHIEVE_HEROIC_LV = 1006;// 封神等级        
        public const int ACHIEVE_3V3_WIN_TIMES = 1007; // 刀剑挑战赛胜利次数        
        public const int ACHIEVE_FUWEN_COLORENUM2 = 1008;// 所有符文的阶        
        public const int ACHIEVE_DRAGON_PUSHER_WIN_SILVER_NUM = 1009;// 登龙一击赢得铜钱数        
        public const int ACHIEVE_EQUIP_WEAR_NUM2 = 1010;// 穿戴的装备数  装备外观数        
        public const int ACHIEVE_GET_SHIZHUANG_TYPES = 1011;// 穿戴过的时装种类    
        // 丰功伟绩相关的值    
        public const int ACHIEVE_MANGIC_RING_LV = 1012;
        public const int ACHIEVE_CHUZHANG_PET_LV = 1013;// 战宠总等级    
        public const int ACHIEVE_CHUZHANG_PETSTAR_NUM = 1014;// 战宠神品数量    
        public const int ACHIEVE_CHUZHANG_PETSTAGE_NUM = 1015;// 战宠神化数量    
        public const int ACHIEVE_CHUZHANG_PET_ATTR_FULL_NUM = 1016;// 达到六项资质收到满级资质的战宠数    
        public const int ACHIEVE_CHUZHANG_PET_ZIZHI2 = 1017;
        public const int ACHIEVE_CHUZHANG_PET_BAOWUCOLOR2 = 1018;
        public const int ACHIEVE_BAOWU_LV = 1019;
        public const int ACHIEVE_BAOWU_JINNIAN_LV = 1020;
        public const int ACHIEVE_SHOUHU_LV = 1021;
        public const int ACHIEVE_ZHUANGBEI_SHUANGXIN_LV = 1022;
        public const int ACHIEVE_FUWEN_STAR_LV = 1023;
        public const int ACHIEVE_XINIAN_GOLDATTR_NUM = 1024;
        public const int ACHIEVE_JINNIAN_STAR_NUM = 1025;
        public const int ACHIEVE_SHENBIN_LV = 1026;// 所有神铸装备上光墙数        
        public const int ACHIEVE_GODD_TAOHAO_LV = 1027;// 所有神祇套号等级        
        public const int ACHIEVE_SHANGZHEN_GODD_LV = 1028;// 上阵神祇等级        
        public const int ACHIEVE_SHENQI_ACTIVE_SKILL_NUM = 1029;// 主动技能累计        
        public const int ACHIEVE_SHENQI_ACTIVE_SHENQISKILL_NUM = 1030;// 神祇技能累计        
        public const int ACHIEVE_HORSE_LV = 1031;// 坐骑级数        
        public const int ACHIEVE_HORSE_SPEED_ADD = 1032;// 坐骑进阶属性加成        
        public const int ACHIEVE_HORSE_XUNHUA_LV = 1033;// 坐骑训化级数    
        public const int ACHIEVE_BAOSHI_ZHUFU_NUM = 1034;// 镶嵌祝福宝石数量    
        public const int ACHIEVE_DRAGON_LV = 1035;// 龙魂等级    
        public const int ACHIEVE_DRAGONSTAMP_ACTIVATE = 1036;// 圣印激活数    
        public const int ACHIEVE_WENZHANG_LV = 1037;// 纹章等级    
        public const int ACHIEVE_GANG_LV = 1038;// 帮会等级    
        public const int ACHIEVE_GANG_ATTRIBUTE_NUM = 1039;// 升级属性值    
        public const int ACHIEVE_GANG_SCIENCE_LV = 1040;// 帮会科技度升3级    
        public const int ACHIEVE_PLAYER_LV = 1041;// 玩家等级升至更高
        public const int ACHIEVE_PLAYER_FC = 1042;// 战力
        /// <summary>
        /// Counts spent burning_coin, which is a consumption total, unlike the level and count
        /// values around it.
        /// </summary>
        public const int ACHIEVE_COST_GOLD_NUM = 1043;//burning_coin消耗数量      
        public const int ACHIEVE_KILL_PLAYER_NUM_OUTDOOR = 1044;//野外pk击败玩家   
        public const int ACHIEVE_COST_HONOR_NUM = 1045;//消耗功勋数量  
        public const int ACHIEVE_XKONGSHENGYU_NUM2 = 1046;// 洗孔剩余孔位数量        
        public const int ACHIEVE_XIANGQIAN_LEVELBAOSHI_NUM2 = 1047;// 镶嵌宝石总等级        
        public const int ACHIEVE_DRAGONSTAR_NUM = 1048;// 龙魂塔满星层数
        public const int ACHIEVE_FUQI_QMD_NUM = 1049;// 夫妻亲密度1室
        public const int ACHIEVE_FRIEND_QMD_NUM = 1050;// 好友亲密度1室
    }
}
