/*
 * Holds the game's configuration tables as static fields and fills them from CSV text by
 * reflection. ParseAndInitCsvData takes a table name and looks for the DB fields named name+"List"
 * and name+"Map". For some tables it first drops rows whose area column does not include this
 * build's area. It then either deserializes the rows into the List and indexes them by id in the
 * paired SafeDictionary, or hands them to a CsvDataCache. After loading, the three PostLoad
 * methods each run at most once to build cross-table lookups such as EquipBaseMap, while
 * GetHitSoundConfig and Get<T> build their data on first call.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

using entity;

// DataBase.
static class DB
{
    /// <summary>
    /// Only a CsvDataCache Map with no List partner gets its rows through the cache's own Parse.
    /// PostLoad_SelectRole later overwrites res_id and res_name on the SceneBase objects held here.
    /// </summary>
    public static CsvDataCache<int, SceneBase> SceneBaseMap = new CsvDataCache<int, SceneBase>();
    public static List<OpeActSceneBase> OpeActSceneBaseList = new List<OpeActSceneBase>();
    public static List<SkillBase> SkillBaseList = new List<SkillBase>();
    /// <summary>
    /// When a SafeDictionary Map has a List with the same prefix, ParseAndInitCsvData refills it
    /// right after that List, keyed by each row's int id field. Every List/SafeDictionary pair
    /// below that shares a prefix loads this way.
    /// </summary>
    public static SafeDictionary<int, SkillBase> SkillBaseMap = new SafeDictionary<int, SkillBase>();
    public static List<SkillDetail> SkillDetailList = new List<SkillDetail>();
    /// <summary>
    /// skill_id → skill_level → row. Stays empty until PostLoad_CreateRole builds it from
    /// SkillDetailList.
    /// </summary>
    public static Dictionary<int, Dictionary<int, SkillDetail>> SkillDetailDict = new Dictionary<int, Dictionary<int, SkillDetail>>();
    public static CsvDataCache<int, MonsterBase> MonsterBaseMap = new CsvDataCache<int, MonsterBase>();
    public static CsvDataCache<int, ZhenYinBase> ZhenYinMap = new CsvDataCache<int, ZhenYinBase>();
    public static CsvDataCache<int, GuardNpcBase> GuardNpcBaseMap = new CsvDataCache<int, GuardNpcBase>();
    public static CsvDataCache<int, TrapBase> TrapBaseMap = new CsvDataCache<int, TrapBase>();
    public static CsvDataCache<int, BeastBase> BeastBaseMap = new CsvDataCache<int, BeastBase>();
    public static CsvDataCache<int, BufferBase> BufferBaseMap = new CsvDataCache<int, BufferBase>();
    public static CsvDataCache<int, ArtConfig> ArtConfigMap = new CsvDataCache<int, ArtConfig>();
    public static List<PreLoadGUIInfo> PreLoadGUIInfoList = new List<PreLoadGUIInfo>();
    public static CsvDataCache<int, HorseAnimConfig> HorseAnimConfigMap = new CsvDataCache<int, HorseAnimConfig>();
    public static CsvDataCache<int, QiYuBase> QiYuBaseMap = new CsvDataCache<int, QiYuBase>();
    public static CsvDataCache<int, BabelQuestionBase> BabelQuestionBaseMap = new CsvDataCache<int, BabelQuestionBase>();
    public static List<BabelBase> BabelBaseList = new List<BabelBase>();
    public static SafeDictionary<int, BabelBase> BabelBaseMap = new SafeDictionary<int, BabelBase>();
    public static List<UndercroftBase> UndercroftBaseList = new List<UndercroftBase>();
    public static SafeDictionary<int, UndercroftBase> UndercroftBaseMap = new SafeDictionary<int, UndercroftBase>();
    public static List<UndercroftExpReward> UndercroftExpRewardList = new List<UndercroftExpReward>();
    public static List<DragonExtEffectBase> DragonExtEffectBaseList = new List<DragonExtEffectBase>();
    public static CsvDataCache<int, HeadInfoConfig> HeadInfoConfigMap = new CsvDataCache<int, HeadInfoConfig>();
    public static List<VipBase> VipBaseList = new List<VipBase>();
    public static SafeDictionary<int, VipBase> VipBaseMap = new SafeDictionary<int, VipBase>();
    public static List<ShouhunShopQiyue> ShouhunShopQiyueList = new List<ShouhunShopQiyue>();
    public static SafeDictionary<int, ShouhunShopQiyue> ShouhunShopQiyueMap = new SafeDictionary<int, ShouhunShopQiyue>();
    public static List<ShenbingBase> ShenbingBaseList = new List<ShenbingBase>();
    public static List<ShenbingDetail> ShenbingDetailList = new List<ShenbingDetail>();
    public static CsvDataCache<int, ShenbingXilianBase> ShenbingXilianBaseMap = new CsvDataCache<int, ShenbingXilianBase>();
    public static CsvDataCache<int, SceneAoi> SceneAoiMap = new CsvDataCache<int, SceneAoi>();
    public static CsvDataCache<int, NpcBase> NpcBaseMap = new CsvDataCache<int, NpcBase>();
    public static CsvDataCache<int, TransferDotBase> TransferDotBaseMap = new CsvDataCache<int, TransferDotBase>();
    public static List<FuncOpenDetail> FuncOpenDetailList = new List<FuncOpenDetail>();
    public static SafeDictionary<int, FuncOpenDetail> FuncOpenDetailMap = new SafeDictionary<int, FuncOpenDetail>();
    public static CsvDataCache<int, MineralWarCity> MineralWarCityMap = new CsvDataCache<int, MineralWarCity>();
    public static SafeDictionary<int, MineralWarMineral> MineralWarMineralMap = new SafeDictionary<int, MineralWarMineral>();
    public static List<MineralWarMineral> MineralWarMineralList = new List<MineralWarMineral>();
    public static CsvDataCache<int, MineralWarEvent> MineralWarEventMap = new CsvDataCache<int, MineralWarEvent>();
    public static List<MineralWarCityDistance> MineralWarCityDistanceList = new List<MineralWarCityDistance>();
    /// <summary>
    /// Tables are matched by field name, not by entity type. This list loads under the name
    /// "DailyActive", and DailyActiveInfo is read from the field's generic argument.
    /// </summary>
    public static List<DailyActiveInfo> DailyActiveList = new List<DailyActiveInfo>();
    public static List<HorseBase> HorseBaseList = new List<HorseBase>();
    public static SafeDictionary<int, HorseBase> HorseBaseMap = new SafeDictionary<int, HorseBase>();
    public static List<HorseUpgradeBase> HorseUpgradeBaseList = new List<HorseUpgradeBase>();
    public static List<HorseXunhuaBase> HorseXunhuaBaseList = new List<HorseXunhuaBase>();
    public static List<PetTroopBase> PetTroopBaseList = new List<PetTroopBase>();
    public static List<PetTroopEffectBase> PetTroopEffectBaseList = new List<PetTroopEffectBase>();
    /// <summary>
    /// troop_id → PetTroopEffectBase rows in source order, built in PostLoad_EnterGame.
    /// </summary>
    public static Dictionary<int, List<PetTroopEffectBase>> PetTroopEffectDict = new Dictionary<int, List<PetTroopEffectBase>>();
    /// <summary>
    /// Loads under the name "WingFigure", even though its element type is ChWingFigureBase.
    /// </summary>
    public static List<ChWingFigureBase> WingFigureList = new List<ChWingFigureBase>();
    public static SafeDictionary<int, ChWingFigureBase> WingFigureMap = new SafeDictionary<int, ChWingFigureBase>();
    public static List<ChWingUpgradeBase> WingUpgradeList = new List<ChWingUpgradeBase>();
    public static List<ShopBase> ShopBaseList = new List<ShopBase>();
    public static SafeDictionary<int, ShopBase> ShopBaseMap = new SafeDictionary<int, ShopBase>();
    public static List<ShopChildType> ShopChildTypeList = new List<ShopChildType>();
    public static List<ShopEquip> ShopEquipList = new List<ShopEquip>();
    public static SafeDictionary<int, ShopEquip> ShopEquipMap = new SafeDictionary<int, ShopEquip>();
    /// <summary>
    /// shop_child_type → ShopEquip rows, built in PostLoad_EnterGame. This is separate from
    /// ShopEquipMap, which the loader keys by id.
    /// </summary>
    public static Dictionary<int, List<ShopEquip>> ShopEquipDic = new Dictionary<int, List<ShopEquip>>();
    /// <summary>
    /// Loads under the name "LinweiTaskBase", because the lookup uses the field prefix and not the
    /// entity type LinweiTaskBaseCsv.
    /// </summary>
    public static CsvDataCache<int, LinweiTaskBaseCsv> LinweiTaskBaseMap = new CsvDataCache<int, LinweiTaskBaseCsv>();
    public static CsvDataCache<int, LoverTempleTaskBase> LoverTempleTaskBaseMap = new CsvDataCache<int, LoverTempleTaskBase>();
    public static List<PetEvoBase> PetEvoBaseList = new List<PetEvoBase>();
    public static SafeDictionary<int, PetEvoBase> PetEvoBaseMap = new SafeDictionary<int, PetEvoBase>();
    public static CsvDataCache<int, PetEvoSpecial> PetEvoSpecialMap = new CsvDataCache<int, PetEvoSpecial>();
    public static List<PetEvoUpstar> PetEvoUpstarList = new List<PetEvoUpstar>();
    public static List<SceneBufferRefBase> SceneBufferRefBaseList = new List<SceneBufferRefBase>();
    public static CsvDataCache<int, SceneBufferBase> SceneBufferBaseMap = new CsvDataCache<int, SceneBufferBase>();
    public static CsvDataCache<int, MonsterSkillAi> MonsterSkillAiMap = new CsvDataCache<int, MonsterSkillAi>();
    public static List<TitleBase> TitleBaseList = new List<TitleBase>();
    public static SafeDictionary<int, TitleBase> TitleBaseMap = new SafeDictionary<int, TitleBase>();
    public static List<TitlePage> TitlePageList = new List<TitlePage>();
    public static List<ShenbingSkillBase> ShenbingSkillBaseList = new List<ShenbingSkillBase>();
    public static List<GangSkillBase> GangSkillBaseList = new List<GangSkillBase>();
    public static List<GangBadge> GangBadgeList = new List<GangBadge>();
    public static SafeDictionary<int, GangBadge> GangBadgeMap = new SafeDictionary<int, GangBadge>();
    public static CsvDataCache<int, ActiveRewardZhaohui> ActiveRewardZhaohuiMap = new CsvDataCache<int, ActiveRewardZhaohui>();
    public static List<SignBase> SignBaseList = new List<SignBase>();
    public static List<Sign8Day> Sign8DayList = new List<Sign8Day>();
    public static List<GoddessBase> GoddessBaseList = new List<GoddessBase>();
    public static SafeDictionary<int, GoddessBase> GoddessBaseMap = new SafeDictionary<int, GoddessBase>();
    public static List<GoddessMakeup> GoddessMakeupList = new List<GoddessMakeup>();
    /// <summary>
    /// goddess_id → GoddessMakeup rows, grouped in PostLoad_EnterGame.
    /// </summary>
    public static Dictionary<int, List<GoddessMakeup>> GoddessMakeupDict = new Dictionary<int, List<GoddessMakeup>>();
    public static List<GoddessTemple> GoddessTempleList = new List<GoddessTemple>();
    public static SafeDictionary<int, GoddessTemple> GoddessTempleMap = new SafeDictionary<int, GoddessTemple>();
    public static CsvDataCache<int, DailyTaskBase> DailyTaskBaseMap = new CsvDataCache<int, DailyTaskBase>();
    public static List<DailyTaskUpgrade> DailyTaskUpgradeList = new List<DailyTaskUpgrade>();
    public static CsvDataCache<int, TargetBase> TargetBaseMap = new CsvDataCache<int, TargetBase>();
    public static CsvDataCache<int, TargetDetail> TargetDetailMap = new CsvDataCache<int, TargetDetail>();
    public static CsvDataCache<int, Strongpoint> strongpointMap = new CsvDataCache<int, Strongpoint>();
    public static CsvDataCache<int, StrongType> strongTypeMap = new CsvDataCache<int, StrongType>();
    public static List<LevelStrong> levelStrongList = new List<LevelStrong>();
    public static CsvDataCache<int, OpeActiveBase> OpeActiveBaseMap = new CsvDataCache<int, OpeActiveBase>();
    public static List<OpeActiveDetail> OpeActiveDetailList = new List<OpeActiveDetail>();
    public static SafeDictionary<int, OpeActiveDetail> OpeActiveDetailMap = new SafeDictionary<int, OpeActiveDetail>();
    /// <summary>
    /// ope_active_type → OpeActiveDetail rows, grouped in PostLoad_EnterGame. OpeActiveDetailMap
    /// holds the same rows keyed by id.
    /// </summary>
    public static Dictionary<int, List<OpeActiveDetail>> OpeActiveDict = new Dictionary<int, List<OpeActiveDetail>>();
    public static List<MallBase> MallBaseList = new List<MallBase>();
    public static List<PetBase> PetBaseList = new List<PetBase>();
    public static SafeDictionary<int, PetBase> PetBaseMap = new SafeDictionary<int, PetBase>();
    public static CsvDataCache<int, PetTianfuBase> PetTianfuBaseMap = new CsvDataCache<int, PetTianfuBase>();
    public static List<PetHuanhuaBase> PetHuanhuaBaseList = new List<PetHuanhuaBase>();
    public static CsvDataCache<int, PetUpQualityBase> PetUpQualityBaseMap = new CsvDataCache<int, PetUpQualityBase>();
    public static List<SpiritUpgradeBase> SpiritUpgradeBaseList = new List<SpiritUpgradeBase>();
    /// <summary>
    /// There is no EquipBaseList, so loading a table named "EquipBase" finds only this Map and
    /// falls to the CsvDataCache branch. It is filled instead by PostLoad_SelectRole (ZB, CB) and
    /// PostLoad_EnterGame (BS, DJ, BW, Spirit, TowStar, Rune, SQ, HT, YL), with each row keyed by
    /// its id.
    /// </summary>
    public static SafeDictionary<int, EquipBase> EquipBaseMap = new SafeDictionary<int, EquipBase>();
    public static List<EquipBSBase> EquipBSBaseList = new List<EquipBSBase>();
    public static List<EquipDJBase> EquipDJBaseList = new List<EquipDJBase>();
    /// <summary>
    /// function_type → DJ equip rows whose equip_sort_id is 2101, built in PostLoad_EnterGame.
    /// </summary>
    public static Dictionary<int, List<EquipBase>> EquipDJFuncTypeMapList = new Dictionary<int, List<EquipBase>>();
    public static List<EquipZBBase> EquipZBBaseList = new List<EquipZBBase>();
    public static List<EquipBWBase> EquipBWBaseList = new List<EquipBWBase>();
    public static List<EquipCBBase> EquipCBBaseList = new List<EquipCBBase>();
    public static List<EquipSQBase> EquipSQBaseList = new List<EquipSQBase>();
    public static List<EquipJinglianBase> EquipJinglianBaseList = new List<EquipJinglianBase>();
    public static List<EquipSpiritBase> EquipSpiritBaseList = new List<EquipSpiritBase>();
    public static List<EquipTowStarBase> EquipTowStarBaseList = new List<EquipTowStarBase>();
    public static List<EquipRuneBase> EquipRuneBaseList = new List<EquipRuneBase>();
    public static List<EquipHTBase> EquipHTBaseList = new List<EquipHTBase>();
    public static List<EquipYLBase> EquipYLBaseList = new List<EquipYLBase>();
    public static List<PackageType> PackageTypeList = new List<PackageType>();
    public static List<PetExpBase> PetExpBaseList = new List<PetExpBase>();
    public static SafeDictionary<int, PetExpBase> PetExpBaseMap = new SafeDictionary<int, PetExpBase>();
    public static List<PetBreakLevBase> PetBreakLevBaseList = new List<PetBreakLevBase>();
    public static SafeDictionary<int, PetBreakLevBase> PetBreakLevBaseMap = new SafeDictionary<int, PetBreakLevBase>();
    public static List<TollgateChapterBase> TollgateChapterBaseList = new List<TollgateChapterBase>();
    public static SafeDictionary<int, TollgateChapterBase> TollgateChapterBaseMap = new SafeDictionary<int, TollgateChapterBase>();
    /// <summary>
    /// The element type comes from the scenario namespace. The table still loads under the field
    /// prefix "TriggerBase".
    /// </summary>
    public static List<scenario.TriggerBase> TriggerBaseList = new List<scenario.TriggerBase>();
    public static CsvDataCache<int, ShouhunShopBase> ShouhunShopBaseMap = new CsvDataCache<int, ShouhunShopBase>();
    public static CsvDataCache<int, EquipSuitBase> EquipSuitBaseMap = new CsvDataCache<int, EquipSuitBase>();
    public static List<EquipExtEffectBase> EquipExtEffectBaseList = new List<EquipExtEffectBase>();
    public static List<StrongSilverRatioBase> StrongSilverRatioBaseList = new List<StrongSilverRatioBase>();
    public static CsvDataCache<int, RandRewardPackBase> RandRewardPackBaseMap = new CsvDataCache<int, RandRewardPackBase>();
    public static List<TradeTypeBase> TradeTypeBaseList = new List<TradeTypeBase>();
    public static SafeDictionary<int, TradeTypeBase> TradeTypeBaseMap = new SafeDictionary<int, TradeTypeBase>();
    public static SafeDictionary<int, ActiveBase> ActiveBaseMap = new SafeDictionary<int, ActiveBase>();
    public static List<ActiveBase> ActiveBaseList = new List<ActiveBase>();
    public static SafeDictionary<int, ActiveSubBase> ActiveSubBaseMap = new SafeDictionary<int, ActiveSubBase>();
    public static List<ActiveSubBase> ActiveSubBaseList = new List<ActiveSubBase>();
    public static CsvDataCache<int, GatherBase> GatherBaseMap = new CsvDataCache<int, GatherBase>();
    public static List<ToplistReward> ToplistRewardList = new List<ToplistReward>();
    public static CsvDataCache<int, TaskBase> TaskBaseMap = new CsvDataCache<int, TaskBase>();
    public static CsvDataCache<int, DropPackBase> DropPackBaseMap = new CsvDataCache<int, DropPackBase>();
    public static CsvDataCache<int, ItemBarBase> ItemBarBaseMap = new CsvDataCache<int, ItemBarBase>();
    public static List<ItemGetBase> ItemGetBaseList = new List<ItemGetBase>();
    public static List<FriendsLevel> FriendsLevelList = new List<FriendsLevel>();
    public static List<StarBase> StarBaseList = new List<StarBase>();
    public static List<StarDetail> StarDetailList = new List<StarDetail>();
    public static SafeDictionary<int, StarDetail> StarDetailMap = new SafeDictionary<int, StarDetail>();
    public static List<GangDragonHarm> GangDragonHarmList = new List<GangDragonHarm>();
    public static List<GangDragon> GangDragonList = new List<GangDragon>();
    public static List<CoinDozerBase> CoinDozerBaseList = new List<CoinDozerBase>();
    public static SafeDictionary<int, CoinDozerBase> CoinDozerBaseMap = new SafeDictionary<int, CoinDozerBase>();
    public static List<RingJinglian> RingJinglianList = new List<RingJinglian>();
    public static SafeDictionary<int, RingJinglian> RingJinglianMap = new SafeDictionary<int, RingJinglian>();
    public static List<RewardSpecialBase> RewardSpecialBaseList = new List<RewardSpecialBase>();
    public static SafeDictionary<int, RewardSpecialBase> RewardSpecialBaseMap = new SafeDictionary<int, RewardSpecialBase>();
    public static CsvDataCache<int, QihunBase> QihunBaseMap = new CsvDataCache<int, QihunBase>();
    public static List<HitSoundConfig> HitSoundConfigList = new List<HitSoundConfig>();
    public static SafeDictionary<int, HitSoundConfig> HitSoundConfigMap = new SafeDictionary<int, HitSoundConfig>();
    /// <summary>
    /// Stays null until the first GetHitSoundConfig call builds it.
    /// </summary>
    public static Dictionary<int, Dictionary<int, int>> HitSoundDetailMap;
    public static CsvDataCache<int, VoucherMallBase> VoucherMallBaseMap = new CsvDataCache<int, VoucherMallBase>();
    public static List<VoucherGiftGroup> VoucherGiftGroupList = new List<VoucherGiftGroup>();
    public static List<GiftBase> GiftBaseList = new List<GiftBase>();
    public static List<GiftProgress> GiftProgressList = new List<GiftProgress>();
    public static SafeDictionary<int, AchieveBase> AchieveBaseMap = new SafeDictionary<int, AchieveBase>();
    public static List<AchieveBase> AchieveBaseList = new List<AchieveBase>();
    public static List<RingUpgrade> RingUpgradeList = new List<RingUpgrade>();
    public static SafeDictionary<int, RingUpgrade> RingUpgradeMap = new SafeDictionary<int, RingUpgrade>();
    public static CsvDataCache<int, OpeActivityFixBase> OpeActivityFixBaseMap = new CsvDataCache<int, OpeActivityFixBase>();
    public static List<OpeActivityItemFixBase> OpeActivityItemFixBaseList = new List<OpeActivityItemFixBase>();
    public static SafeDictionary<int, OpeActivityItemFixBase> OpeActivityItemFixBaseMap = new SafeDictionary<int, OpeActivityItemFixBase>();
    public static List<FinalWarReward> FinalWarRewardList = new List<FinalWarReward>();
    public static List<ShenYuWarReward> ShenYuWarRewardList = new List<ShenYuWarReward>();
    public static List<ShenBeiWarReward> ShenBeiWarRewardList = new List<ShenBeiWarReward>();
    public static List<FuZhanReward> FuZhanRewardList = new List<FuZhanReward>();
    public static List<Wedding> WeddingList = new List<Wedding>();
    public static SafeDictionary<int, Wedding> WeddingMap = new SafeDictionary<int, Wedding>();
    public static List<TujianBase> TujianBaseList = new List<TujianBase>();
    public static SafeDictionary<int, TujianBase> TujianBaseMap = new SafeDictionary<int, TujianBase>();
    public static List<AvatarUpgradeBase> AvatarUpgradeBaseList = new List<AvatarUpgradeBase>();
    /// <summary>
    /// Its name does not follow the prefix rule, so loading "AvatarUpgradeBase" finds no
    /// "AvatarUpgradeBaseMap" and leaves this empty. PostLoad_EnterGame fills it keyed by level
    /// rather than id.
    /// </summary>
    public static SafeDictionary<int, AvatarUpgradeBase> AvatarUpgradeLevelMap = new SafeDictionary<int, AvatarUpgradeBase>();
    public static List<HwzjUpgradeBase> HwzjUpgradeBaseList = new List<HwzjUpgradeBase>();
    public static SafeDictionary<int, HwzjUpgradeBase> HwzjUpgradeBaseMap = new SafeDictionary<int, HwzjUpgradeBase>();
    public static List<ScenePreLoad> ScenePreLoadList = new List<ScenePreLoad>();
    public static List<MatchEgg> MatchEggList = new List<MatchEgg>();
    public static List<LoverRingUpgrade> LoverRingUpgradeList = new List<LoverRingUpgrade>();
    public static List<DragonBase> DragonBaseList = new List<DragonBase>();
    public static SafeDictionary<int, DragonBase> DragonBaseMap = new SafeDictionary<int, DragonBase>();
    public static List<DragonUpStarBase> DragonUpStarBaseList = new List<DragonUpStarBase>();
    public static SafeDictionary<int, DragonUpStarBase> DragonUpStarBaseMap = new SafeDictionary<int, DragonUpStarBase>();
    public static List<DragonUpgradeBase> DragonUpgradeBaseList = new List<DragonUpgradeBase>();
    public static List<DragonStamp> DragonStampList = new List<DragonStamp>();
    public static SafeDictionary<int, DragonStamp> DragonStampMap = new SafeDictionary<int, DragonStamp>();
    public static List<DragonStampLvup> DragonStampLvupList = new List<DragonStampLvup>();
    public static SafeDictionary<int, DragonStampLvup> DragonStampLvupMap = new SafeDictionary<int, DragonStampLvup>();
    public static Dictionary<string, Dictionary<int, DragonUpgradeBase>> DragonUpgradeDict = new Dictionary<string, Dictionary<int, DragonUpgradeBase>>();
    public static Dictionary<string, Dictionary<int, DragonUpStarBase>> DragonUpStarDict = new Dictionary<string, Dictionary<int, DragonUpStarBase>>();
    public static List<DaojianjueWeekReward> DaojianjueWeekRewardList = new List<DaojianjueWeekReward>();
    public static List<GangWar> GangWarList = new List<GangWar>();
    public static SafeDictionary<int, GangWar> GangWarMap = new SafeDictionary<int, GangWar>();
    public static List<GangWarBossReward> GangWarBossRewardList = new List<GangWarBossReward>();
    public static List<RuneEffectGrowBase> RuneEffectGrowBaseList = new List<RuneEffectGrowBase>();
    public static List<RuneUpgradeBase> RuneUpgradeBaseList = new List<RuneUpgradeBase>();
    public static List<BestTeamReward> BestTeamRewardList = new List<BestTeamReward>();
    public static List<BestTeamSupport> BestTeamSupportList = new List<BestTeamSupport>();
    public static List<Heroic> HeroicList = new List<Heroic>();
    public static SafeDictionary<int, Heroic> HeroicMap = new SafeDictionary<int, Heroic>();
    public static List<HeroRandBufferLib> HeroRandBufferLibList = new List<HeroRandBufferLib>();
    public static SafeDictionary<int, HeroRandBufferLib> HeroRandBufferLibMap = new SafeDictionary<int, HeroRandBufferLib>();
    public static List<RobotBase> RobotBaseList = new List<RobotBase>();
    public static SafeDictionary<int, RobotBase> RobotBaseMap = new SafeDictionary<int, RobotBase>();
    public static List<SpecPetBase> SpecPetBaseList = new List<SpecPetBase>();
    public static SafeDictionary<int, SpecPetBase> SpecPetBaseMap = new SafeDictionary<int, SpecPetBase>();
    public static List<HerosContitonBuffer> HerosContitonBufferList = new List<HerosContitonBuffer>();
    public static List<ShenqiBase> ShenqiBaseList = new List<ShenqiBase>();
    public static List<ShenqiDetail> ShenqiDetailList = new List<ShenqiDetail>();
    public static List<DirectionalGift> DirectionalGiftList = new List<DirectionalGift>();
    public static SafeDictionary<int, DirectionalGift> DirectionalGiftMap = new SafeDictionary<int, DirectionalGift>();
    public static List<MasterSkill> MasterSkillList = new List<MasterSkill>();
    public static List<PetShengeBase> PetShengeBaseList = new List<PetShengeBase>();
    public static SafeDictionary<int, PetShengeBase> PetShengeBaseMap = new SafeDictionary<int, PetShengeBase>();
    public static List<PetShengeUpgradeBase> PetShengeUpgradeBaseList = new List<PetShengeUpgradeBase>();
    public static CsvDataCache<int, PetShengeSuitBase> PetShengeSuitBaseMap = new CsvDataCache<int, PetShengeSuitBase>();
    public static List<AchieveStamp> AchieveStampList = new List<AchieveStamp>();
    public static List<RouletteZBBase> RouletteZBBaseList = new List<RouletteZBBase>();
    public static SafeDictionary<int, RouletteZBBase> RouletteZBBaseMap = new SafeDictionary<int, RouletteZBBase>();
    public static List<RouletteZBDetail> RouletteZBDetailList = new List<RouletteZBDetail>();
    public static SafeDictionary<int, RouletteZBDetail> RouletteZBDetailMap = new SafeDictionary<int, RouletteZBDetail>();
    public static List<RouletteLuckBase> RouletteLuckBaseList = new List<RouletteLuckBase>();
    public static SafeDictionary<int, RouletteLuckBase> RouletteLuckBaseMap = new SafeDictionary<int, RouletteLuckBase>();
    public static List<RouletteLuckDetail> RouletteLuckDetailList = new List<RouletteLuckDetail>();
    public static SafeDictionary<int, RouletteLuckDetail> RouletteLuckDetailMap = new SafeDictionary<int, RouletteLuckDetail>();
    public static List<RouletteLuckBx> RouletteLuckBxList = new List<RouletteLuckBx>();
    public static SafeDictionary<int, RouletteLuckBx> RouletteLuckBxMap = new SafeDictionary<int, RouletteLuckBx>();
    public static List<BianshenBase> BianshenBaseList = new List<BianshenBase>();
    public static List<BianshenSkillUpgrade> BianshenSkillUpgradeList = new List<BianshenSkillUpgrade>();
    public static List<BianshenEquipUpgrade> BianshenEquipUpgradeList = new List<BianshenEquipUpgrade>();
    public static List<HHJChapterBase> HHJChapterBaseList = new List<HHJChapterBase>();
    public static SafeDictionary<int, HHJChapterBase> HHJChapterBaseMap = new SafeDictionary<int, HHJChapterBase>();
    public static CsvDataCache<int, HHJTollgateBase> HHJTollgateBaseMap = new CsvDataCache<int, HHJTollgateBase>();
    public static CsvDataCache<int, GuoShi> GuoShiMap = new CsvDataCache<int, GuoShi>();
    public static CsvDataCache<int, FakePlayerAction> FakePlayerActionMap = new CsvDataCache<int, FakePlayerAction>();
    public static List<FakePlayerNick> FakePlayerNickList = new List<FakePlayerNick>();
    public static CsvDataCache<int, TollgateBXBase> TollgateBXBaseMap = new CsvDataCache<int, TollgateBXBase>();
    public static CsvDataCache<int, ChoiceQuestion> ChoiceQuestionMap = new CsvDataCache<int, ChoiceQuestion>();
    /// <summary>
    /// Keyed by string rather than int. As a CsvDataCache it is filled by the cache's Parse, so the
    /// int id indexing used for SafeDictionary Maps does not apply.
    /// </summary>
    public static CsvDataCache<string, GuidTipBase> GuidTipBaseMap = new CsvDataCache<string, GuidTipBase>();
    public static CsvDataCache<int, PkCharmActivities> PkCharmActivitiesMap = new CsvDataCache<int, PkCharmActivities>();
    public static List<PkCharmReward> PkCharmRewardList = new List<PkCharmReward>();
    public static SafeDictionary<int, PkCharmReward> PkCharmRewardMap = new SafeDictionary<int, PkCharmReward>();
    public static CsvDataCache<int, DamaoxianBase> DamaoxianBaseMap = new CsvDataCache<int, DamaoxianBase>();
    public static CsvDataCache<int, ClothColorConfig> ClothColorConfigMap = new CsvDataCache<int, ClothColorConfig>();
    public static List<RotaryJiFen> RotaryJiFenList = new List<RotaryJiFen>();
    public static List<YueqiBase> YueqiBaseList = new List<YueqiBase>();
    public static SafeDictionary<int, YueqiBase> YueqiBaseMap = new SafeDictionary<int, YueqiBase>();
    public static List<YueqiDetail> YueqiDetailList = new List<YueqiDetail>();
    public static List<YueqiXilianBase> YueqiXilianBaseList = new List<YueqiXilianBase>();
    public static SafeDictionary<int, YueqiXilianBase> YueqiXilianBaseMap = new SafeDictionary<int, YueqiXilianBase>();
    public static List<ShenyuanBase> ShenyuanBaseList = new List<ShenyuanBase>();
    public static CsvDataCache<int, GoddessHoseBase> GoddessHoseBaseMap = new CsvDataCache<int, GoddessHoseBase>();
    public static List<GoddessHorseUpgrade> GoddessHorseUpgradeList = new List<GoddessHorseUpgrade>();
    public static CsvDataCache<int, ShiZhuangShop> ShiZhuangShopMap = new CsvDataCache<int, ShiZhuangShop>();
    public static List<LabaHighScoreReward> LabaHighScoreRewardList = new List<LabaHighScoreReward>();
    public static SafeDictionary<int, LabaHighScoreReward> LabaHighScoreRewardMap = new SafeDictionary<int, LabaHighScoreReward>();
    public static CsvDataCache<int, LabaPattern> LabaPatternMap = new CsvDataCache<int, LabaPattern>();
    public static List<DragonTrainReward> DragonTrainRewardList = new List<DragonTrainReward>();
    public static List<DragonTrain> DragonTrainList = new List<DragonTrain>();
    public static SafeDictionary<int, DragonTrain> DragonTrainMap = new SafeDictionary<int, DragonTrain>();
    public static List<GoddessTempleUpgrade> GoddessTempleUpgradeList = new List<GoddessTempleUpgrade>();
    public static List<YalongBase> YalongBaseList = new List<YalongBase>();
    public static SafeDictionary<int, YalongBase> YalongBaseMap = new SafeDictionary<int, YalongBase>();
    public static CsvDataCache<int, YalongTianfu> YalongTianfuMap = new CsvDataCache<int, YalongTianfu>();
    public static CsvDataCache<int, YalongSkill> YalongSkillMap = new CsvDataCache<int, YalongSkill>();
    public static List<YalongUpgrade> YalongUpgradeList = new List<YalongUpgrade>();
    public static List<HeadPortraitBase> HeadPortraitBaseList = new List<HeadPortraitBase>();
    public static SafeDictionary<int, HeadPortraitBase> HeadPortraitBaseMap = new SafeDictionary<int, HeadPortraitBase>();
    public static List<DragonSkill> DragonSkillList = new List<DragonSkill>();
    public static SafeDictionary<int, DragonSkill> DragonSkillMap = new SafeDictionary<int, DragonSkill>();
    public static CsvDataCache<int, WanfaBlessing> WanfaBlessingMap = new CsvDataCache<int, WanfaBlessing>();
    public static List<ZhanBu> ZhanBuList = new List<ZhanBu>();
    public static SafeDictionary<int, ZhanBu> ZhanBuMap = new SafeDictionary<int, ZhanBu>();
    public static List<AreaBase> AreaBaseList = new List<AreaBase>();
    public static List<WorldCupCountryBase> WorldCupCountryBaseList = new List<WorldCupCountryBase>();
    public static SafeDictionary<int, WorldCupCountryBase> WorldCupCountryBaseMap = new SafeDictionary<int, WorldCupCountryBase>();
    public static List<WorldCupAward> WorldCupAwardList = new List<WorldCupAward>();
    public static SafeDictionary<int, WorldCupAward> WorldCupAwardMap = new SafeDictionary<int, WorldCupAward>();
    public static List<WorldCupTeamBase> WorldCupTeamBaseList = new List<WorldCupTeamBase>();
    public static SafeDictionary<int, WorldCupTeamBase> WorldCupTeamBaseMap = new SafeDictionary<int, WorldCupTeamBase>();
    public static List<WorldCupFinalGuess> WorldCupFinalGuessList = new List<WorldCupFinalGuess>();
    public static SafeDictionary<int, WorldCupFinalGuess> WorldCupFinalGuessMap = new SafeDictionary<int, WorldCupFinalGuess>();
    public static List<HeadFrameBase> HeadFrameBaseList = new List<HeadFrameBase>();
    public static List<FullReachNotice> FullReachNoticeList = new List<FullReachNotice>();
    public static CsvDataCache<int, TaskLimitBase> TaskLimitBaseMap = new CsvDataCache<int, TaskLimitBase>();
    public static CsvDataCache<int, TaskLimitDetail> TaskLimitDetailMap = new CsvDataCache<int, TaskLimitDetail>();
    public static List<FamilyTree> FamilyTreeList = new List<FamilyTree>();
    public static List<FamilySubline> FamilySublineList = new List<FamilySubline>();
    public static List<GeneBase> GeneBaseList = new List<GeneBase>();
    public static List<GeneCross> GeneCrossList = new List<GeneCross>();
    public static List<GeneUpStar> GeneUpStarList = new List<GeneUpStar>();
    public static List<GeneUpgrade> GeneUpgradeList = new List<GeneUpgrade>();
    public static List<GoddessPartyQuestionBank> GoddessPartyQuestionBankList = new List<GoddessPartyQuestionBank>();
    public static CsvDataCache<int, HorseRace> HorseRaceMap = new CsvDataCache<int, HorseRace>();
    public static List<GoddnessDateXuanyao> GoddnessDateXuanyaoList = new List<GoddnessDateXuanyao>();
    public static SafeDictionary<int, GoddnessDateXuanyao> GoddnessDateXuanyaoMap = new SafeDictionary<int, GoddnessDateXuanyao>();
    public static List<GoddnessDateQuestion> GoddnessDateQuestionList = new List<GoddnessDateQuestion>();
    public static SafeDictionary<int, GoddnessDateQuestion> GoddnessDateQuestionMap = new SafeDictionary<int, GoddnessDateQuestion>();
    public static List<GoddessYifu> GoddessYifuList = new List<GoddessYifu>();
    public static List<GoddessYifuDetail> GoddessYifuDetailList = new List<GoddessYifuDetail>();
    public static List<GuessBase> GuessBaseList = new List<GuessBase>();
    public static List<RewardCond> RewardCondList = new List<RewardCond>();
    public static List<TaskWeekBase> TaskWeekBaseList = new List<TaskWeekBase>();
    public static CsvDataCache<int, ActiveModelBase> ActiveModelBaseMap = new CsvDataCache<int, ActiveModelBase>();
    public static List<EventWanfaBase> EventWanfaBaseList = new List<EventWanfaBase>();
    public static List<EventWanfaSub> EventWanfaSubList = new List<EventWanfaSub>();
    public static List<PkEquipTupo> PkEquipTupoList = new List<PkEquipTupo>();
    public static List<PkEquipTupoEffect> PkEquipTupoEffectList = new List<PkEquipTupoEffect>();
    public static List<GangBattleRandScene> GangBattleRandSceneList = new List<GangBattleRandScene>();
    public static List<ActTollgate> ActTollgateList = new List<ActTollgate>();
    public static List<TuJianNewBase> TuJianNewBaseList = new List<TuJianNewBase>();
    public static SafeDictionary<int, TuJianNewBase> TuJianNewBaseMap = new SafeDictionary<int, TuJianNewBase>();
    public static List<TuJianNewUpgrade> TuJianNewUpgradeList = new List<TuJianNewUpgrade>();
    public static List<TuJianJiBan> TuJianJiBanList = new List<TuJianJiBan>();
    public static SafeDictionary<int, TuJianJiBan> TuJianJiBanMap = new SafeDictionary<int, TuJianJiBan>();
    public static List<TuJianJiBanUpgrade> TuJianJiBanUpgradeList = new List<TuJianJiBanUpgrade>();
    public static List<AvatarSuitBase> AvatarSuitBaseList = new List<AvatarSuitBase>();
    public static CsvDataCache<int, PassportAchieve> PassportAchieveMap = new CsvDataCache<int, PassportAchieve>();


    /// <summary>
    /// Returns true when DB has a field named name+"Map", checked first, or else name+"List". For
    /// example, "VipBase" matches through VipBaseMap, while "DailyActive" matches only through
    /// DailyActiveList. The argument is cast to string, so a non-string value throws
    /// InvalidCastException.
    /// </summary>
    public static bool HasCSV(object type_name)
    {
        if (TypeUtils.GetFieldEx(typeof(DB), (string)type_name + "Map") != null)
            return true;

        if (TypeUtils.GetFieldEx(typeof(DB), (string)type_name + "List") != null)
            return true;

        return false;
    }

    /// <summary>
    /// Returns a per-row parser for the two table names that have one and null for any other name.
    /// ParseAndInitCsvData passes the result straight to CSV.Deserialize.
    /// </summary>
    static CSV.ParseLineDelegate GetParseHandler(object type_name)
    {
        CSV.ParseLineDelegate line_parser = null;

        // Exact, case-sensitive comparisons. The two checks are independent and at most one can
        // match a given name.
        if ((string)type_name == "SceneAoi")
            line_parser = Parse_SceneAoi;

        if ((string)type_name == "RandRewardPackBase")
            line_parser = Parse_RandRewardPackBase;

        return line_parser;
    }

    /// <summary>
    /// Builds a SceneAoi from a fixed column order, columns 0 through 10, so each row needs at
    /// least 11 cells. int.Parse throws FormatException on an empty or non-numeric cell, so one bad
    /// cell stops the row.
    /// </summary>
    static object Parse_SceneAoi(List<string> data)
    {
        SceneAoi obj = new SceneAoi();

        obj.id = int.Parse(data[0]);
        obj.type = int.Parse(data[1]);
        obj.class_id = int.Parse(data[2]);
        obj.scene_id = int.Parse(data[3]);
        // float.Parse follows the current culture. Under a locale that uses ',' as its decimal
        // separator, a cell written with '.' can read differently.
        obj.direction = float.Parse(data[4]);
        obj.x = float.Parse(data[5]);
        obj.y = float.Parse(data[6]);
        obj.patro_ways = ConvertUtils.ChangeType4Csv_ArrayList(data[7], false);
        obj.phase_id = int.Parse(data[8]);
        obj.caller_prof = int.Parse(data[9]);
        obj.zhenying = int.Parse(data[10]);

        return obj;
    }

    /// <summary>
    /// Reads columns 0, 1, 2, 4, 5, 6, 8 and 9 by position and does not read columns 3 and 7. A row
    /// still needs at least 10 cells, or reading data[9] throws ArgumentOutOfRangeException.
    /// </summary>
    static object Parse_RandRewardPackBase(List<string> data)
    {
        RandRewardPackBase obj = new RandRewardPackBase();

        obj.id = int.Parse(data[0]);
        obj.group_id = int.Parse(data[1]);
        obj.prof = int.Parse(data[2]);
        obj.equip_id = int.Parse(data[4]);
        obj.equip_num = int.Parse(data[5]);
        obj.proba = int.Parse(data[6]);
        obj.scene_id = int.Parse(data[8]);
        obj.proba_fake = int.Parse(data[9]);

        return obj;
    }

    /// <summary>
    /// Area id this build keeps. It is set when the first filtered table loads and reused for every
    /// later one, and IsMatchAreaId compares each row's second field against it.
    /// </summary>
    static string s_filter_area_id;

    // 临时过滤
    static void FilterAreaId(List<string> list)
    {
        // Compacts the row list in place. Rows 0 and 1 are always kept, and from row 2 on only
        // rows accepted by IsMatchAreaId stay. A list of two rows or fewer is returned unchanged.
        int count = list.Count;
        if (count <= 2)
            return;

        // Row 1 is treated as the header. The filter runs only when that row contains "AreaId"
        // somewhere, but the area value is always read from each row's second column.
        string text = list[1];
        if (text.IndexOf("AreaId") < 0)
            return;

        // 从第二行开始 移除不匹配的行
        int k = 2;
        // Two-index compaction: i scans every data row and k is the next write slot, so kept rows
        // keep their order. Example with rows 2, 3 and 4 where only 2 and 4 match: row 2 stays in
        // slot 2, row 4 moves to slot 3, and k ends at 4. RemoveRange(4, 1) then drops the stale
        // tail.
        for (int i = 2; i < count; ++i)
        {
            string line = list[i];
            if (IsMatchAreaId(line))
            {
                list[k++] = line;
                continue;
            }
        }

        // 移除多余的行
        list.RemoveRange(k, count - k);
    }

    /// <summary>
    /// Takes the text between the first and second comma as the row's area field. With no comma at
    /// all, or no second comma, end is -1 and length is negative. An empty field gives length 0.
    /// All three cases keep the row, so rows without an area restriction pass.
    /// </summary>
    static bool IsMatchAreaId(object line)
    {
        string text = (string)line;

        int start = text.IndexOf(',') + 1;
        int end = text.IndexOf(',', start);
        int length = end - start;
        if (length <= 0)
            return true;

        // Cheap substring test first. If the area id appears nowhere in the field, the row is
        // dropped without splitting.
        int ib = text.IndexOf(s_filter_area_id, start, length);
        if (ib < 0)
            return false;

        // Substring hits are confirmed against whole '|'-separated entries. Area "7" keeps a row
        // whose field is "3|7", but not one whose field is "17", even though "17" passed the
        // substring test.
        string[] range_list = text.Substring(start, length).Split(new char[] { '|' });
        return Array.IndexOf<string>(range_list, s_filter_area_id) >= 0;
    }

    /// <summary>
    /// Only the table names listed in the switch go through area filtering. A null name or any
    /// other name returns false and loads unfiltered.
    /// </summary>
    static bool IsNeedFilterAreaId(object type_name)
    {
        string text = (string)type_name;
        if (text == null)
            return false;

        switch (text)
        {
            case "AvatarSuitBase":
            case "BabelQuestionBase":
            case "BestTeamReward":
            case "BestTeamSupport":
            case "BufferBase":
            case "CoinDozerBase":
            case "EquipBSBase":
            case "EquipBase":
            case "EquipCBBase":
            case "EquipDJBase":
            case "EquipEffectBase":
            case "EquipJinglianBase":
            case "EquipRuneBase":
            case "EquipSQBase":
            case "EquipSpiritBase":
            case "EquipSuitBase":
            case "EquipTowStarBase":
            case "EquipYLBase":
            case "EventWanfaBase":
            case "FakePlayerAction":
            case "FakePlayerNick":
            case "GoddnessDateQuestion":
            case "GoddnessDateXuanyao":
            case "GuideTipsConfig":
            case "MasterSkill":
            case "NameCommon":
            case "QihunBase":
                return true;
        }

        return false;
    }

    // type_name - DB类型名
    // text - CSV文件内容
    public static void ParseAndInitCsvData(object type_name, object text)
    {
        // The global CSV value converter is set on every call before any parsing, so both the List
        // path and the CsvDataCache path below use ConvertUtils.ChangeType4Csv.
        CSV.ChangeTypeHandler = ConvertUtils.ChangeType4Csv;

        // 检索先
        FieldInfoEx list_field = TypeUtils.GetFieldEx(typeof(DB), (string)type_name + "List");
        // Both fields are looked up first. The List field decides whether rows are deserialized,
        // and the Map field is either the id index for that List or, when there is no List, the
        // CsvDataCache to parse into. If neither field exists, the method returns without storing
        // anything, even after filtering.
        FieldInfoEx map_field = TypeUtils.GetFieldEx(typeof(DB), (string)type_name + "Map");

        IList list = null;
        // Stays null unless area filtering ran. A non-null value tells both paths below to use the
        // rows already split and filtered instead of the raw text.
        List<string> line_list = null;

        // 过滤某些表 不通过平台的标识
        if (IsNeedFilterAreaId(type_name))
        {
            // 默认班添加客户端数据
            if (s_filter_area_id == null)
            {
                // Read from BuilderConfig.area_id only while the cached value is null, so later
                // filtered tables reuse the first value. A leading two-character "#区" is cut off,
                // so "#区5" becomes "5" before any row is compared.
                s_filter_area_id = BuilderConfig.area_id;

                // 去掉#区字
                if (s_filter_area_id.StartsWith("#区"))
                    s_filter_area_id = s_filter_area_id.Substring(2);
            }

            // 进行标准CSV解析解出列表
            line_list = CSV.ParseFile((string)text);
            // Row counts before and after filtering go to the info log. When the header is
            // present, the two header rows always survive, so a table that lost every data row
            // logs its original count followed by 2.
            int count_before = line_list.Count;

            FilterAreaId(line_list);
            int count_after = line_list.Count;

            Log.LogInfo("FilterAreaId - area[{0}] DB[{1}] {2} -> {3}", s_filter_area_id, type_name, count_before, count_after);
        }

        // List path. The entity type is the List field's generic argument, for example
        // DailyActiveInfo for DailyActiveList, so the table name need not equal the type name.
        // GetParseHandler may supply a row parser for this table.
        if (list_field != null)
        {
            // 试着反射内部类型
            Type entity_type = list_field.FieldType.GetGenericArguments()[0];

            // 针对不同的CSV，指定不同变量转换函数
            CSV.ParseLineDelegate line_parser = GetParseHandler(type_name);

            // Uses the raw text when no filtering happened and the filtered rows otherwise. Both
            // calls get the same entity type and optional row parser.
            if (line_list == null)
                list = CSV.Deserialize((string)text, entity_type, line_parser);
            else
                list = CSV.Deserialize(line_list, entity_type, line_parser);

            // The static field is set to the list CSV.Deserialize returned, replacing the list
            // created by the field initializer. Code that saved a reference to the earlier list
            // object keeps seeing that object, not the new rows.
            list_field.SetValue(null, list);

            // A List with no Map partner, such as EquipZBBaseList, is finished here. Its rows are
            // indexed only if a PostLoad method does it later.
            if (map_field == null)
                return;

            // 这里将区分各种类型的DB，并添加索引
            ISafeDictionary dict = map_field.GetValue(null) as ISafeDictionary;

            // Only an ISafeDictionary Map can be filled by id from the List. For any other Map
            // value, an error is logged and the List stays loaded but unindexed.
            if (dict == null)
            {
                Log.LogError("ORM - DB[{0}]Map invalid, dont know which key to use.", type_name);
                return;
            }

            // The index is cleared first, so a reload does not keep entries from the previous
            // rows. Each row is then added under its "id" field, which must hold an int, because
            // unboxing with (int) throws InvalidCastException for any other boxed type.
            dict.Clear();
            FieldInfoEx indexItem = TypeUtils.GetFieldEx(entity_type, "id");
            // Rows are added in List order. For example, VipBaseList rows with ids 1 and 2 become
            // VipBaseMap[1] and VipBaseMap[2].
            foreach (var item in (IEnumerable)list)
            {
                int value = (int)indexItem.GetValue(item);
                dict.Add(value, item);
            }

            return;
        }

        // With no List, the only remaining target is the Map, which must hold a CsvDataCache.
        if (map_field == null)
            return;

        // Rows are split here only when the filter step has not already split them.
        if (line_list == null)
            line_list = CSV.ParseFile((string)text);

        ICsvDataCache cache = map_field.GetValue(null) as ICsvDataCache;

        // Reached when the Map field's value is not an ICsvDataCache, for example a SafeDictionary
        // with no List partner. An error is logged and nothing is stored.
        if (cache == null)
        {
            Log.LogError("ParseCsv - not found DB[{0}]Map | DB[{0}]List field", type_name);
            return;
        }

        // Clear is called before Parse on every load, matching the clear-then-fill order the List
        // path uses for its id index.
        cache.Clear();
        cache.Parse(line_list);
    }

    /// <summary>
    /// Appends a "[title] count" line and then every row, indented by two spaces, to the caller's
    /// StringBuilder. When output is true, the whole builder goes to Unity's error log, including
    /// anything it held before. Both builder and title arrive as object, and builder is cast, so a
    /// non-StringBuilder value throws InvalidCastException.
    /// </summary>
    static void DumpCsv(object sb, object title, List<string> line_list, bool output)
    {
        StringBuilder builder = (StringBuilder)sb;
        builder.AppendFormat("[{0}] {1}\n", title, line_list.Count);

        foreach (var text in line_list)
        {
            builder.Append("  ");
            builder.AppendLine(text);
        }

        if (output)
            UnityEngine.Debug.LogError(builder.ToString());
    }

    //-----------------------------[保证加载顺序 after CSV deserialize]-----------------------------

    static bool _init_select_role;

    /// <summary>
    /// Must run after the equip and scene tables are deserialized. The flag is set before any work,
    /// so a call made too early marks the step done with nothing added.
    /// </summary>
    public static void PostLoad_SelectRole()
    {
        // Nothing in this class resets the flag, so the step runs at most once per process even if
        // role selection happens again.
        if (_init_select_role)
            return;
        _init_select_role = true;

        Log.LogGameState("  DB.PostLoad_SelectRole");

        // Adds ZB and CB rows to the shared EquipBaseMap by id. The other equip kinds are added in
        // PostLoad_EnterGame, so id lookups for them fail until that step has run.
        foreach (EquipZBBase item in EquipZBBaseList)
            EquipBaseMap.Add(item.id, item);

        foreach (EquipCBBase item in EquipCBBaseList)
            EquipBaseMap.Add(item.id, item);

        // Applies scene overrides from OpeActSceneBase rows. A row whose id is not a SceneBaseMap
        // key is skipped.
        for (int index = 0; index < OpeActSceneBaseList.Count; ++index)
        {
            OpeActSceneBase openbase = OpeActSceneBaseList[index];
            if (!SceneBaseMap.HasKey(openbase.id))
                continue;

            SceneBase scenebase = SceneBaseMap[openbase.id];

            // Only a positive res_id or a non-empty res_name overrides, so a row can change just
            // one of the two. The SceneBase object is changed in place, so every holder of it sees
            // the new values.
            if (openbase.res_id > 0)
                scenebase.res_id = openbase.res_id;

            if (!string.IsNullOrEmpty(openbase.res_name))
                scenebase.res_name = openbase.res_name;
        }
    }

    static bool _init_create_role;

    public static void PostLoad_CreateRole()
    {
        // Guarded like the other PostLoad steps: the flag is set before the work, so a second call
        // returns at once without rebuilding.
        if (_init_create_role)
            return;
        _init_create_role = true;

        Log.LogGameState("  DB.PostLoad_CreateRole");

        foreach (SkillDetail item in SkillDetailList)
        {
            // The inner level map is created the first time a skill_id appears.
            if (!SkillDetailDict.ContainsKey(item.skill_id))
                SkillDetailDict[item.skill_id] = new Dictionary<int, SkillDetail>();

            // Indexer assignment, so a repeated (skill_id, skill_level) pair keeps the later row.
            // For example, two rows for skill 10 level 1 leave SkillDetailDict[10][1] pointing at
            // the second row.
            SkillDetailDict[item.skill_id][item.skill_level] = item;
        }
    }

    static bool _init_enter_game;

    public static void PostLoad_EnterGame()
    {
        // Runs at most once. It must follow loading of every table it reads, because the flag is
        // set before any of the grouping below.
        if (_init_enter_game)
            return;
        _init_enter_game = true;

        Log.LogGameState("  DB.PostLoad_EnterGame");

        // Continues filling EquipBaseMap, which PostLoad_SelectRole also writes.
        foreach (EquipBSBase item in EquipBSBaseList)
            EquipBaseMap.Add(item.id, item);

        // Every DJ row goes into EquipBaseMap before the sort check, so rows with other
        // equip_sort_id values are still found by id. Only rows with equip_sort_id 2101 are also
        // grouped by function_type.
        foreach (EquipDJBase item in EquipDJBaseList)
        {
            EquipBaseMap.Add(item.id, item);

            List<EquipBase> list;

            if (item.equip_sort_id != 2101)
                continue;

            // TryGetValue, then write back. A new list is stored the first time a key appears, and
            // an existing list is stored again unchanged, so rows keep their source order within
            // each group. The loops below reuse this pattern.
            if (!EquipDJFuncTypeMapList.TryGetValue(item.function_type, out list))
                list = new List<EquipBase>();

            list.Add(item);
            EquipDJFuncTypeMapList[item.function_type] = list;
        }

        foreach (EquipBWBase item in EquipBWBaseList)
            EquipBaseMap.Add(item.id, item);

        foreach (EquipSpiritBase item in EquipSpiritBaseList)
            EquipBaseMap.Add(item.id, item);

        foreach (EquipTowStarBase item in EquipTowStarBaseList)
            EquipBaseMap.Add(item.id, item);

        foreach (EquipRuneBase item in EquipRuneBaseList)
            EquipBaseMap.Add(item.id, item);

        foreach (EquipSQBase item in EquipSQBaseList)
            EquipBaseMap.Add(item.id, item);

        foreach (EquipHTBase item in EquipHTBaseList)
            EquipBaseMap.Add(item.id, item);

        foreach (EquipYLBase item in EquipYLBaseList)
            EquipBaseMap.Add(item.id, item);

        // goddess_id → GoddessMakeup rows, using the same grouping pattern.
        foreach (GoddessMakeup item in GoddessMakeupList)
        {
            List<GoddessMakeup> list;
            if (!GoddessMakeupDict.TryGetValue(item.goddess_id, out list))
                list = new List<GoddessMakeup>();

            list.Add(item);
            GoddessMakeupDict[item.goddess_id] = list;
        }

        // ope_active_type → OpeActiveDetail rows, in OpeActiveDetailList order.
        for (int index = 0; index < OpeActiveDetailList.Count; ++index)
        {
            int type = OpeActiveDetailList[index].ope_active_type;
            List<OpeActiveDetail> list;
            if (!OpeActiveDict.TryGetValue(type, out list))
                list = new List<OpeActiveDetail>();
            list.Add(OpeActiveDetailList[index]);
            OpeActiveDict[type] = list;
        }

        // shop_child_type → ShopEquip rows. For example, rows with child types 3, 5 and 3 give
        // ShopEquipDic[3] holding the first and third rows, and ShopEquipDic[5] holding the
        // second.
        for (int index = 0; index < ShopEquipList.Count; ++index)
        {
            int shop_child_type = ShopEquipList[index].shop_child_type;
            List<ShopEquip> list;
            if (!ShopEquipDic.TryGetValue(shop_child_type, out list))
                list = new List<ShopEquip>();
            list.Add(ShopEquipList[index]);

            ShopEquipDic[shop_child_type] = list;
        }

        // Uses Add keyed by level rather than id, so AvatarUpgradeLevelMap answers lookups by
        // upgrade level.
        for (int index = 0; index < AvatarUpgradeBaseList.Count; ++index)
            AvatarUpgradeLevelMap.Add(AvatarUpgradeBaseList[index].level, AvatarUpgradeBaseList[index]);

        // troop_id → PetTroopEffectBase rows, in list order.
        for (int index = 0; index < PetTroopEffectBaseList.Count; ++index)
        {
            int troop_id = PetTroopEffectBaseList[index].troop_id;
            List<PetTroopEffectBase> list;
            if (!PetTroopEffectDict.TryGetValue(troop_id, out list))
                list = new List<PetTroopEffectBase>();

            list.Add(PetTroopEffectBaseList[index]);

            PetTroopEffectDict[troop_id] = list;
        }
    }

    /// <summary>
    /// Returns attack_type → enemy_mat_type → sound_id, built from HitSoundConfigList on the first
    /// call.
    /// </summary>
    public static Dictionary<int, Dictionary<int, int>> GetHitSoundConfig()
    {
        // The map is built only while the field is null, and later calls return the same object.
        // Rows added to HitSoundConfigList afterwards are not picked up, and a call made before
        // the list loads caches an empty map.
        if (HitSoundDetailMap == null)
        {
            HitSoundDetailMap = new Dictionary<int, Dictionary<int, int>>();

            foreach (HitSoundConfig item in HitSoundConfigList)
            {
                if (!HitSoundDetailMap.ContainsKey(item.attack_type))
                    HitSoundDetailMap[item.attack_type] = new Dictionary<int, int>();

                // Indexer assignment, so a repeated (attack_type, enemy_mat_type) pair keeps the
                // later sound_id.
                HitSoundDetailMap[item.attack_type][item.enemy_mat_type] = item.sound_id;
            }
        }

        return HitSoundDetailMap;
    }

    // 按类型取的数据表, 每种一份
    static Dictionary<Type, object> _tables = new Dictionary<Type, object>();

    /// <summary>
    /// Returns one shared instance per type T, stored in _tables. The first call for a type builds
    /// it with new T(), and later calls return that same object. Nothing in this class removes an
    /// entry, so each instance lasts for the rest of the process.
    /// </summary>
    public static T Get<T>() where T : new()
    {
        object table;
        if (!_tables.TryGetValue(typeof(T), out table))
        {
            table = new T();
            _tables[typeof(T)] = table;
        }
        // The cast cannot fail, because the only value stored under typeof(T) is a T created
        // above.
        return (T)table;
    }
}
