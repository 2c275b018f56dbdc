using System.Runtime.CompilerServices;
using System.Collections;

namespace entity
{
    // 钱相关的日志
    public class DbLogDefs
    {
        public const int SERVICE_ID_FOR_OPEN_HOLE = 1; // 开孔
        public const int SERVICE_ID_FOR_JEWEL_MIXTURE = 2; // 宝石合成
        public const int SERVICE_ID_FOR_JEWEL_UPGRADE = 3; // 宝石升级
        public const int SERVICE_ID_FOR_PACKAGE_EXTEND = 4; // 扩充背包
        public const int SERVICE_ID_FOR_PET_CHAOS = 5; // 神兽混沌
        public const int SERVICE_ID_FOR_TOLLGAET_RAID = 6; // 关卡扫荡
        public const int SERVICE_ID_FOR_ADD_TOLLGATE_TIMES = 7; // 增加次数
        public const int SERVICE_ID_FOR_PET_REFRESH = 8; // 神兽刷新
        public const int SERVICE_ID_FOR_JITAN_REFRESH = 9; // 徽章刷新
        public const int SERVICE_ID_FOR_ROB_MIANZHAN = 10; // 掠夺免战
        public const int SERVICE_ID_FOR_HORSE_EVOLVE = 11; // 坐骑进阶
        public const int SERVICE_ID_FOR_HORSE_EAT = 12; // 坐骑经验
        public const int SERVICE_ID_FOR_PET_POS_EXTEND = 13; // 宠物栏扩展
        public const int SERVICE_ID_FOR_MALL_BUY = 14; // 商城购买
        public const int SERVICE_ID_FOR_BUY_VIT = 15; // 购买体力
        public const int SERVICE_ID_FOR_BUY_ENDURANCE = 16; // 购买耐力
        public const int SERVICE_ID_FOR_ARENA_PK_TOP5 = 17; // 竞技场消费点神同仇
        public const int SERVER_ID_FOR_TRADE_BUY_EQUIP = 18; // 摆摊购买装备
        public const int SERVICE_ID_FOR_SLAVE_ACCEPT_SLAVE = 19; // 技术转让
        public const int SERVICE_ID_FOR_SLAVE_RESIST_MASTER = 20; // 操师反抗
        public const int SERVICE_ID_FOR_RELIVE = 21; //在副本重生
        public const int SERVICE_ID_FOR_SCENE_BUFF_BUY = 22; // 购买副本BUFF
        public const int SERVICE_ID_FOR_CHAT_PIGEON = 23; // 聊天使用喇叭
        public const int SERVICE_ID_FOR_CHAT_GANG_CMD = 24; // 使用帮战喇叭
        public const int SERVICE_ID_FOR_CLEAR_REDNAME = 25; // 清空红名
        public const int SERVICE_ID_FOR_DAILY_TASK_FIN = 26;// 日常任务立即完成
        public const int SERVICE_ID_FOR_DIRECT_BUY_EQUIP = 27;// 直接购买装备
        public const int SERVICE_ID_FOR_ROBOT_REFRESH = 28;// 机器人迎击刷新开始
        public const int SERVICE_ID_FOR_BABEL_ENTRY = 29;  // 进入巴别塔
        public const int SERVICE_ID_FOR_BABEL_QUICK_FIN_RAID = 30;  // 巴别塔扫荡
        public const int SERVICE_ID_FOR_TITLE_OPEN_ACTIVE = 31; // 开启头衔激活
        public const int SERVICE_ID_FOR_BABEL_RESET = 32; // 巴别塔重置
        public const int SERVICE_ID_FOR_FUND_BUY = 33; // 购买成长基金
        public const int SERVICE_ID_FOR_BUY_VIP_GIFT = 34; // 购买VIP礼活困
        public const int SERVICE_ID_FOR_BUY_QIHUN = 35; // 购买七魂
        public const int SERVICE_ID_FOR_GODDESS_SPLIT = 36; // 女神分解
        public const int SERVICE_ID_FOR_NS_POS_EXTEND = 37; // 女神栏位扩展
        public const int SERVICE_ID_FOR_SHOP_BUY = 38; // 商城购买
        public const int SERVICE_ID_FOR_GANG_DONATE = 39;  // 帮派捐献 挂下
        public const int SERVICE_ID_FOR_CREATE_VIP_GANG = 40;  // 创建高级帮派 挂下
        public const int SERVICE_ID_FOR_GIVE_FLOWER = 41; // 扔鲜花的消费
        public const int SERVICE_ID_FOR_FRIEND_ADD_INITMACY = 42; // 赠送朋友玫瑰花
        public const int SERVICE_ID_FOR_LOVERS_FORCE_DIVORCE = 43; // 强制离婚的消费
        public const int SERVICE_ID_FOR_AVATAR_RENEW = 44; // 幻化续时
        public const int SERVICE_ID_FOR_JITAN_EXCHANGE = 45; // 徽章兑换
        public const int SERVICE_ID_FOR_RING_LVUP_AND_TUPO = 46; // 提升真爱信物的等级或者突破
        public const int SERVICE_ID_FOR_GANG_CHANGE_BADGE = 47; // 更换帮派徽章
        public const int SERVICE_ID_FOR_CH_RENAME = 48; // 修改角色姓名
        public const int SERVICE_ID_FOR_USE_TIME_LIMIT_GOLD_BAOXIANG = 49; //使用限时金宝箱
        public const int SERVICE_ID_FOR_GASHAPON = 50; // 扭蛋
        public const int SERVICE_ID_FOR_HORSE_SPEED_UPGRADE = 51; //坐骑速度升级
        public const int SERVICE_ID_FOR_SHENBING_INJIECT = 52; // 神兵注入装备
        public const int SERVICE_ID_FOR_AVATAR_UP_ADD_PROBA = 53;// 升级增加概率
        public const int SERVICE_ID_FOR_GANG_RENAME = 54; // 帮派改名
        public const int SERVICE_ID_FOR_PET_TROOP_OPEN = 55; // 解锁神兽军魂专属模型
        public const int SERVICE_ID_FOR_WEDDING_GIFT = 56; // 婚礼赠送礼物
        public const int SERVICE_ID_FOR_WEDDING_FIREWORKS = 57; // 婚礼燃放烟花
        public const int SERVICE_ID_FOR_WEDDING_TOAST = 58; // 婚礼祝酒
        public const int SERVICE_ID_FOR_WANFA_ZHAOHUI = 59; // 玩法找回
        public const int SERVICE_ID_FOR_WEDRING_BUY = 60; // 购买婚戒
        public const int SERVICE_ID_FOR_ORDER_WEDRING = 61; // 预约终生婚戒
        public const int SERVICE_ID_FOR_LUCK_GODDESS = 62; // 转运女神
        public const int SERVICE_ID_FOR_SPRIT_TUPO = 63; // 魂灵灵骨突破
        public const int SERVICE_ID_FOR_QUICK_EGG = 64; // 快速孵蛋
        public const int SERVICE_ID_FOR_ACTIVATE_ROOM = 65; // 皇宫激活房间
        public const int SERVICE_ID_FOR_UNDERCROFT_ENTRY = 66; // 地下室买钥匙
        public const int SERVICE_ID_FOR_USE_GOLD_FUHUA = 67; // 使用付华豪礼
        public const int SERVICE_ID_FOR_GOLD_PET_REFRESH = 68; //神兽刷新消费金元宝
        public const int SERVICE_ID_FOR_HORSE_XH_RONGHUI = 69; // 坐骑悬浮熔炉置换装备
        public const int SERVICE_ID_FOR_RED_GODD = 70; // 红娘女神
        public const int SERVICE_ID_FOR_OPE_ACTIVITY = 71; // 新运管活动
        public const int SERVICE_ID_FOR_LOVERING_TUPO = 72; // 真爱信物突破
        public const int SERVICE_ID_FOR_JEWEL_BLESS = 73; // 宝石祝福
        public const int SERVICE_ID_FOR_SHENBING_XILIAN = 74; // 神兵洗炼
        public const int SERVICE_ID_FOR_DRAGON_UPGRADE = 75; // 巨龙升级
        public const int SERVICE_ID_FOR_MHUNTER_ATTACK = 76; //宝石大师
        public const int SERVICE_ID_FOR_SHENQI_OPEN_HOLE = 77; // 神器开洞
        public const int SERVICE_ID_FOR_SHENQI_XILIAN = 78; // 神器洗炼
        public const int SERVICE_ID_FOR_BW_EXCHANGE_REF = 79; // 博物兑换刷新
        public const int SERVICE_ID_FOR_BW_EXCHANGE = 80; // 博物兑换
        public const int SERVICE_ID_FOR_DRAGONSTAMP_SLOT = 81; // 巨龙印记开拓技能槽
        public const int SERVICE_ID_FOR_ROULETTE_ZB = 82; // 转盘抽奖装备
        public const int SERVICE_ID_FOR_ROULETTE_LUCK = 83; // 转盘抽积分
        public const int SERVICE_ID_FOR_FIREWORKS_ACTIVITY = 84; // 烟花活动
        public const int SERVICE_ID_FOR_BIANSHEN = 85;
        public const int SERVICE_ID_FOR_HHJ_TOLLGATE_TIMES = 86; //欢乐嘉年华
        public const int SERVICE_ID_FOR_SHOOT = 87; //投壶
        public const int SERVICE_ID_FOR_HWZJ_UP_ADD_PROBA = 88; //皇位争夺
        public const int SERVICE_ID_FOR_MINERAL_WAR_GOLD_QUZHU = 89; // 矿战趋逐消耗
        public const int SERVICE_ID_FOR_MINERAL_WAR_XUANSHANG = 90; // 矿战玄赏消耗
        public const int SERVICE_ID_FOR_SHENBING_XILIAN_SAVE = 91; // 金辉玉坠保存
        public const int SERVICE_ID_FOR_SHENBING_XILIAN_SAVE_USER = 92; // 金辉玉坠保存
        public const int SERVICE_ID_FOR_ACTIVITY_COIN_DOZER = 93; // 天降元宝活动
        public const int SERVICE_ID_FOR_ROTARY_JIFEN = 94; // 转盘砸积分活动
        public const int SERVICE_ID_FOR_STORAGE_EXTEND = 95; // 仓库扩充
        public const int SERVICE_ID_FOR_YUEQI_XILIAN = 96; // 月器洗炼
        public const int SERVICE_ID_FOR_YUEQI_XILIAN_OPEN_HOLE = 97; // 月器洗炼开孔锁定
        public const int SERVICE_ID_FOR_YUEQI_STRONG = 98; // 月器强化
        public const int SERVICE_ID_FOR_LABA = 99; // 使用帮战喇叭
        public const int SERVICE_ID_FOR_SHENBING_RENAME = 100; // 神兵起名
        public const int SERVICE_ID_FOR_SHENBING_TUNSHI_ACT = 101; // 神兵吞噬
        public const int SERVICE_ID_FOR_YALONG_POS_EXTEND = 102; // 亚龙栏扩充
        public const int SERVICE_ID_FOR_SHIZHUANG_SHOP = 103; // 时装铺
        public const int SERVICE_ID_FOR_BAOSHI_TRANSFORM = 104; // 宝石转化
        public const int SERVICE_ID_FOR_GODDESS_HORSELVUP = 105; // 女神助力坐骑升级
        public const int SERVICE_ID_FOR_GUOSHI_INJECT = 106; // 瑰石注入
        public const int SERVICE_ID_FOR_RING_JINGLIAN = 107; // 信物精炼
        public const int SERVICE_ID_FOR_XUNLONG_JOIN = 108; // 寻龙报名
        public const int SERVICE_ID_FOR_CHRISTMAS_MAKE_SNOWMAN = 109; // 捏雪人
        public const int SERVICE_ID_FOR_LUCK_GODDESS_EX = 110; // 转运女神扩栏位次数
        public const int SERVICE_ID_FOR_PVP_BLESS = 111; // 真爱和平保护
        public const int SERVICE_ID_FOR_DRAGON_SKILL_LINWU = 112; // 巨龙技能灵悟
        public const int SERVICE_ID_FOR_DRAGON_SKILL_LOCK = 113; // 巨龙技能锁定
        public const int SERVICE_ID_FOR_DRAGON_SKILL_RESET = 114; // 巨龙技能重置
        public const int SERVICE_ID_FOR_SWITCH_HAIR_AND_FUSHI = 115; // 切换头发发簪
        public const int SERVICE_ID_FOR_REPLACE_HEADPORTRAIT = 116; // 上传头像
        public const int SERVICE_ID_FOR_PENALTY = 117; // 惩罚
        public const int SERVICE_ID_FOR_CHAT_HONG_BAO = 118; // 发帮派红包
        public const int SERVICE_ID_FOR_FAMILY_GOLD = 119; // 宗族捐献
        public const int SERVICE_ID_FOR_FAMILY_RENAME = 120; // 宗族改名
        public const int SERVICE_ID_FOR_GENE_CHONGZU = 121; // 基因重组
        public const int SERVICE_ID_FOR_GENE_PEIYANG_JS = 122; // 基因培养加速
        public const int SERVICE_ID_FOR_GENE_PEIYANG_OPEN = 123; // 基因培养开启
        public const int SERVICE_ID_FOR_GENE_BUY_BIANYI = 124; // 基因购买变异机会
        public const int SERVICE_ID_FOR_MAKE_WINE = 125; // 酿酒
        public const int SERVICE_ID_FOR_CARDS_CHEST = 126; // 抽牌
        public const int SERVICE_ID_FOR_OLD_PLAYER_BACK = 127; // 老玩家回归
        public const int SERVICE_ID_FOR_SNOWMAN_NEW = 128; // 堆雪人
        public const int SERVICE_ID_FOR_NEW_ROLE_FIX_VOUCHER = 129; // 超值等级礼包补差价
        public const int SERVICE_ID_FOR_GUESS_TICKET = 130; // 擂台赛竞猜
        public const int SERVICE_ID_FOR_GUESS_CUE_TICKET = 131; // 擂台赛解决提示
        public const int SERVICE_ID_FOR_YAOZHU_DO_YAOZHU = 132; // 辅助更换
        public const int SERVICE_ID_FOR_YAOZHU_RESET = 133; // 萌斩重置
        public const int SERVICE_ID_FOR_SWEET_HOUSE = 134; // 通关关卡发红包
        public const int SERVICE_ID_FOR_CANDY_BULLET = 135; // 糖果子弹
        public const int SERVICE_ID_FOR_FOOT_SHOOT = 136; // 步步射
        public const int SERVICE_ID_FOR_ACT_FOOD_EAT = 137; // 首充女神道具食用
        public const int SERVICE_ID_FOR_ACT_FOOD_RESET = 138; // 全配女神道具重置
        public const int SERVICE_ID_FOR_ACT_FLOWERS_EAT = 139; // 幸运女神道具食用
        public const int SERVICE_ID_FOR_ACT_FLOWERS_RESET = 140; // 幸运女神道具重置
        public const int SERVICE_ID_FOR_GENE_YC_OPEN = 141; // 基因研产开启

        // 真气相关的日志
        public const int SILVER_ZHENQI_SERVICE_ID_FOR_SKILL_UPGRADE = 1;
        public const int SILVER_ZHENQI_SERVICE_ID_FOR_QIYUE = 2;
        public const int SILVER_ZHENQI_SERVICE_ID_FOR_JITAN = 3;
        public const int SILVER_ZHENQI_SERVICE_ID_FOR_JICHENG = 4;
        public const int SILVER_ZHENQI_SERVICE_ID_FOR_VIT_TOLLGATE_FIN = 5;
        public const int SILVER_ZHENQI_SERVICE_ID_FOR_VIT_TOLLGATE_RAID = 6;
        public const int SILVER_ZHENQI_SERVICE_ID_FOR_ENDURANCE_ARENA = 7;
        public const int SILVER_ZHENQI_SERVICE_ID_FOR_ENDURANCE_DUOBAO = 8;
        public const int SILVER_ZHENQI_SERVICE_ID_FOR_VIT_EVENT_WANFA = 9;
        public const int SILVER_ZHENQI_SERVICE_ID_FOR_VIT_ACT_TOLLGATE = 10;
    }

    public class DbMallItem
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public int id;

        /// <summary>
        /// 商品类型 
        /// 商品类型
        ///1 装备
        ///2 装备+钻石费用
        //3 坐骑
        //4 绑定钻石
        //5 道具
        /// </summary>
        public int sort_id;

        /// <summary>
        /// 商品ID
        /// 商品ID
        /// sort_id=1的时候对应装备ID,如：
        /// 130102301
        /// sort_id=2的时候，对应装备ID, 
        /// 如：
        /// 220102119|20|
        /// sort_id=3的时候对应坐骑ID,如：
        /// 330102101
        /// sort_id=4的时候，不能为0,并且对应玩家账户下的dzs,如果玩家账户下的dzs为0,用户就没法购买。
        /// sort_id=4的时候，无意义,如:
        /// 4030001000
        /// sort_id=5的时候对应道具ID,如：
        /// 518010001
        /// </summary>
        public int equip_id;

        /// <summary>
        /// 排序ID
        /// </summary>
        public int order_by;

        /// <summary>
        /// 购买花费钻石数
        /// </summary>
        public int buy_gold;

        /// <summary>
        /// 一次购买总量
        /// </summary>
        public int once_num;

        /// <summary>
        /// 使用费用
        /// </summary>
        public int use_voucher_gold;

        /// <summary>
        /// 每次购买增加量
        /// </summary>
        public int buy_gold_add;

        /// <summary>
        /// 最大加价次数
        /// </summary>
        public int buy_gold_add_times_limit;

        /// <summary>
        /// 推荐标记
        ///0 否 
        ///1 新品
        ///2 人气 
        ///3 热销
        ///4 推荐
        /// </summary>
        public int is_hot;

        /// <summary>
        /// 商品出售起始时间
        /// </summary>
        public string sale_start;

        /// <summary>
        /// 商品出售过期时间
        /// </summary>
        public string sale_end;
 
        /// <summary>
        /// 打折后钻石价格
        /// sort_id为0或者1的时候，必填。
        /// 
        /// </summary>
        public int rebate_gold;
 
        /// <summary>
        /// 打折出售起始时间
        /// </summary>
        public string rebate_start;
 
        /// <summary>
        /// 打折出售过期时间
        /// </summary>
        public string rebate_end;
 
        /// <summary>
        /// vip等级
        /// </summary>
        public int vip_level;

        /// <summary>
        /// 服务器限制类型
        ///0,1,2,3
        ///0 表示不限制
        ///1 表示商品不能购买
        ///2 表示商品能购买
        ///3 表示按商品能不能购买限制特定次数
        /// </summary>
        public int srv_limit_type;

        /// <summary>
        /// 服务器限制数
        /// 与 srv_limit_type 配合使用
        /// 当 srv_limit_type == 3 的时候，对服务器的某些商品限制购买的次数
        /// 例如：
        /// 200ID表示服务器200，201ID表示购买的次数
        /// </summary>
        public int srv_limit_cnt;
 
        /// <summary>
        /// 渠道限制类型
        ///0,1,2
        ///0 表示不限制:
        ///1 表示商品不能购买
        ///2 表示商品能购买
        /// </summary>
        public int ch_limit_type;

        /// <summary>
        /// vip0
        /// </summary>
        public int vip0;
        /// <summary>
        /// vip1
        /// </summary>
        public int vip1;
        /// <summary>
        /// vip2
        /// </summary>
        public int vip2;
        /// <summary>
        /// vip3
        /// </summary>
        public int vip3;
        /// <summary>
        /// vip4
        /// </summary>
        public int vip4;
        /// <summary>
        /// vip5
        /// </summary>
        public int vip5;
        /// <summary>
        /// vip6
        /// </summary>
        public int vip6;
        /// <summary>
        /// vip7
        /// </summary>
        public int vip7;
        /// <summary>
        /// vip8
        /// </summary>
        public int vip8;
        /// <summary>
        /// vip9
        /// </summary>
        public int vip9;
        /// <summary>
        /// vip10
        /// </summary>
        public int vip10;
        /// <summary>
        /// vip11
        /// </summary>
        public int vip11;
        /// <summary>
        /// vip12
        /// </summary>
        public int vip12;
        /// <summary>
        /// 赠送优惠券装备
        /// </summary>
        public int rebate_equip_id;
    }
    /// <summary>
    /// 典狱长决斗相关的defs
    /// </summary>
    public class DianjiangDefs
    {
        public const int next_start = (7 * 24 + 0) * 3600 + 10 * 60 ; //第8天的0点10分
        /// <summary>
        /// 典狱长决斗状态之一： -典狱长更换阶段
        /// </summary>
        public const int STATUS_DIANJIANG = 1;
        /// <summary>
        /// 典狱长决斗状态之二： -典狱长战斗结束 如果有卡片则奖励卡片
        /// </summary>
        public const int STATUS_DJ_FIN = 2;
        /// <summary>
        /// 典狱长决斗状态之三： -PK 结束，全看客发奖励
        /// </summary>
        public const int STATUS_PK_FIN = 3;


        /// <summary>
        /// 点众彩卷
        /// </summary>
        public const int CHOOSE_SILVER = 3;

        /// <summary>
        /// 当前典狱长类型的钱眼银票类型
        /// </summary>
        public const int DIANJIANG_SILVER = 50;

        /// <summary>
        /// 试验服 就是自然日 20180805
        /// </summary>
        public const int UPGRADE_DATE = 20180805;


        /// <summary>
        /// 典狱长开始的时间
        /// </summary>
        public const int dianjiang_start = (0 * 24 + 0) * 3600 + 10 * 60; //第1天的0点10分
        /// <summary>
        /// 典狱长决斗阶段 结束时间
        /// </summary>
        public const int dianjiang_end = (4 * 24 + 20) * 3600 + 0* 60; //第5天的20点0分
        /// <summary>
        /// PK阶段结束时间
        /// </summary>
        public const int pk_end = (4 * 24 + 22) * 3600 + 13 * 60; //第5天的22点13分
    }

    public class DirectionalGift
    {
        /// <summary>
        /// 表ID *
        /// </summary>
        public int id;
        /// <summary>
        /// 类型 *
        /// 1 宝石福利 2 神兵福利 3 神器福利4 金华谷福利 5 扣哨福利
        /// </summary>
        public int sort_id;
        /// <summary>
        /// 标题 *
        /// </summary>
        public string title;
        /// <summary>
        /// 奖励装备 
        /// </summary>
        public System.Collections.ArrayList reward_equips;
        /// <summary>
        /// 批次ID
        /// </summary>
        public int order_by;
        /// <summary>
        /// function开启id
        /// </summary>
        public int func_id;
        /// <summary>
        /// vip等级限制
        /// </summary>
        public int vip;
        /// <summary>
        /// 标准
        /// </summary>
        public int voucher_amount;
        /// <summary>
        /// ios充值金额
        /// </summary>
        public int voucher_amount_ios;
        /// <summary>
        /// huawei充值金额
        /// </summary>
        public int voucher_amount_huawei;
        /// <summary>
        /// 代金券
        /// </summary>
        public int order_coins;
        /// <summary>
        /// 提示
        /// </summary>
        public string ext_value1;
        /// <summary>
        /// 简介
        /// </summary>
        public string intro;
    }
    /// <summary>
    /// docs 特定定向礼包；
    /// 某些玩法触发的特定定向礼包；
    /// 每个ｇｉｆｔ模板表中只有特定ｉｄ定向礼包，比如只有ｉｄ１～２０，免得体积太大；
    /// 每个玩家动态的存自己激活的，如果gift_id在当前激活和未激活定向礼包列表，则是会触发的定向礼包；
    /// docs end;
    /// </summary>
    public class DirectionalGiftDefs
    {
        /// <summary>
        /// 弹窗好cd sec
        /// </summary>
        public const int POPUP_INTERVAL_CD = 100 * 3600;
        /// <summary>
        /// 超时ｃｄ sec
        /// </summary>
        public const int POPUP_DURATION_CD = 12 * 3600;
        /// <summary>
        /// 领取奖励后，几天内标记已领取；
        /// </summary>
        public const int DIRECTIONAL_GIFT_AWARD_MARK_CD = 5;
        public const int DIERCTIONAL_GIFT_DEFAULT_NUM = 2;
        /// <summary>
        /// 巴别塔一层
        /// </summary>
        public const int DIRECTIONAL_GIFT_NODE_BEGIN = 1;
        public const int DIRECTIONAL_GIFT_NODE_BABEL = 1;
        /// <summary>
        /// 帝下之城首次战胜
        /// </summary>
        public const int DIRECTIONAL_GIFT_NODE_DIXIA_CITY = 2;
        /// <summary>
        /// 据守天界
        /// </summary>
        public const int DIRECTIONAL_GIFT_NODE_ZHUSHEN = 3;
        /// <summary>
        /// 龙城决战
        /// </summary>
        public const int DIRECTIONAL_GIFT_NODE_LONGCHENG = 4;
        /// <summary>
        /// 董卓
        /// </summary>
        public const int DIRECTIONAL_GIFT_NODE_HERO = 5;
        /// <summary>
        /// 通关关卡
        /// </summary>
        public const int DIRECTIONAL_GIFT_NODE_GOLLGATE = 6;
        /// <summary>
        /// 决战之巅：冠军战
        /// </summary>
        public const int DIRECTIONAL_GIFT_NODE_FINALWAR_ONE = 7;
        /// <summary>
        /// 决战之巅：至尊战
        /// </summary>
        public const int DIRECTIONAL_GIFT_NODE_FINALWAR_THREE = 9;
        public const int DIRECTIONAL_GIFT_NODE_END = 9;
        /// <summary>
        /// 神兵
        /// </summary>
        public const int DIRECTIONAL_GIFT_SORT_ID_SHENBING = 1;
        /// <summary>
        /// 神器
        /// </summary>
        public const int DIRECTIONAL_GIFT_SORT_ID_SHENQI = 2;
        /// <summary>
        /// 宝石
        /// </summary>
        public const int DIRECTIONAL_GIFT_SORT_ID_BAOSHI = 3;
        /// <summary>
        /// 金华谷
        /// </summary>
        public const int DIRECTIONAL_GIFT_SORT_ID_JINHUAGU = 4;
        /// <summary>
        /// 扣哨
        /// </summary>
        public const int DIRECTIONAL_GIFT_SORT_ID_KOUSHAO = 5;
        /// <summary>
        /// 钱眼银票
        /// </summary>
        public const int DIRECTIONAL_GIFT_SORT_ID_SILVER = 6;
    }

    /// <summary>
    /// 玩家定向礼包参与状态；
    /// 玩家激活，消费，奖励相关；
    /// </summary>
    public class DirectionalGiftInfo
    {
        /// <summary>
        /// 定向礼包白md id
        /// </summary>
        public int gift_id;
        /// <summary>
        /// 消费时间
        /// </summary>
        public int purchased_time;
        /// <summary>
        /// 发放奖励
        /// </summary>
        public int reward_time;
        /// <summary>
        /// 额外值字段
        /// </summary>
        public string ext_value1;
        /// <summary>
        /// 系统分发代金时使用
        /// </summary>
        public int voucher_amount;
    }
    /// <summary>
    /// 双倍奖励相关枚举
    /// </summary>
    public class DoubleAwardDef
    {
        /// <summary>
        /// 借钱操作
        /// </summary>
        public const int DOUBLE_AWARD_OP_TYPE_BORROW = 1;
        /// <summary>
        /// 不适用借钱
        /// </summary>
        public const int DOUBLE_AWARD_OP_TYPE_NOT_BORROW = 2;
        /// <summary>
        /// 奖励现在状态
        /// </summary>
        public const int DOUBLE_AWARD_AWARD_STATE_NONE = 0;
        /// <summary>
        /// 未领取
        /// </summary>
        public const int DOUBLE_AWARD_AWARD_STATE_NO_FETCH = 1;
        /// <summary>
        /// 已经领取
        /// </summary>
        public const int DOUBLE_AWARD_AWARD_STATE_FETCHED = 2;
    }

    public class DragonBase
    {
        /// <summary>
        /// 主id
        /// </summary>
        public int id;
        /// <summary>
        /// 巨龙昵称
        /// </summary>
        public string nick;
        /// <summary>
        /// 加成效果
        /// </summary>
        public string effect_type;
        /// <summary>
        /// 激活所需装备id
        /// </summary>
        public int jihuo_need_equip_id;
        /// <summary>
        /// 激活需要装备数量
        /// </summary>
        public int jihuo_need_equip_num;
        /// <summary>
        /// 龙图像id
        /// </summary>
        public int res_id;
        /// <summary>
        /// 龙模型对应TPM模型编号
        /// </summary>
        public float body_model;
        /// <summary>
        /// 龙特效id
        /// </summary>
        public int texiao_id;
        /// <summary>
        /// 激活提示
        /// </summary>
        public string ji_intro;
        /// <summary>
        /// 巨龙介绍
        /// </summary>
        public string intro;
        /// <summary>
        /// 龙技能开启灵悟装备ID
        /// </summary>
        public int skill_lw_eid;
        /// <summary>
        /// 龙首领技能槽
        /// </summary>
        public int full_best_skill_id;
    }

    public class DragonDefs
    {
        /// <summary>
        /// 不同类型的额外属性的显示形式
        /// -1 表示没有激活
        /// </summary>
        public const int EXT_EFFECT_REACH_DRAGON_NUM = 4;
        /// <summary>
        /// 巨龙技能的卡槽数量
        /// </summary>
        public const int DRAGON_SKILL_MAX_NUM = 4;
        /// <summary>
        /// 额外属性类型（进阶）
        /// </summary>
        public const int EXT_EFFECT_SORT_ID_UPSTAR = 2;
        /// <summary>
        /// 额外属性类型（升级）
        /// </summary>
        public const int EXT_EFFECT_SORT_ID_UPGRADE = 1;

      
    }

    public class DragonExtEffectBase
    {
        /// <summary>
        /// 1000001-1010001以上
        /// </summary>
        public int id;
        /// <summary>
        /// 效果类型
        /// </summary>
        public int sort_id;
        /// <summary>
        /// 等级
        /// </summary>
        public int level;
        /// <summary>
        /// 星级
        /// </summary>
        public int star;
        /// <summary>
        /// 攻击府量
        /// </summary>
        public int kill_force;
    }

    public class DragonSkill
    {
        /// <summary>
        /// 巨龙技能id
        /// </summary>
        public int id;
        /// <summary>
        /// 巨龙技能名称
        /// </summary>
        public string title;
        /// <summary>
        /// 巨龙技能品质
        /// </summary>
        public int quality;
        /// <summary>
        /// 巨龙技能图标
        /// </summary>
        public string pic_id;
        /// <summary>
        /// 巨龙技能满级等级
        /// </summary>
        public int max_level;
        /// <summary>
        /// 基础加成效果
        /// </summary>
        public Hashtable base_effect;
        /// <summary>
        /// 成长加成效果
        /// </summary>
        public Hashtable grow_effect;
        /// <summary>
        /// 技能池权重
        /// </summary>
        public int weight;
        /// <summary>
        /// 是否可以带在龙马上
        /// </summary>
        public int is_best;
        /// <summary>
        /// 是否填充卡槽
        /// </summary>
        public int is_full_add;
    }

    public class DragonStamp
    {
        public int id;
        /// <summary>
        /// 龙ID 对应表 arena_qn_dragon
        /// </summary>
        public int dragon_type;
        /// <summary>
        /// CONST_STAMP_TYPE 印记类型
        /// </summary>
        public int stamp_type;
        /// <summary>
        /// stamp_rank 印记星级，或龙旗等事 区别不同表现
        /// </summary>
        public int stamp_rank;
        /// <summary>
        /// 升级需要的消耗
        /// </summary>
        public Hashtable get_cost;
        /// <summary>
        /// 激活需要的扣置
        /// </summary>
        public Hashtable activate_cond;
        /// <summary>
        /// 图片显示用ID
        /// </summary>
        public int pic_id;
        /// <summary>
        /// 印记名称
        /// </summary>
        public string title;
        /// <summary>
        /// 在当前的全身宝石评分下，是否展示
        /// </summary>
        public Hashtable show_condition;
    }

    public class DragonStampDb
    {
        public object stamp_ids; //印记ID列表，数组格式，均为小于10000000的值
        public object war_flags;
        public object slots; //技能槽
    }
    public class DragonStampDefs
    {
        /// <summary>
        /// 龙 配置表ID企划仓库.xls\game_config\arena_qn_dragon.tab
        /// </summary>
        public const int DRAGON_SPRING = 1;
        public const int DRAGON_SUMMBER = 2;
        public const int DRAGON_AUTUMN = 3;
        public const int DRAGON_WINTER = 4;

        /// <summary>
        /// 龙旗 配置表ID企划仓库.xls\game_config\arena_qn_stamp.tab
        /// </summary>
        public const int DRAGONFLAG_IDS_SRPING = 10037000;
        public const int DRAGONFLAG_IDS_SUMMBER = 10038000;
        public const int DRAGONFLAG_IDS_AUTUMN = 10039000;
        public const int DRAGONFLAG_IDS_WINTER = 10040000;

        /// <summary>
        /// 印记类型 企划仓库.xls\game_config\arena_qn_stamp.tab
        /// </summary>
        public const int STAMP_TYPE_1 = 1;
        public const int STAMP_TYPE_2 = 2;
        public const int STAMP_TYPE_3 = 3;

        /// <summary>
        /// 印记星级，或龙旗等事 区别不同表现
        /// </summary>
        public const int STAMP_LEVEL_LOW = 1;
        public const int STAMP_LEVEL_MIDDLE = 2;
        public const int STAMP_LEVEL_HIGHT = 3;
        /// <summary>
        /// 龙旗目前只开放最后一个阶段，以后有需求再加印记
        /// </summary>
        public const int STAMP_LEVEL_DRAGON_FLAG = 4;

        /// <summary>
        /// 龙活动
        /// </summary>
        public const int COND_QUANSHEN_BAOSHI_STAR = 1001; //需求全身宝石评分
        public const int COND_DRGON_LEVEL = 1002; //需求印记ID
        public const int COND_SHENGBIN_LEVEL = 1003; //需求神兵等级
        public const int COND_PREWENZHANG_LEVEL = 1004; //需求前置纹章等级

        /// <summary>
        /// 本周印记需求满足后，往下再开放的阶段数
        /// </summary>
        public const int SHOW_NEXT_RANK = 20; //本周印记需求满足后，往下再开放的阶段数
        /// <summary>
        /// 龙首领技能基础开启免费
        /// </summary>
        public const int SKILL_SLOT_PRICE_2 = 10;
        public const int SKILL_SLOT_PRICE_3 = 30;
        public const int SKILL_SLOT_PRICE_4 = 50;
    }
    public class DragonStampLvup
    {
        /// <summary>
        /// LVUP ID
        /// </summary>
        public int id;
        /// <summary>
        /// 对应印记Id
        /// </summary>
        public int stamp_id;
        /// <summary>
        /// 等级
        /// </summary>
        public int level;
        /// <summary>
        /// 需求
        /// </summary>
        public Hashtable cost;
        /// <summary>
        /// 洗练永久增加的属性
        /// </summary>
        public Hashtable add_foreverattr;
        /// <summary>
        /// 策划目前废弃，所以目前数据写的为空，数据类型还是要数组
        /// </summary>
        public System.Collections.ArrayList buffer_ids;
        /// <summary>
        /// 战力计算
        /// </summary>
        public int fc;
    }
    /// <summary>
    /// 查阅企划附件 堂前修罗场-开发规范.rar
    /// </summary>
    public class DragonTrain
    {
        public int id;
        /// <summary>
        /// 巨龙ID
        /// </summary>
        public int dragon_type;
        /// <summary>
        /// 当前巨龙要求的最低星级
        /// </summary>
        public int dragon_star;
        /// <summary>
        /// 挑战条件配置为技能ID
        /// </summary>
        public System.Collections.ArrayList skill_ids;
        /// <summary>
        /// 挑阿部类型
        /// </summary>
        public int restrain_type;
        /// <summary>
        /// 巨龙技能加成系数
        /// </summary>
        public float score_add_rate;
        /// <summary>
        /// 唯独单次挑战引导图片ID
        /// </summary>
        public int res_id;
        /// <summary>
        /// 巨龙试炼玩法对应的图片资源
        /// </summary>
        public int pic_id;
        /// <summary>
        /// 唯独单次挑战引导的那行字，如不攻龙5给30%伤害加成
        /// </summary>
        public string title;
        /// <summary>
        /// 对应的龙的模型ID
        /// </summary>
        public int texiao_id;
    }
    public class DragonTrainActivity
    {
        public int id;
        /// <summary>
        /// 场景ID，副本ID
        /// </summary>
        public int scene_id;
        /// <summary>
        /// 挑战标准分
        /// </summary>
        public int pass_score;
        /// <summary>
        /// 副本HBS ID数组，如：[1003901]
        /// </summary>
        public object monsters;
        /// <summary>
        /// 副本BUFFER ID 数组，如:[1026]
        /// </summary>
        public object buffers;
    }
    /// <summary>
    /// 为帮派服创建的数据表，每帮派一条
    /// </summary>
    public class DragonTrainDb
    {
        /// <summary>
        /// 帮派Id
        /// </summary>
        public int gang_id;
        /// <summary>
        /// 巨龙等级
        /// </summary>
        public int lv;
    }
    public class DragonTrainDefs
    {
        /// <summary>
        /// 第一个关卡的ID
        /// </summary>
        public const int FIRST_TRAIN_ID = 1;

        public const int pre_scene_id1 = 30001; //进入前buff的场景ID

        /// <summary>
        /// 榜单持续时间 事 0,1,2,3
        /// </summary>
        public const int DRAGON_RANK_TIME = 4;

        /// <summary>
        /// 分频道功能目录ID 巨龙试炼
        /// </summary>
        public const int FUNC_ID_COST_DRAGONTRAIN = 1;
    }
    public class DragonTrainReward
    {
        public int id;
        /// <summary>
        /// 挑战排行榜
        /// </summary>
        public int reward_id;
        /// <summary>
        /// 奖励描述
        /// </summary>
        public string des;
        /// <summary>
        /// 排名下限
        /// </summary>
        public int from;
        /// <summary>
        /// 排名上限
        /// </summary>
        public int to;
        /// <summary>
        /// 单排行奖励
        /// </summary>
        public System.Collections.ArrayList equips;
    }
    public class DragonUpStarBase
    {
        /// <summary>
        /// 2位龙ID+2位阶+2位星 7位。如：0101011
        /// </summary>
        public int id;
        /// <summary>
        /// Dragon Id
        /// </summary>
        public int dragon_id;
        /// <summary>
        /// 加成效果类型
        /// </summary>
        public string effect_type;
        /// <summary>
        /// 星级
        /// </summary>
        public string nick;
        /// <summary>
        /// 星级
        /// </summary>
        public int star;
        /// <summary>
        /// 加成效果值
        /// </summary>
        public int effect_value;
        /// <summary>
        /// 龙图像id
        /// </summary>
        public int res_id;
        /// <summary>
        /// 龙模型对应TPM模型编号
        /// </summary>
        public float body_model;
        /// <summary>
        /// 龙特效id
        /// </summary>
        public int texiao_id;
        /// <summary>
        /// 需要装备
        /// </summary>
        public Hashtable need_equips;
        /// <summary>
        /// 需要银子
        /// </summary>
        public int need_silver;
        /// <summary>
        /// 介绍
        /// </summary>
        public string intro;
    }
    public class DragonUpgradeBase
    {
        /// <summary>
        /// 5位 龙ID dragon_id + 2位 
        /// </summary>
        public int id;
        /// <summary>
        /// 加成效果类型
        /// </summary>
        public string effect_type;
        /// <summary>
        /// 级数
        /// </summary>
        public int level;
        /// <summary>
        /// 加成效果值
        /// </summary>
        public int effect_value;
        /// <summary>
        /// 需要装备
        /// </summary>
        public Hashtable need_equips;
        /// <summary>
        /// 需要银子
        /// </summary>
        public int need_silver;
    }
    /// <summary>
    /// drop_pack.tab
    /// </summary>
    public class DropPackBase
    {
        /// <summary>
        /// 物品包序号
        /// </summary>
        public int id;
        /// <summary>
        /// 物品包类型
        /// 物品包类型
        ///1 对应掉付世界BOSS掉落，
        ///2 对换无主掉入场景的物品掉落包ID
        ///3 对应定制出现在场景里面的物品（如花朵、宝箱等）
        ///4 卡片掉落
        /// </summary>
        public int sort_id;
        /// <summary>
        /// 物品包名称
        /// </summary>
        public string title;
        /// <summary>
        /// 物品包出现概率
        /// </summary>
        public int pack_proba;
        /// <summary>
        /// 物品ID
        /// </summary>
        public System.Collections.ArrayList equip_ids;
        /// <summary>
        /// 物品出现数量
        /// </summary>
        public System.Collections.ArrayList equip_nums;
        /// <summary>
        /// 物品了现概率
        /// </summary>
        public System.Collections.ArrayList equip_probas;
        /// <summary>
        /// 钱眼银票
        /// </summary>
        public System.Collections.ArrayList silvers;
        /// <summary>
        /// 额外奖励经验
        /// </summary>
        public int exp;
        /// <summary>
        /// 额外声望
        /// </summary>
        public int prof;
        /// <summary>
        /// 物品掉落开启功能
        /// </summary>
        public int func_open_id;
    }
    /// <summary>
    /// 掉落id相关枚举定义
    /// </summary>
    public class DropPackDefs
    {
        /// <summary>
        /// 物品包掉落概率
        /// </summary>
        public const int DROP_PACK_PROBA_RADIX = 100000;
        /// <summary>
        /// 物品包掉落超过多少距离会被拾取
        /// </summary>
        public const int DROP_PACK_DROP_DISTANCE = 5;
        /// <summary>
        /// 拥有类型 无
        /// </summary>
        public const int DROP_OWN_TYPE_NONE = 0;
        /// <summary>
        /// 拥有类型：个人
        /// </summary>
        public const int DROP_OWN_TYPE_SELF = 1;
        /// <summary>
        /// 拥有类型；团队
        /// </summary>
        public const int DROP_OWN_TYPE_TEAM = 2;
        /// <summary>
        /// 物品包被拾取超过多少距离后会直接拾取
        /// </summary>
        public const int DROP_PACK_PICKUP_DIST = 3;
    }

    /// <summary>
    /// effect_jiazhibi 计算属性相关机制
    /// </summary>
    public class EffectJiazhiBi
    {
        /// <summary>
        /// 其他属性到战力系数 bit 100 = 1
        /// </summary>
        public int other;
        /// <summary>
        /// 血上限价值比 bit
        /// </summary>
        public int max_hp;
        /// <summary>
        /// 最大攻击价值比
        /// </summary>
        public int max_attack;
        /// <summary>
        /// 最小攻击价值比
        /// </summary>
        public int min_attack;
        /// <summary>
        /// 增加伤害比 bit
        /// </summary>
        public int addi_harm;
        /// <summary>
        /// 减伤比 bit
        /// </summary>
        public int reduce_harm;
    }

    public class EffectNamesForFight
    {
    }
}
