/*
 * Gives each game function that can be opened its own int id. Every id is a const, so code that
 * uses one gets the number copied in when it is compiled and must be rebuilt when a value changes.
 * The values climb from 1 to 334 with gaps. Each value appears once, except 100, which both
 * ID_FOR_FASHION and ID_FOR_LOVE carry. Declaration order mostly follows value order, but not
 * around 315 to 321. The four object fields at the end hold state for each instance rather than
 * constants.
 */
namespace entity
{
    public class OpenFuncDefs
    {
        /// <summary>
        /// Numbering starts at 1 and 2 has no name. Code that walks the range 1 to 334 must
        /// therefore expect ids with no matching constant, such as 2, 11 or 18.
        /// </summary>
        public const int ID_FOR_CHARACTER = 1;//角色
        public const int ID_FOR_SKILL_BASE = 3;//基础技能
        public const int ID_FOR_SKILL_SENIOR = 4;//高级技能
        public const int ID_FOR_HORSE = 5;//坐骑
        public const int ID_FOR_QISHI = 6;//骑士
        public const int ID_FOR_JUEWEI = 7;//诀卫
        public const int ID_FOR_WING = 8;//光灵
        public const int ID_FOR_BAG = 9;//背包
        public const int ID_FOR_PET = 10;//精灵
        /// <summary>
        /// ID_FOR_PET is 10 and this id is 12. The unused 11 sits between them, so the pet ids do
        /// not form one unbroken block.
        /// </summary>
        public const int ID_FOR_PET_UPGRADE = 12;//精灵成长
        public const int ID_FOR_PET_HUANGHUA = 13;//精灵幻化
        public const int ID_FOR_PET_BAOWU_UPGRADE = 14;//精灵宝物栏
        public const int ID_FOR_PET_CHUANGCHENG = 15;//精灵传承
        public const int ID_FOR_PET_TRAIN = 16;//精灵训练
        public const int ID_FOR_EQUIP_DUANZHAO = 17;//装备锻造
        public const int ID_FOR_EQUIP_JINLIAN = 19;//装备精炼
        public const int ID_FOR_EQUIP_XIANQIAN = 20;//装备陷阱
        public const int ID_FOR_EQUIP_HECHENG = 21;//装备合成
        public const int ID_FOR_EQUIP_XILIAN = 22;//装备洗练
        /// <summary>
        /// The jump from 23 to 26 leaves 24 and 25 without names. The guild shop, storage and skill
        /// ids then run from 26 to 28.
        /// </summary>
        public const int ID_FOR_GANG = 23;//公会
        public const int ID_FOR_GANG_SHOP = 26;//公会商店
        public const int ID_FOR_GANG_STORAGE = 27;//公会仓库
        public const int ID_FOR_GANG_SKILL = 28;//公会技能
        public const int ID_FOR_TRADE = 29;//交易
        public const int ID_FOR_JISHOU = 30;//寄售
        public const int ID_FOR_BUY = 31;//收购
        public const int ID_FOR_NVSHENG = 32;//女神
        public const int ID_FOR_TAOHAO = 33;//套裝
        public const int ID_FOR_PAIHANG = 34;//排行榜
        public const int ID_FOR_LINGQUTILI = 35;//领取体力
        public const int ID_FOR_YUNYINHUODONG = 36;
        public const int ID_FOR_DAILY_TASK = 37;//每日任务
        public const int ID_FOR_DAILY_SIGN_IN = 38; //每日签到
        public const int ID_FOR_PET_ZHADAN = 39;//精灵战斗
        public const int ID_FOR_PET_JITANG = 40;//精灵祭坛
        public const int ID_FOR_WANFA = 41;//玩法入口
        public const int ID_FOR_GUANGKA = 42;//关卡入口
        /// <summary>
        /// 43 is skipped between the entries for 42 and 44.
        /// </summary>
        public const int ID_FOR_DUOBAO = 44;//夺宝
        public const int ID_FOR_JINJICHANG = 45;//竞技场
        public const int ID_FOR_SLAVE = 46;//征服
        /// <summary>
        /// 47 is skipped before this id and 49 after it, so the existing neighbours are 46 and 50.
        /// </summary>
        public const int ID_FOR_LINGWEI = 48;//领位
        public const int ID_FOR_DIGUOZHENGFENG = 50;//帝国争锋
        public const int ID_FOR_STAR_SUBLINE = 51;//转星星支线任务
        public const int ID_FOR_BOSS_HOME = 52;           //Boss外堂- 光环源泉
        /// <summary>
        /// ID_FOR_3V3 is 53, while ID_FOR_2v2 below is 65 and ID_FOR_NEW2V2 is 181. The digits in
        /// these names are neither offsets nor an ordering of the values.
        /// </summary>
        public const int ID_FOR_3V3 = 53;           //光棱三人战
        public const int ID_FOR_HORNOR_SHOP = 54;           //荣誉商店
        public const int ID_FOR_TUOGUANG = 55;           //托管
        public const int ID_FOR_GUANGKALIANZHAN = 56;           //光卡
        public const int ID_FOR_DUOBAOLIANQIAN = 57;           //联盟
        public const int ID_FOR_WORLD_CHAT = 58;           //世界聊天
        public const int ID_FOR_SCENE_CHAT = 59;           //场景聊天
        public const int ID_FOR_SHANCHENG = 60;           //精灵闪城
        /// <summary>
        /// No name uses 61 or 64, so the two HETI ids, 62 and 63, have a gap on each side.
        /// </summary>
        public const int ID_FOR_HETI_NEI = 62;
        public const int ID_FOR_HETI_WAI = 63;
        public const int ID_FOR_2v2 = 65;//光灵双人战
        public const int ID_FOR_ZHENRONG = 66;
        public const int ID_FOR_QISHI_TISHENG = 67;      //骑士进阶
        public const int ID_FOR_XIANJI = 68;
        public const int ID_FOR_BIANQIANG = 69;      //光灵变强
        public const int ID_FOR_XINGZUO = 70;
        public const int ID_FOR_PET_SUIPIAN = 71;
        public const int ID_FOR_YICHU = 72;
        public const int ID_FOR_SHEZHI = 73;
        public const int ID_FOR_CHENGHAO = 74;//称号
        public const int ID_FOR_GANG_WAR = 75;//公会战
        public const int ID_FOR_GANG_DARGON = 76;//军团神迹
        public const int ID_FOR_TUIBI = 77;//退币退钻
        public const int ID_FOR_GANG_TOWER = 78;//军团战
        public const int ID_FOR_GET_PET = 79;//获得精灵
        public const int ID_FOR_GET_HORSE = 80;//获得坐骑
        public const int ID_FOR_SUBLINE_45 = 81;
        public const int ID_FOR_PIGEON = 82;//信鸽
        public const int ID_FOR_FRIEND = 83;//好友
        public const int ID_FOR_RECHARGE = 84;//充值
        public const int ID_FOR_VIP = 85;//Vip
        public const int ID_FOR_MONTHCARD = 86;//月卡
        public const int ID_FOR_FUND = 87;//每周基金
        public const int ID_FOR_CAT = 88;//猫
        public const int ID_FOR_GET_WING = 89;//获得锋光
        public const int ID_FOR_HORSE_FRUIT = 90;//坐骑果
        public const int ID_FOR_PARTNER = 91;//我的伙伴
        public const int ID_FOR_QIHUN = 92;//骑士锤炼
        /// <summary>
        /// The 8 in ID_FOR_8DAYS is part of the name only, and the value is 93.
        /// </summary>
        public const int ID_FOR_8DAYS = 93;//精灵战斗力排名
        public const int ID_FOR_GODDESS_REGION = 94;//女神系统排名
        public const int ID_FOR_GODDESS_JINJIE = 95;//女神系统进阶
        public const int ID_FOR_GODDESS_QIYUE = 96;//许愿
        public const int ID_FOR_LEVELGIFT = 97;//等级送礼
        public const int ID_FOR_DAYGIFT = 98;//每日送礼
        public const int ID_FOR_MEILI = 99;//魅力
        public const int ID_FOR_FASHION = 100;//形象
        /// <summary>
        /// ID_FOR_GODDESS_REGION is 94, while its numbered companions take 101 to 103. Adding a
        /// fixed offset to a region number therefore does not give its id.
        /// </summary>
        public const int ID_FOR_GODDESS_REGION2 = 101;
        public const int ID_FOR_GODDESS_REGION3 = 102;
        public const int ID_FOR_GODDESS_REGION4 = 103;
        /// <summary>
        /// This has the same value, 100, as ID_FOR_FASHION, so a comparison against either name
        /// matches both. A switch statement also cannot list both as case labels, because the
        /// compiler rejects duplicate case values.
        /// </summary>
        public const int ID_FOR_LOVE = 100;//形象
        /// <summary>
        /// 104 has no name, so this id is 105 rather than the number right after 103.
        /// </summary>
        public const int ID_FOR_LOVE_GAY = 105;
        public const int ID_FOR_FB_LIKE = 106;//Facebook餵魚
        public const int ID_FOR_FB_FRIEND = 107;//Facebook找朋友
        public const int ID_FOR_FB_GIFT = 108;//Facebook贈送禮物
        /// <summary>
        /// 109 is skipped, and 108 is ID_FOR_FB_GIFT.
        /// </summary>
        public const int ID_FOR_DUOBIAO = 110;//夺镖
        public const int ID_FOR_RECHARGE_5DAYS = 111;//5天返现
        public const int ID_FOR_GOAL_7DAYS = 112;//7日目标
        public const int ID_FOR_BAOWU_JINLIAN = 113;//精灵宝物精炼
        public const int ID_FOR_RING = 114;//光灵

        public const int ID_FOR_ACTIVITY_CODE = 115;//激活码

        public const int ID_FOR_HORSE_EQUIP = 116;//骑乘-坐骑装备
        public const int ID_FOR_GOD_EQUIP = 117;//骑乘-女神装备系统
        /// <summary>
        /// 118 is skipped between ID_FOR_GOD_EQUIP (117) and this id.
        /// </summary>
        public const int ID_FOR_GET_EQUIP = 119;//获得装备
        public const int ID_FOR_MORI = 120;//魔日掉落
        public const int ID_FOR_PET_UP = 121;//成长精灵
        public const int ID_FOR_MARRY_FEAST = 122;//魔日宴会ICON
        /// <summary>
        /// The numbered RED ids are not consecutive. RED1 and RED2 are 123 and 124, then RED3 is
        /// 133, RED4 134, RED5 156, RED6 163, RED7 165, RED8 220, RED9 248, RED10 249 and RED11
        /// 315. A RED id must therefore be looked up by name rather than worked out from its
        /// number.
        /// </summary>
        public const int ID_FOR_RED1 = 123;  //红点1
        public const int ID_FOR_RED2 = 124;  //红点2
        public const int ID_FOR_AVATAR_UPGRADE = 125;//服装升级

        public const int ID_FOR_SHOP_VIP = 126;//VIP礼包
        public const int ID_FOR_SHOP_RECHARGE = 127;//充值礼包
        public const int ID_FOR_MARRY_FEAST_GIFT = 128;//魔日宴会任务系统



        public const int ID_FOR_CASTLE = 129;//神界之城

        public const int ID_FOR_ELF = 130;    //10级以下玩家是否需要新手引导
        public const int ID_FOR_NIGHTMARE = 131;//意识保卫战
        public const int ID_FOR_GUARD = 132;//守护女神

        public const int ID_FOR_RED3 = 133; //仙机秘宝红点
        public const int ID_FOR_RED4 = 134; //进阶桃花坞红点

        public const int ID_FOR_ZOMBIE = 135;//丧尸入侵

        /// <summary>
        /// ID_FOR_HORSE is 5, this id is 136 and ID_FOR_HORSE3 is 217, so the suffix does not
        /// predict the value.
        /// </summary>
        public const int ID_FOR_HORSE2 = 136;// 骑士系统二期

        /// <summary>
        /// 137 and 138 are unused, so this id lies three above ID_FOR_HORSE2 (136).
        /// </summary>
        public const int ID_FOR_BOSS50 = 139;//50级BOSS争霸系统
        public const int ID_FOR_BOSS65 = 140;//65级BOSS争霸系统

        public const int ID_FOR_SCORE = 141;//20级乱斗战场
        public const int ID_FOR_EQUIP_HORSE_XIANQIAN = 142; //骑乘装备陷阱
        public const int ID_FOR_EQUIP_OTHER_XIANQIAN = 143; //骑乘装备陷阱
        public const int ID_FOR_RED_GODD = 144; //女神装备红点信号量

        public const int ID_FOR_PET_UP6_10 = 145; //6-10  成长精灵

        public const int ID_FOR_LOVE_PLACE = 146;//10级动画提示

        public const int ID_FOR_LOVERING_UP = 147;//30级动画提示
        public const int ID_FOR_KNIGHT_HELP = 148;//骑士辅助
        /// <summary>
        /// The GOD_EQUIP ids rise in name order but are not evenly spaced. The base is 117, 6_8 is
        /// 149, 9_10 is 204 and 11_12 is 230.
        /// </summary>
        public const int ID_FOR_GOD_EQUIP6_8 = 149;//骑乘-女神装备系统
        public const int ID_FOR_JEWEL_BLESS = 150;
        public const int ID_FOR_JEWEL_BLESS_HORSE = 151;//骑乘-女神装备系统 骑士
        public const int ID_FOR_JEWEL_BLESS_OTHER = 152;//骑乘-女神装备系统  女神
        public const int ID_FOR_KNIGHT_HELP_BW = 153;
        /// <summary>
        /// KNIGHT_HELP is 148 and KNIGHT_HELP_BW is 153, while the _5 and _8 variants are 154 and
        /// 155. The number in the suffix does not map to the value.
        /// </summary>
        public const int ID_FOR_KNIGHT_HELP_5 = 154;//立即参与骑士守护引导1
        public const int ID_FOR_KNIGHT_HELP_8 = 155;//立即参与骑士守护引导2
        public const int ID_FOR_RED5 = 156;//每日摄影红点
        public const int ID_FOR_BACK = 157;//回归礼包
        public const int ID_FOR_TOW_STAR = 158;//双星任务
        public const int ID_FOR_DRAGON = 159;//领主
        public const int ID_FOR_DRAGON_WAR = 160;//领主争霸
        public const int ID_FOR_GANG_BATTLE = 161;//上古遗迹

        public const int ID_FOR_RUNES = 162;//如意印
        public const int ID_FOR_RED6 = 163;//如意印红点
        public const int ID_FOR_FORBIT_TALK = 164;//禁言
        public const int ID_FOR_RED7 = 165;//亲密系统红点
        public const int ID_FOR_JEWEL_UP_SHENGSHI = 166;//圣石升级图鉴

        /// <summary>
        /// 167 and 168 have no name, so this id comes right after ID_FOR_JEWEL_UP_SHENGSHI (166) at
        /// 169.
        /// </summary>
        public const int ID_FOR_BEST_TEAM = 169;//团队类排行榜
        public const int ID_FOR_PAIHANG2 = 170;//个人类排行榜
        public const int ID_FOR_JEWEL_PET_BW = 171;//精灵宝物栏
        public const int ID_FOR_JEWEL_BLESS_PET_BW = 172;//图鉴祝福

        public const int ID_FOR_BAOWU_QUICK = 173;//圣石图鉴

        public const int ID_FOR_SHENQI = 174;//神器系统
        public const int ID_FOR_SHENQI_DUIHUAN = 175;//神器兑换

        public const int ID_FOR_BOOK = 176;//去抽奖
        public const int ID_FOR_BET = 177;//去竞猜

        public const int ID_FOR_BUY_GIVE = 178;//买入消耗转赠好友道具

        public const int ID_FOR_TRADE_CODE = 179;//宝石礼包

        public const int ID_FOR_BEAN = 180;//购买豆子

        public const int ID_FOR_NEW2V2 = 181;//光灵四人战

        public const int ID_FOR_BW_EXCHANGE = 182;//宝物兑换

        public const int ID_FOR_ARMORY = 183;//军械仓库
        public const int ID_FOR_JEWEL_BLESS_SS = 184;//军械战甲祝福

        public const int ID_FOR_EXE_SKILL = 185;//执行技能

        public const int ID_FOR_PET_GOD = 186;//精灵石

        public const int ID_FOR_CODE = 187;//兑换码
        /// <summary>
        /// NIGHTMARE6 to NIGHTMARE8 run consecutively from 188 to 190. They are not offsets from
        /// ID_FOR_NIGHTMARE, since 131 plus 6 is 137, not 188.
        /// </summary>
        public const int ID_FOR_NIGHTMARE6 = 188;
        public const int ID_FOR_NIGHTMARE7 = 189;
        public const int ID_FOR_NIGHTMARE8 = 190;
        public const int ID_FOR_ACHIEVEMENT = 191;//光灵成就

        public const int ID_FOR_DIRECTIONAL_GIFT = 192;//定向资源赠送

        public const int ID_FOR_RANDOM_FIREWORKS = 193;//随机烟花

        public const int ID_FOR_MIN_TRADE_PRICE = 194;

        public const int ID_FOR_MESSAGE_TREE = 195;//烟花树

        public const int ID_FOR_SEA = 196;//章鱼海
        public const int ID_FOR_FRUIT_SKILL = 197;//诀卫技能

        public const int ID_FOR_TRANS = 198;//羽化系统

        public const int ID_FOR_MAGICRING = 199;//ADR 指环返利功能

        public const int ID_FOR_AUTO_JITANG = 200;//自动祭坛

        public const int ID_FOR_FRIEND_PRESENT_EQUIP = 201;//友情回赠


        public const int ID_FOR_BUY_TILI = 202;//购买体力
        public const int ID_FOR_BUY_NAILI = 203;//购买耐久

        public const int ID_FOR_GOD_EQUIP9_10 = 204;//骑乘-女神装备系统
        public const int ID_FOR_WANTED = 205;//锦衣卫
        public const int ID_FOR_TREE = 206;//许愿树

        public const int ID_FOR_JEWEL_SPLIT = 207;//圣石拆分

        public const int ID_FOR_LAST_WAR = 208;//全服经典战争

        public const int ID_FOR_CHEST = 209;//彩蛋宝箱

        public const int ID_FOR_HUANWU = 210;//幻舞圣诞

        public const int ID_FOR_ZONGJI = 211;//宗祭

        /// <summary>
        /// The three hole ids run from 212 to 214 in the same order as their suffixes, so hole n is
        /// 211 plus n. For hole 2 that gives 213.
        /// </summary>
        public const int ID_FOR_JEWEL_HIDE_HOLE1 = 212;//必杀词条解锁
        public const int ID_FOR_JEWEL_HIDE_HOLE2 = 213;//特效词条解锁
        public const int ID_FOR_JEWEL_HIDE_HOLE3 = 214;//被动词条解锁

        public const int ID_FOR_CHOICE_QUESTION = 215;//选择题
        public const int ID_FOR_MUSIC = 216;//畅打音乐
        public const int ID_FOR_HORSE3 = 217;//新手引导引导进阶

        public const int ID_FOR_RICH = 218;//土豪金

        public const int ID_FOR_MONOPOLY = 219;//大富翁

        public const int ID_FOR_RED8 = 220;//圣石技能红点、





        public const int ID_FOR_SHENYUAN = 221;
        public const int ID_FOR_RABA = 222;//热霸玩法

        public const int ID_FOR_FASHION_SHOP = 223;//时装商店

        public const int ID_FOR_FASHION_SHOPVIP = 224;//VIP时装商店


        public const int ID_FOR_SHOPALL = 225;//大包购买路径
        public const int ID_FOR_DRAGONSHOP = 226;//龙神试炼商店封装进去

        public const int ID_FOR_DOUBLE_AWARD = 227;//双倍奖励

        public const int ID_FOR_DRAGON_TRAINNER = 228;//领主培训所

        public const int ID_FOR_GODDESS_REGION_UPGRADE = 229;//女神升阶经验材料

        public const int ID_FOR_GOD_EQUIP11_12 = 230; //骑乘-女神装备系统
        public const int ID_FOR_GANG_TOTEM = 231;//军团图腾
        public const int ID_FOR_SUBDRAGON = 232;//神域任务

        public const int ID_FOR_JEWEL_CHANGE = 233;//改版后的圣石系统

        public const int ID_FOR_OPEACT_FULI = 234;//运营活动大厅福利

        /// <summary>
        /// The SHENYUAN ids do not follow the numbers in their names. The base is 221, 60 is 235,
        /// 80 is 236, 110 is 237, LOWLEVEL is 238 and 240 is 321.
        /// </summary>
        public const int ID_FOR_SHENYUAN60 = 235;
        public const int ID_FOR_SHENYUAN80 = 236;
        public const int ID_FOR_SHENYUAN110 = 237;

        public const int ID_FOR_SHENYUANLOWLEVEL = 238;

        public const int ID_FOR_REPLACE_HEADPORTRAIT = 239;//替换头像


        public const int ID_FOR_SCENE_WEATHER = 240;//世界场景下雪效果

        public const int ID_FOR_WANFABLESSING = 241;//玩法开启时祝福界面

        public const int ID_FOR_DRAGONSKILL = 242;//领主技能

        public const int ID_FOR_TAROT = 243;//塔罗占卜

        public const int ID_FOR_STYLIST = 244;//核心形象

        public const int ID_FOR_WORLDCUP = 245;//世界杯红包活动

        public const int ID_FOR_SHENBEI_WAR = 246;//神殿保卫战

        public const int ID_FOR_REPLACE_HEADFRAME = 247;//替换头像框
        public const int ID_FOR_RED9 = 248;//时装系统红点
        public const int ID_FOR_RED10 = 249;//满员扫荡红点

        public const int ID_FOR_EQUIPENCHANT = 250;//装备附魔

        public const int ID_FOR_TOLLGATE_NORMAL_MIAOSHA = 251;//xingbiao onekey


        public const int ID_FOR_JUNBEI_WAR = 252;//军备战

        public const int ID_FOR_TASK_LIMIT = 253;//等级限时任务

        public const int ID_FOR_JEWEL_TWO_STAR = 254;//立即合成精灵 圣石双星

        public const int ID_FOR_FAMILY = 255;//公会界面

        public const int ID_FOR_DIAMOND_BAG = 256;//钻石礼包界面

        public const int ID_FOR_STRONG_UP = 257;//一键升级界面

        public const int ID_FOR_EXP_UP = 258;
        public const int ID_FOR_GASHAPON = 259;

        /// <summary>
        /// ID_FOR_TASK_LIMIT is 253 and this second one is 260. ID_FOR_SUBLINE_45 (81) and
        /// ID_FOR_SUBLINE_55 (266) are spread apart in the same way.
        /// </summary>
        public const int ID_FOR_TASK_LIMIT_TWO = 260;//等级限时任务

        public const int ID_FOR_TASK_MAIN = 261;//主线任务

        public const int ID_FOR_RUNES_QISHI = 262;//符石升级

        public const int ID_FOR_RUNES_GENE_CULTURE = 263;//基因培育

        public const int ID_FOR_RUNES_GENE_RECOMBINATION = 264;//基因重组

        public const int ID_FOR_CITY = 265;//一神界之城


        public const int ID_FOR_SUBLINE_55 = 266;
        public const int ID_FOR_STARUP = 267;//跨服抢星


        public const int ID_FOR_HORSE_RACING = 268;//赛车系统

        public const int ID_FOR_LOVE_TREE = 269;//情缘大树

        public const int ID_FOR_MAKE_WINE = 270;//桃花醉

        public const int ID_FOR_CUSTOM_SIGN = 271;//免费领取定制签名

        public const int ID_FOR_MYSTERY_SHOP = 272;//靓次伯商店

        public const int ID_FOR_SPECIAL_GIFT = 273;//每日特惠

        public const int ID_FOR_PETEVOLUTION = 274;//星级进化按钮放开

        public const int ID_FOR_KNIGHTEVOLUTION = 275;//骑士星级进化按钮放开
        public const int ID_FOR_PETBOOK = 276;//图鉴

        public const int ID_FOR_OLD_PLAYER_BACK = 277;//回流战士入口

        public const int ID_FOR_XIAOBAO_LOAD_BEGIN = 278;//登录流程开始前app信息上传

        public const int ID_FOR_XIAOBAO_LOAD_END = 279;//登录流程结束

        public const int ID_FOR_YALONGOPEN3 = 280;//祈愿一次按钮

        public const int ID_FOR_YALONGOPEN4 = 281;//祈愿十次按钮

        public const int ID_FOR_DRAGONSKILLGEMS = 282;//俺敌技能

        public const int ID_FOR_FAMILYSUBLINE = 283;//家族跑支线

        public const int ID_FOR_NEW_ROLE_FIX_VOUCHER = 284;//30秒点亮背包

        public const int ID_FOR_CARNIVAL = 285;//狂欢礼包

        public const int ID_FOR_BATTLEPASS = 286;//战令之路

        public const int ID_FOR_GODDESS_PARTY = 287;//女神派对

        public const int ID_FOR_TRD_EQUIPENCHANT = 288;//183之后附魔

        public const int ID_FOR_FOU_EQUIPENCHANT = 289;//仰光附魔

        public const int ID_FOR_GODDESS_PARTY_ACT_CD = 290;//女神派对活动结束

        public const int ID_FOR_DRAGONFIFTH = 291;//龙神赐福

        public const int ID_FOR_GODDESS_H = 292;

        public const int ID_FOR_DRAGONEQUIP = 293;//领主装备

        /// <summary>
        /// REGION1 to REGION4 run consecutively from 294 to 297, so region n is 293 plus n. For
        /// REGION3 that gives 296.
        /// </summary>
        public const int ID_FOR_REGION1 = 294;//脉轮

        public const int ID_FOR_REGION2 = 295;//脉轮

        public const int ID_FOR_REGION3 = 296;//脉轮

        public const int ID_FOR_REGION4 = 297;//脉轮

        public const int ID_FOR_TASK_WEEK = 298;//周常任务



        public const int ID_FOR_SUPERBOSS1 = 299;//超Boss
        public const int ID_FOR_SUPERBOSS2 = 300;//超Boss
        public const int ID_FOR_DRAGONEQUIPJINGLIAN = 301;//领主装备精炼


        public const int ID_FOR_LETUSFIGHT = 302;//让我们飞

        public const int ID_FOR_JEWEL_DRAGONEQUIP = 303;//领主装备附魔

        public const int ID_FOR_DRAGONBOSS_BIANSHEN = 304;//领主boss变身

        public const int ID_FOR_JEWEL_BLESS_DRAGONEQUIP = 305;//领主装备变身

        public const int ID_FOR_GODDESS_SECRET = 306;//女神之约

        public const int ID_FOR_EGG_BASE = 307;//圣蛋系统

        public const int ID_FOR_AREA_JI_CHENG = 308;//战域机城系统

        public const int ID_FOR_FANLI = 309;//返利



        public const int ID_FOR_JUNTUAN_BOSS = 310;//军团boss


        public const int ID_FOR_BIANSHEN_SKILL = 311;//变身技能

        public const int ID_FOR_EQUIP_PK = 312;//装备pk

        public const int ID_FOR_JEWEL_EQUIP_PK = 313;//装备pk

        public const int ID_FOR_JEWEL_BLESS_EQUIP_PK = 314;//装备pk

        /// <summary>
        /// This id is declared out of value order. 318 comes before 315, 316, 320, 317, 319 and
        /// 321, yet together these seven take each value from 315 to 321 exactly once. Check the
        /// whole list, not just the line above, before choosing a new number.
        /// </summary>
        public const int ID_FOR_NVSHEN_SKILL = 318;//女神pk

        public const int ID_FOR_RED11 = 315;//圣蛋红点

        public const int ID_FOR_FASHION_TEST = 316;//时装实验场

        public const int ID_FOR_EVENT_WANFA = 320;
        public const int ID_FOR_GANG_BATTLE_RAND_MAP = 317;
        public const int ID_FOR_PK_MAP = 319;
        public const int ID_FOR_SHENYUAN240 = 321;

        public const int ID_FOR_TUJIAN_JIBAN = 322;
        public const int ID_FOR_TUJIAN_JIBAN2 = 323;

        public const int ID_FOR_pass2 = 324;//通行证2



        /// <summary>
        /// The evolution ids 325 to 327 are separate from ID_FOR_PETEVOLUTION (274). The 18star and
        /// 21star variants sit next to each other at 326 and 327.
        /// </summary>
        public const int ID_FOR_PETEVOLUTION_tree = 325;//精灵进化树

        public const int ID_FOR_PETEVOLUTION_18star = 326;

        public const int ID_FOR_PETEVOLUTION_21star = 327;

        /// <summary>
        /// GENE_HIDE_HOLE1 to GENE_HIDE_HOLE5 run consecutively from 328 to 332, so hole n is 327
        /// plus n. For hole 4 that gives 331.
        /// </summary>
        public const int ID_FOR_GENE_HIDE_HOLE1 = 328;//装备词条解锁1
        public const int ID_FOR_GENE_HIDE_HOLE2 = 329;//装备词条解锁2
        public const int ID_FOR_GENE_HIDE_HOLE3 = 330;//装备词条解锁3
        public const int ID_FOR_GENE_HIDE_HOLE4 = 331;//装备词条解锁4
        public const int ID_FOR_GENE_HIDE_HOLE5 = 332;//装备词条解锁5

        public const int ID_FOR_SHENBEI_WAR_NEW = 333;//神殿保卫战

        /// <summary>
        /// 334 is the highest value declared, so 335 is the first number above all existing ids.
        /// </summary>
        public const int ID_FOR_TIANMO_BOSS_WAR = 334;//九黎战紫族boss

        /// <summary>
        /// These four are instance fields typed as object, not constants. Each new OpenFuncDefs
        /// starts them at null, they stay null until assigned, and callers must cast what they hold
        /// before using it.
        /// </summary>
        public object ID_2_VALUE;
        public object TASK_OPEN_LIST;
        public object ARRAY_ID_2_VALUE;
        public object LEVEL_2_FUN_LIST;
    }

}
