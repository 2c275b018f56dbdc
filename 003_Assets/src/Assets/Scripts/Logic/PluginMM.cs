/*
 * Keeps one shared instance of each game feature controller in a public static field, so any code
 * can reach a module by name. It also sends lifecycle events (app start, restart, first scene
 * entry, day change) to every module in ModuleBase.ModuleList. Each broadcast calls the same hook
 * on every list entry in list order and wraps each call in its own try/catch, so an exception in
 * one module goes to MyExpception.HandleException and the remaining modules still get the event.
 * Only the app-start broadcast is a coroutine: it can pause between modules when the frame's time
 * budget runs out, and it raises is_init_app only after the last module. Small helpers sit
 * alongside: an OK-only message box, starting an enumerator through Task.Run, and turning seconds
 * into a millisecond wait value.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 模块管理.
/// </summary>
static class PluginMM
{
    /// <summary>
    /// Every field below is created by a static field initializer, and C# runs these in declaration
    /// order. The fields are public and not readonly, so any caller can replace an instance, and
    /// code that kept the old reference goes on using it. This lowercase timer is a TimerControl
    /// and is a different object from the ServerClock field Timer further down, whose name differs
    /// only in case.
    /// </summary>
    public static TimerControl timer = new TimerControl();
    public static NetworkControl network = new NetworkControl();
    public static PluginLoaderControl plugin_loader = new PluginLoaderControl();
    public static PluginReportControl plugin_report = new PluginReportControl();
    public static AutoPlayControl autoPlay = new AutoPlayControl();
    public static env environment = new env(); // 自动刷级的运行环境
    public static PluginHooks hooks = new PluginHooks(); // 任务脚本对游戏的调用
    public static MainUIControl mainui = new MainUIControl();
    public static RoleControl role = new RoleControl();
    public static PlayerActionControl player_action = new PlayerActionControl();
    public static OtherRoleControl other_role = new OtherRoleControl();
    public static SkillControl skill = new SkillControl();
    public static CounterControl counter = new CounterControl();
    public static RoomControl room = new RoomControl();
    public static FuncOpenControl func_open = new FuncOpenControl();
    public static SystemControl system = new SystemControl();
    public static FuncPreviewControl func_preview = new FuncPreviewControl();
    public static LowFpsControl low_fps = new LowFpsControl();
    public static GlobalCharmControl global_charm = new GlobalCharmControl();
    public static ShenBingControl shenbing = new ShenBingControl();
    public static RatingControl rating = new RatingControl();
    public static MineralWarControl minera_war = new MineralWarControl();
    public static MineralWarSceneControl minera_war_scene = new MineralWarSceneControl();
    public static SelectRoleControl select_role = new SelectRoleControl();
    public static CreateRoleControl create_role = new CreateRoleControl();
    public static SceneControl scene = new SceneControl();
    public static CameraControl camera = new CameraControl();
    public static ObjectControl obj = new ObjectControl();
    public static FightControl fight = new FightControl();
    public static MainRoleControl mainRole = new MainRoleControl();
    public static SmallMapControl small_map = new SmallMapControl();
    public static LaserTowerControl laser_tower = new LaserTowerControl();
    public static FirePathControl fire_path = new FirePathControl();
    public static DrugPathControl drug_path = new DrugPathControl();
    public static PathGuideControl path_guide = new PathGuideControl();
    public static StaticObjControl static_obj = new StaticObjControl();
    public static ScenarioSceneControl scenario_scene = new ScenarioSceneControl();
    public static QiYuControl qiyu = new QiYuControl();
    public static MainCityControl mainCity = new MainCityControl();
    public static DefaultSceneControl2 default_scene = new DefaultSceneControl2();
    public static EquipControl equipControl = new EquipControl();
    public static PackageControl packageControl = new PackageControl();
    public static EquipBarControl equipBarControl = new EquipBarControl();
    public static PetControl pet = new PetControl();
    public static PetEquipControl petEquipControl = new PetEquipControl();
    public static ItemControl item = new ItemControl();
    public static PetBaowuChipControl petBaowuChipControl = new PetBaowuChipControl();
    public static PetStrongControl pet_strong_ctrl = new PetStrongControl();
    public static BaowuUpgradeControl baowu_upgrade_ctrl = new BaowuUpgradeControl();
    public static PetSpriteGuardControl pet_sprite_guard = new PetSpriteGuardControl();
    public static ServerMsgControl serverMsgControl = new ServerMsgControl();
    public static GMTControl gmt = new GMTControl();
    public static ChatControl chat = new ChatControl();
    public static BabelControl babel = new BabelControl();
    public static VoiceChatControl voice_chat = new VoiceChatControl();
    public static GlobalPkControl globak_pk = new GlobalPkControl();
    public static DynamicGlobalPkControl dynamic_pk = new DynamicGlobalPkControl();
    public static TeamControl team = new TeamControl();
    public static WanfaMainControl wanfa = new WanfaMainControl();
    public static ArenaControl arena = new ArenaControl();
    public static PetJitanControl petJitanCtrl = new PetJitanControl();
    public static PetXianjiControl petXianjiCtrl = new PetXianjiControl();
    public static GetPetControl getPet = new GetPetControl();
    public static BaowuExchangeControl bw_exchange = new BaowuExchangeControl();
    public static ActivityMainControl activityMainCtrl = new ActivityMainControl();
    public static EquipStrongControl equip_strong_ctrl = new EquipStrongControl();
    public static EquipJewelControl equip_jewel_ctrl = new EquipJewelControl();
    public static EquipChaosControl equip_chaos_ctrl = new EquipChaosControl();
    public static TollgateControl tollgate = new TollgateControl();
    public static OutdoorControl outdoor = new OutdoorControl();
    public static OutdoorBenfuControl outdoor_benfu = new OutdoorBenfuControl();
    public static ScenarioControl scenario = new ScenarioControl();
    public static BaowuQiangduoControl petchip = new BaowuQiangduoControl();
    public static SublineControl subline = new SublineControl();
    public static DHHTollgateControl dhh_tollgate = new DHHTollgateControl();
    public static TujianControl tujian = new TujianControl();
    public static TaskControl task = new TaskControl();
    public static TaskGuideControl task_guide = new TaskGuideControl();
    public static TollgateMainControl tollgate_ui_main = new TollgateMainControl();
    public static StarControl star = new StarControl();
    public static ChatSysControl chat_sys = new ChatSysControl();
    public static SceneBufferControl scenebuffer = new SceneBufferControl();
    public static RewardControl reward_ctrl = new RewardControl();
    public static LinWeiTaskControl linwei_task = new LinWeiTaskControl();
    public static OutDoorBossControl outdoor_boss = new OutDoorBossControl();
    public static GangWarControl gang_war = new GangWarControl();
    public static GangWarBossControl gang_war_boss = new GangWarBossControl();
    public static ZuoqiControl zuoqi = new ZuoqiControl();
    public static qishiControl qishi = new qishiControl();
    public static WingControl wing = new WingControl();
    public static GangControl gang = new GangControl();
    public static GangBattleNewControl gangbattlenew = new GangBattleNewControl();
    public static GangSkillControl gangskill = new GangSkillControl();
    public static GangStorageControl gangstorage = new GangStorageControl();
    public static ShopControl shop = new ShopControl();
    public static TradeControl trade = new TradeControl();
    public static SlaveControl slave = new SlaveControl();
    public static G3v3Control g3v3 = new G3v3Control();
    public static G2v2Control g2v2 = new G2v2Control();
    public static FightCountControl fightcount = new FightCountControl();
    public static ReliveControl relive = new ReliveControl();
    public static GoddessControl goddess = new GoddessControl();
    public static DailyTaskControl dailytask = new DailyTaskControl();
    public static TargetControl target = new TargetControl();
    public static ToplistControl toplist = new ToplistControl();
    public static StrongControl strong = new StrongControl();
    public static MallControl mall = new MallControl();
    /// <summary>
    /// Starts false and is set to true only at the end of FireOnAppInit, after every module's
    /// OnAppInit has been called. Nothing in this class sets it back, so a later FireOnRestart
    /// leaves it true.
    /// </summary>
    public static bool is_init_app;
    public static BossHomeControl bosshome = new BossHomeControl();
    public static BossHomePreControl bosshome_pre = new BossHomePreControl();
    public static EmpireWarControl empire = new EmpireWarControl();
    public static EmpirePreControl empire_pre = new EmpirePreControl();
    public static SafeModeControl safe_mode = new SafeModeControl();
    public static OpeActivityControl opeActivity = new OpeActivityControl();
    public static Notice2Control notice2 = new Notice2Control();
    public static TitleControl title = new TitleControl();
    public static VipControl vip = new VipControl();
    public static GangdragonControl gangdragon = new GangdragonControl();
    public static CoinDozerControl coindozer = new CoinDozerControl();
    public static InviteCodeControl invite_code = new InviteCodeControl();
    public static RewardSpecialControl reward_special = new RewardSpecialControl();
    public static OldPlayerControl old_player = new OldPlayerControl();
    public static ActivationCodeControl act_code = new ActivationCodeControl();
    public static SdkToolControl sdktool = new SdkToolControl();
    public static VoucherControl voucher = new VoucherControl();
    public static LuckycatControl luckycat = new LuckycatControl();
    public static FriendControl friend = new FriendControl();
    public static BlackFriendControl blackfriend = new BlackFriendControl();
    public static RoleAppearControl role_appear = new RoleAppearControl();
    public static OpeActivityCommControl ope_act_comm = new OpeActivityCommControl();
    public static FacebookControl facebook = new FacebookControl();
    public static SignControl sign = new SignControl();
    public static RedFlagControl redflag = new RedFlagControl();
    public static ServerInfoControl server_info = new ServerInfoControl();
    public static QiYueControl qiyue = new QiYueControl();
    public static LoversControl lovers = new LoversControl();
    public static JiebiaoControl jiebiao = new JiebiaoControl();
    public static VoucherGiftControl vouchergift = new VoucherGiftControl();
    public static MojieControl mojie = new MojieControl();
    public static NiuDanControl niudan = new NiuDanControl();
    public static MoriControl mori = new MoriControl();
    public static MoriPreControl mori_pre = new MoriPreControl();
    public static globalArenaControl globalarena = new globalArenaControl();
    public static WeddingSceneControl wedding_scene = new WeddingSceneControl();
    public static WeddingControl wedding = new WeddingControl();
    public static LuckgoddessControl luckGoddess = new LuckgoddessControl();
    public static UndercroftControl undercroft = new UndercroftControl();
    public static MatchEggControl matchegg = new MatchEggControl();
    public static RedGoddessControl redgoddess = new RedGoddessControl();
    public static LovertitleControl lovertitle = new LovertitleControl();
    public static LoverRingControl loverring = new LoverRingControl();
    public static TwostarControl twostar = new TwostarControl();
    public static DragonControl dragon = new DragonControl();
    public static DragonStampControl dragon_stamp = new DragonStampControl();
    public static GoddessXianjiControl goddess_xianji = new GoddessXianjiControl();
    public static LoveTaskControl love_task = new LoveTaskControl();
    public static RuneControl rune = new RuneControl();
    public static BestTeamControl best_team = new BestTeamControl();
    public static FengbeiControl fengbei = new FengbeiControl();
    public static BT_CSControl bt_cs = new BT_CSControl();
    public static BT_JSControl bt_js = new BT_JSControl();
    public static HerosControl heros = new HerosControl();
    public static ShengqiControl shengqi = new ShengqiControl();
    public static MHunterControl mhunter = new MHunterControl();
    public static HerowayControl heroway = new HerowayControl();
    public static HerowayFightControl herowayfight = new HerowayFightControl();
    public static PetShengeControl pet_shenge = new PetShengeControl();
    public static SecretOrderControl secretorder = new SecretOrderControl();
    public static AchieveControl achieve = new AchieveControl();
    public static RouteActivityControl route_act = new RouteActivityControl();
    public static DirectionalGiftControl direct_gift = new DirectionalGiftControl();
    public static BianshenControl bianshen = new BianshenControl();
    public static ShengYuControl sheng_yu = new ShengYuControl();
    public static ShengyuPreControl shengyu_pre = new ShengyuPreControl();
    public static TreemessageControl treemessage = new TreemessageControl();
    public static DHHFruitControl dhh_fruit = new DHHFruitControl();
    public static ShootControl shoot = new ShootControl();
    public static WishTreeControl wish_tree = new WishTreeControl();
    public static TollgateBXControl tollgate_bx = new TollgateBXControl();
    public static YueQiControl yue_qi = new YueQiControl();
    public static ChoiceQuestionControl choicequs = new ChoiceQuestionControl();
    public static RotaryScoreControl rotary_score = new RotaryScoreControl();
    public static StorageControl storage = new StorageControl();
    public static ShengyuanControl shengyuan = new ShengyuanControl();
    public static LabaControl laba = new LabaControl();
    public static ChristmasControl christmas = new ChristmasControl();
    public static XunLongControl xunlong = new XunLongControl();
    public static XunLongPreControl xunlong_pre = new XunLongPreControl();
    public static YalongControl yalong = new YalongControl();
    public static DoubleSignControl doublesign = new DoubleSignControl();
    public static GangTutengControl gangtuteng = new GangTutengControl();
    public static GuangGaoControl guanggao = new GuangGaoControl();
    public static SceneWeatherControl weather = new SceneWeatherControl();
    public static ZhanbuControl zhanbu = new ZhanbuControl();
    public static ShengBeiControl shengbei = new ShengBeiControl();
    public static ShengBeiPreControl shengbeipre = new ShengBeiPreControl();
    public static WorldCupControl worldcup = new WorldCupControl();
    public static JunbeiControl junbei = new JunbeiControl();
    public static JunbeiPreControl junbeipre = new JunbeiPreControl();
    public static GangBossSceneControl gangbossscene = new GangBossSceneControl();
    public static LimitTaskControl limittask = new LimitTaskControl();
    public static JiaZuControl jiazu = new JiaZuControl();
    public static JiazuBattlePreControl jiazubattlepre = new JiazuBattlePreControl();
    public static JiazuBattleControl jiazubattle = new JiazuBattleControl();
    public static GeneControl gene = new GeneControl();
    public static NvshenPartyControl party = new NvshenPartyControl();
    public static NvshenPartyPreControl partypre = new NvshenPartyPreControl();
    public static HorseRaceControl horse_race = new HorseRaceControl();
    public static WineControl opewine = new WineControl();
    public static PetenvControl petenv = new PetenvControl();
    public static CardsChestControl cardschest = new CardsChestControl();
    public static VoucherBackControl voucherback = new VoucherBackControl();
    public static FightPassControl fightpass = new FightPassControl();
    public static GoddnessDateControl goddness_date = new GoddnessDateControl();
    public static PreShowOpeControl preshowope = new PreShowOpeControl();
    public static FuzhanControl fuzhan = new FuzhanControl();
    public static FuzhanPreControl fuzhanpre = new FuzhanPreControl();
    public static JichengControl jicheng = new JichengControl();
    public static FanliControl chargefanli = new FanliControl();
    public static GangBossControl gangboss = new GangBossControl();
    public static MonstereventControl monsterevent = new MonstereventControl();
    public static EventWanfaControl eventwanfa = new EventWanfaControl();
    public static EventSceneControl eventscene = new EventSceneControl();
    public static OutDoorPkControl outdoorpk = new OutDoorPkControl();
    public static ActTollgateControl acttollgate = new ActTollgateControl();
    public static ActTollgateSceneControl acttollgatescene = new ActTollgateSceneControl();
    public static ChargeContinueControl chargeconu = new ChargeContinueControl();
    public static PkEquipControl pkequip = new PkEquipControl();

    /// <summary>
    /// This is an iterator method, so calling it runs nothing by itself; the body advances only as
    /// the caller enumerates it. Each step calls OnAppInit on the next module and yields null only
    /// when FrameTime reports the frame's time is used up. Long init work is therefore spread
    /// across frames, while fast modules share one frame. For example, with 120 modules and the
    /// budget running out after the 40th and the 85th, the work finishes on the third advance. If
    /// the enumerator is dropped before the end, is_init_app stays false.
    /// </summary>
    public static System.Collections.IEnumerator FireOnAppInit()
    {
		Log.LogGameState("Fire: OnAppInit");
        foreach (var m in ModuleBase.ModuleList)
        {
            // The try covers only one module's hook, so an exception is passed to the handler and
            // the loop moves on to the next module instead of ending the whole init.
            try
            {
                m.OnAppInit();
            }
            catch (System.Exception e)
            {
                MyExpception.HandleException(e);
            }
            // The budget check sits after the try/catch, so it runs whether the module succeeded
            // or threw. C# does not allow a yield return inside a try block that has a catch
            // clause, so the yield must stay outside it.
            if (FrameTime.IsFrameTimeout)
            {
                // Pauses the enumerator here. The loop resumes with the next module when the
                // caller advances it again.
                yield return null;
            }
        }

        // Set only after the loop, so any module's OnAppInit that reads is_init_app sees false.
        is_init_app = true;
		// This line is reached only when the enumeration runs to the end. A "Fire: OnAppInit" log
		// entry with no matching "ok" entry points to an init that never finished.
		Log.LogGameState("Fire: OnAppInit ok");
    }

    // 外观面板的详细提示
    public static DetailTalkTips ui = new DetailTalkTips();

    // 只有确定按钮的提示框
    public static void CommonMessageBox(string msg)
    {
        // Shows msg in a panel that has only an OK button, passing msg as the second argument and
        // an empty first argument.
        CommonMessagePanel.ShowOk("", msg);
    }

    /// <summary>
    /// Sends OnRestart to every module synchronously in one call, with no yielding between frames,
    /// so the cost of all handlers lands in the current frame.
    /// </summary>
    public static void FireOnRestart()
    {
        Log.LogGameState("Fire: OnRestart");
        // Uses the same per-module try/catch as the other Fire methods. The log lines before and
        // after bracket the broadcast, so a missing "ok" line means the loop itself did not
        // complete.
        foreach (var m in ModuleBase.ModuleList)
        {
            try
            {
                m.OnRestart();
            }
            catch (System.Exception e)
            {
                MyExpception.HandleException(e);
            }
        }
        Log.LogGameState("Fire: OnRestart ok");
    }

    /// <summary>
    /// Sends OnPrepFirstEnterScene to each module. This class calls neither this method nor
    /// FireOnPostFirstEnterScene, so calling them in Prep-then-Post order is up to whatever drives
    /// scene entry.
    /// </summary>
    public static void FireOnPrepFirstEnterScene()
    {
        Log.LogGameState("Fire: OnPrepFirstEnterScene");
        foreach (var m in ModuleBase.ModuleList)
        {
            try
            {
                m.OnPrepFirstEnterScene();
            }
            catch (System.Exception e)
            {
                MyExpception.HandleException(e);
            }
        }
        Log.LogGameState("Fire: OnPrepFirstEnterScene ok");
    }

    /// <summary>
    /// Sends OnPostFirstEnterScene in list order. A module's handler can rely on modules earlier in
    /// the list having already run theirs, but not on later ones.
    /// </summary>
    public static void FireOnPostFirstEnterScene()
    {
        Log.LogGameState("Fire: OnPostFirstEnterScene");
        foreach (var m in ModuleBase.ModuleList)
        {
            try
            {
                m.OnPostFirstEnterScene();
            }
            catch (System.Exception e)
            {
                MyExpception.HandleException(e);
            }
        }
        Log.LogGameState("Fire: OnPostFirstEnterScene ok");
    }

    /// <summary>
    /// Sends OnDayChange synchronously. Nothing here checks that a day really changed or guards
    /// against repeat calls, so calling it twice gives every module the event twice.
    /// </summary>
    public static void FireOnDayChange()
    {
        Log.LogGameState("Fire: OnDayChange");
        foreach (var m in ModuleBase.ModuleList)
        {
            try
            {
                m.OnDayChange();
            }
            catch (System.Exception e)
            {
                MyExpception.HandleException(e);
            }
        }
        Log.LogGameState("Fire: OnDayChange ok");
    }

    // 对象上用的名字
    public static class Const
    {
        /// <summary>
        /// A const value is copied into each place that uses it at compile time, so every lookup of
        /// this mount point by name shares one spelling.
        /// </summary>
        public const string BODY_EFFECT = "BODY_EFFECT"; // 身上特效的挂点
    }

    public static PlayerAIInfo pinfo = new PlayerAIInfo();
    public static ObjAttrInfo attr = new ObjAttrInfo();

    // 对象玩法的配置和时间
    public static ObjConfigs config = new ObjConfigs();
    /// <summary>
    /// This capital-T Timer is a ServerClock and is a different object from the lowercase timer (a
    /// TimerControl) at the top. Because the names differ only in case, a wrong letter reaches the
    /// other clock without any compile error.
    /// </summary>
    public static ServerClock Timer = new ServerClock();
    public static TimeProxy timeProxy = new TimeProxy();

    // 另起一个任务跑 e
    public static void Invoke(System.Collections.IEnumerator e)
    {
        // Hands the enumerator to Task.Run. The method returns void, so the caller gets no handle
        // to track or stop the run.
        Task.Run(e);
    }

    // 协程里等 sec 秒: yield return PluginMM.Wait(sec)
    public static object Wait(float sec)
    {
        // Converts seconds to whole milliseconds and returns the int boxed as the value to yield.
        // The cast truncates toward zero, so Wait(1.5f) gives 1500, Wait(0.0004f) gives 0, and a
        // negative sec gives a negative count. Above roughly 2.1 million seconds the product
        // leaves int range, and C# leaves the result of that unchecked float-to-int cast
        // unspecified.
        return (int)(sec * 1000f);
    }
}
