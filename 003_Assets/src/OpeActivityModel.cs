/*
 * Client-side model for a set of time-limited operations events. It registers network callbacks
 * for server packets, caches each reply in a public field, and raises a matching C# event so any
 * open panel can redraw. Send methods build request packets and pass them to the network layer;
 * the replies come back only through callbacks wired in OnAppInit, so that method must run before
 * any request is made. Red-flag state lives on the shared menu list held by the activity-common
 * plugin: updateRedFlag recomputes each menu's flags, then updateRedflagView pushes them to the
 * panel. The model also spawns two dragon models in the main city and chooses which one is visible
 * from the top-one recharge name and the activity window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using obj;

class OpeActivityModel : Model
{
	/// <summary>
	/// Assigned from outside this class; nothing in this model reads it.
	/// </summary>
	public OpeActivityControl control;
	/// <summary>
	/// Raised after a level/operations award is claimed, so the open list can redraw its claim
	/// buttons.
	/// </summary>
	public event Action OnOpeUpdate;
	public event Action VoucherRebateInfoChangeEvent;
    public event Action OnReceiveGuessMain;
    public event Action OnReceiveGuessEntry;
    /// <summary>
    /// Carries the box count from the open-box reply, which is also written into _guess_main.
    /// </summary>
    public event Action<int> OnReceiveGuessOpenBox;       //打开红包
    public event Action OnReceiveGuessAnswer;
    public event Action OnReceiveGuessReward;
    public event Action OnReceiveYaozhuInfo;
    /// <summary>
    /// Carries the reply's id cast to int.
    /// </summary>
    public event Action<int> OnReceiveYaozhuResult;
    /// <summary>
    /// Carries the reply's my_reset_times value.
    /// </summary>
    public event Action<int> OnReceiveYaozhuReset;
    //膜拜
    public event Action onRecvActFood;
    public event Action OnRecvActFoodMain;
    public event Action OnRecvActFoodResult;
	/// <summary>
	/// Null until the server pushes rebate info, and set back to null by OnRestart.
	/// SendVoucherRebateGetAward and the red flag both test it for null.
	/// </summary>
	public PackVoucherRebate.M2C_VOUCHER_REBATE_INFO voucher_rebate_info;
	//8月实践-周周任务
    public event Action OnReceiveWeekTask;
    public event Action<int> OnReceiveTaskAward;
    public event Action OnReceiveTaskScore;
    //2月猜猜乐
    public PackGuess.B2C_GUESS_ACT _guess_info;
    public PackGuess.B2C_GUESS_MAIN _guess_main;
    public PackGuess.B2C_GUESS_ANSWER _guess_answer;
    public PackGuess.B2C_GUESS_AWARD_PREVIEW _guess_award;
    //周周任务
    public PackTaskWeek.M2C_TASK_WEEK_MAIN _task_main;
    //周周任务
    public PackTaskWeek.M2C_TASK_WEEK_TASK_SCORE _task_score_list;
	//妖术
	public PackYaoZhu.M2C_YAOZHU_GET_INFO _yaozhu_info;
    //中秋活动服务器推送信息
    public PackBackendActFood.M2C_BACKEND_ACT_FOOD _actfood_time_info; //前端收发
    /// <summary>
    /// Filled only after SendC2B_BACKEND_ACT_FOOD_MAIN gets a reply.
    /// </summary>
    public PackBackendActFood.M2C_BACKEND_ACT_FOOD_MAIN _actfood_main; //界面绘制 后台发送
    /// <summary>
    /// Filled only after SendC2B_BACKEND_ACT_FOOD_EAT gets a reply.
    /// </summary>
    public PackBackendActFood.M2C_BACKEND_ACT_FOOD_EAT _actfood_result; //膜拜结果 后台发送

    /// <summary>
    /// Both dragon models are created together in updateDragonModel and destroyed together on scene
    /// change. updateDragonShow does nothing unless both exist.
    /// </summary>
    private ObjAppear m_dragonOpenapper;	//超级乔龙
    private ObjAppear m_dragonCloseapper;	//超级乔龙
    /// <summary>
    /// Starts true; nothing in this class changes it.
    /// </summary>
    public bool notice_show_flag = true;//开服升级公告界面显示
    public int mycharge_gold = 0;//6月 单笔充值我的信息
    public event Action OnMyChargeChange;
    public int mycost_gold = 0;//6月 活动期间消费元宝排行榜 我的信息
    public event Action OnMyCostChange;
    /// <summary>
    /// Set from the top-one reply's nickname. An empty string makes updateDragonShow show the
    /// closed model and makes playani return early.
    /// </summary>
    public string dragon_str = "";//公告信息
    public long dragon_exptime = 0;//过期时间
    public event Action OnRewardUpdate;     //奖励列表更新
    public PackOpeActivity.B2C_OPE_ACTIVITY_GTOP_AWARD_CONFIG rewardinfo;
    /// <summary>
    /// Nothing in this class reads or writes it.
    /// </summary>
    public string updateNotice;     //开服升级公告
    /// <summary>
    /// Survey code from the questionnaire push. OnRestart resets it to an empty string.
    /// </summary>
    public string questioncode;
    /// <summary>
    /// Drives whether the question entry in the top menu is shown.
    /// </summary>
    public bool showQuestioncode;

    //初始化
    public override void OnAppInit()
    {
        // These two callbacks are registered ahead of the others. Every callback must be
        // registered before its packet arrives, or that reply has no handler here.
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_VOUCHER_REBATE_INFO, RecvVoucherRebateInfo, typeof(PackVoucherRebate.M2C_VOUCHER_REBATE_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_YAOZHU_RESET, RecvM2C_YAOZHU_RESET, typeof(PackYaoZhu.M2C_YAOZHU_RESET));

        //红点 玩家功能开启 物品数量 角色等级 变化的时候刷新
        PluginMM.role.model.RoleLevelUpEvent += updateRedFlag;
        // Handled by updateItem, which passes update type 2.
        PluginMM.packageControl.model.OnPackageUpdate += updateItem;
        // Handled by updateCounter, which passes update type 1.
        PluginMM.counter.model.CountersChangeEvent += updateCounter;
        PluginMM.func_open.model.OpenChangeEvent += updateRedFlag;
        PluginMM.ope_act_comm.model.OpeActMenusUpEvent += updateRedFlag;
        // Menu updates also re-check the dragon visibility, because the sort-id lookup in
        // updateDragonShow depends on the menu list.
        PluginMM.ope_act_comm.model.OpeActMenusUpEvent += updateDragonShow;

        //下面是 注册完协议 服务器会马上推送的协议 

        //添加红包信息数据
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GUESS_ACT, RecvB2C_GUESS_ACT, typeof(PackGuess.B2C_GUESS_ACT));
        //搜集红包的主协议
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GUESS_MAIN, RecvB2C_GUESS_MAIN, typeof(PackGuess.B2C_GUESS_MAIN));
        //答题
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GUESS_ANSWER, RecvB2C_GUESS_ANSWER, typeof(PackGuess.B2C_GUESS_ANSWER));
        //打开红包
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GUESS_OPEN_BOX, RecvB2C_GUESS_OPEN_BOX, typeof(PackGuess.B2C_GUESS_OPEN_BOX));
        //头像点击活动入口
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GUESS_CONFIRM_ENTRY, RecvB2C_GUESS_CONFIRM_ENTRY, typeof(PackGuess.B2C_GUESS_CONFIRM_ENTRY));
        //奖励预览
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GUESS_AWARD_PREVIEW, RecvB2C_GUESS_AWARD_PREVIEW, typeof(PackGuess.B2C_GUESS_AWARD_PREVIEW));

        //运营活动信息
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_OPEACTIVE_GET_INFO, RecvOpeInfo, typeof(PackOpeActive.M2C_OPEACTIVE_GET_INFO));
        //运营活动领奖
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_OPEACTIVE_GET_REWARD, RecvGetlevelReward, typeof(PackOpeActive.M2C_OPEACTIVE_GET_REWARD));
        //运营活动更新
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_OPEACTIVE_GET_GAME_UPDATE, RecvGetUpdate, typeof(PackOpeActive.M2C_OPEACTIVE_GET_GAME_UPDATE));
        //充值返利领取
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_VOUCHER_REBATE_GET_AWARD, RecvVoucherRebateGetAward, typeof(PackVoucherRebate.M2C_VOUCHER_REBATE_GET_AWARD));

        //妖术 信息
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_YAOZHU_GET_INFO, RecvM2C_YAOZHU_GET_INFO, typeof(PackYaoZhu.M2C_YAOZHU_GET_INFO));
        //妖术 转盘结果
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_YAOZHU_DO, RecvM2C_YAOZHU_DO, typeof(PackYaoZhu.M2C_YAOZHU_DO));


        //单笔充值客户端每次登陆从服务器获取的信息
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_GTOP_VOUCHER_MY_GOLD, RecvGetMyChargeGold, typeof(PackOpeActivity.B2C_OPE_ACTIVITY_GTOP_VOUCHER_MY_GOLD));
        //消费排行活动客户端获取我的信息
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_GTOP_CONSUME_MY_GOLD, RecvGetMyCostGold, typeof(PackOpeActivity.B2C_OPE_ACTIVITY_GTOP_CONSUME_MY_GOLD));
        //单笔充值第一名信息
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_GTOP_VOUCHER_TOP_ONE, RecvGetDragoninfo, typeof(PackOpeActivity.B2C_OPE_ACTIVITY_GTOP_VOUCHER_TOP_ONE));
        //奖励列表
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPE_ACTIVITY_GTOP_AWARD_CONFIG, RecvRewardinfo, typeof(PackOpeActivity.B2C_OPE_ACTIVITY_GTOP_AWARD_CONFIG));

        //8月实践-周周任务
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_TASK_WEEK_MAIN, RecvM2C_TASK_WEEK_MAIN, typeof(PackTaskWeek.M2C_TASK_WEEK_MAIN));
        //8月实践-周周任务--领取奖励,领取宝箱 走同一个协议
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_TASK_WEEK_TASK_AWARD, RecvM2C_TASK_WEEK_TASK_AWARD, typeof(PackTaskWeek.M2C_TASK_WEEK_TASK_AWARD));
        //8月实践-周周任务 推送任务宝箱信息
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_TASK_WEEK_TASK_SCORE, RecvM2C_TASK_WEEK_TASK_SCORE, typeof(PackTaskWeek.M2C_TASK_WEEK_TASK_SCORE));

        //中秋膜拜活动
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_BACKEND_ACT_FOOD, RecvM2C_BACKEND_ACT_FOOD, typeof(PackBackendActFood.M2C_BACKEND_ACT_FOOD));
        // The main and eat replies fill _actfood_main and _actfood_result, which the panel reads
        // after the matching events fire.
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_BACKEND_ACT_FOOD_MAIN, RecvM2C_BACKEND_ACT_FOOD_MAIN, typeof(PackBackendActFood.M2C_BACKEND_ACT_FOOD_MAIN));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_BACKEND_ACT_FOOD_EAT, RecvM2C_BACKEND_ACT_FOOD_EAT, typeof(PackBackendActFood.M2C_BACKEND_ACT_FOOD_EAT));

        //问卷调查
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_QUESTIONNAIRE_ACT, RecvGetQuestionInfo, typeof(PackQuestionnaire.B2C_QUESTIONNAIRE_ACT));

        // The dragon models are tied to the current scene. They are destroyed on leave and rebuilt
        // on enter, so a stale object is never kept across loads.
        PluginMM.scene.LeaveSceneEvent += leavescen;
        PluginMM.scene.EnterSceneEvent += enterscene;
    }

    /// <summary>
    /// Resets per-session state on restart. The rebate info, the question code and the top-menu
    /// question entry are cleared, so none of them carry over into the next login.
    /// </summary>
    public override void OnRestart()
    {
        if (voucher_rebate_info != null)
            voucher_rebate_info = null;
        questioncode = "";
        showQuestioncode = false;
        // Hides the question button until a new questionnaire push sets it again.
        PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.question, false);
    }

    /// <summary>
    /// Destroys both dragon models and nulls the fields. updateDragonShow and playani then return
    /// early until the next scene entry rebuilds them.
    /// </summary>
    private void leavescen()
    {
        if (m_dragonOpenapper != null)
        {
            m_dragonOpenapper.Destroy();
            m_dragonOpenapper = null;
        }

        if (m_dragonCloseapper != null)
        {
            m_dragonCloseapper.Destroy();
            m_dragonCloseapper = null;
        }
    }
    
    private void enterscene()
    {
        updateDragonModel();        
    }


    /// <summary>
    /// Rebuilds both dragon models from scratch. Any existing pair is destroyed first, so repeated
    /// scene entries never stack duplicates.
    /// </summary>
    private void updateDragonModel()
	{
		if (m_dragonCloseapper != null)
		{
			m_dragonCloseapper.Destroy();
			m_dragonCloseapper = null;
		}
        if (m_dragonOpenapper != null)
        {
            m_dragonOpenapper.Destroy();
            m_dragonOpenapper = null;
        }

        // Models are built only in the main-city or newcomer scene. Elsewhere the fields stay
        // null, which also keeps updateDragonShow inert.
        if (!PluginMM.scene.IsMainCityOrNewCommer)
        {
            Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317656));
            return;
        }

        // The models are attached under a named object found in the scene. If it is missing,
        // nothing is created.
        GameObject play_go = PluginMM.scene.FindGo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(443378));
        if (play_go == null)
        {
            Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317618));
            return;
        }

        FighterAppearData appearData = new FighterAppearData();
        // Order of steps: create from the resource id, Init under the parent, then set high
        // quality and call SetData. The same data object carries the quality into SetData.
        appearData.res_id = 3101021;
        m_dragonOpenapper = ObjUtils.CreateAppear(appearData);
        m_dragonOpenapper.Init(play_go);
        appearData.model_quality = ObjModelQuality.High;
        m_dragonOpenapper.SetData(appearData);

        // A fresh data object is used for the second model, so the first model's data is not
        // changed afterward.
        appearData = new FighterAppearData();
        appearData.res_id = 3101020;
        m_dragonCloseapper = ObjUtils.CreateAppear(appearData);
        m_dragonCloseapper.Init(play_go);
        appearData.model_quality = ObjModelQuality.High;
        m_dragonCloseapper.SetData(appearData);
        // Applies visibility right away, so a newly built pair does not show both models at once.
        updateDragonShow();
    }

    //更新超级乔龙的显示
	private void updateDragonShow()
	{
        if (m_dragonOpenapper == null || m_dragonCloseapper == null)
            return;

        //获取服务器当前时间
        int nowtime = TimeUtils.GetServerTimeSec();

        // The sort-id pair (2, 69) is the same lookup playani uses, so both read the same voucher
        // window.
        entity.OpeActivityItem item = PluginMM.ope_act_comm.GetOpeActItemBySortId(2, 69, null);
        if (item == null)
        {
            m_dragonOpenapper.Visible = false;
            m_dragonCloseapper.Visible = true;
            return;
        }

        //活动期间 只显示关闭模型
        if (nowtime <= item.c__voucher_etime && nowtime >= item.c__voucher_stime)
        {
            m_dragonOpenapper.Visible = false;
            m_dragonCloseapper.Visible = true;
            return;
        }

        //活动期外 有公告信息时显示开放模型
        if (dragon_str != "")
        {
            m_dragonOpenapper.Visible = true;
            m_dragonCloseapper.Visible = false;
        }
        else
        {
            m_dragonOpenapper.Visible = false;
            m_dragonCloseapper.Visible = true;
        }
	}

    /// <summary>
    /// Plays the top-one announcement. It needs a menu item, a voucher end time already in the
    /// past, and a known name. The tip is shown even when the open model was never built, but the
    /// effect and animation need the model.
    /// </summary>
    public void playani()
    {
        int nowtime = TimeUtils.GetServerTimeSec();
        entity.OpeActivityItem item = PluginMM.ope_act_comm.GetOpeActItemBySortId(2, 69, null);

        if (item == null)
            return;
        // An end time equal to now also returns, which matches the inclusive window in
        // updateDragonShow.
        if (item.c__voucher_etime >= nowtime)
            return;
        if (dragon_str == "")
            return;
        // Formats the localized tip with the top-one name as its argument.
        BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(443396), dragon_str));
        if (m_dragonOpenapper == null)
            return;
        //特效
        BaseApp.simpleEffect.AddEffect((34071223).ToString(), UnityEngine.Vector3.zero, 0, 6,
        null, m_dragonOpenapper.GetBone(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(443418))
        );
        //操作半身像播放动画
        m_dragonOpenapper.Notice(ObjNotice.OnPlaySkillStart, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(443436));
    }


	//红点功能
	//物品变化时判断红点显示
	private void updateItem()
	{
		updateRedFlag(2);
	}
	//计数器变化时判断红点显示
	private void updateCounter()
	{
		updateRedFlag(1);
	}

	//事件监听函数
	private void updateRedFlag(int updatetype)
	{
		List<OpeActivityMenu> opemenu;
		opemenu = PluginMM.ope_act_comm.model.ope_act_menus;
		// Converts server milliseconds to seconds so they compare with the menu's stime and etime.
		// For example, 1700000123456 ms becomes 1700000123.
		long nowtime = TimeUtils.GetServerTimeMs() / 1000;
		//活动index
		int i;
		//遍历判断所有ope活动红点
		for (i = 0; i < opemenu.Count; i++)
		{
			OpeActivityMenu menu = opemenu[i];
			//功能未开放
			if (menu.func_open_id != 0)
			{
				if (!PluginMM.func_open.IsFuncOpen(menu.func_open_id))
				{
					menu.is_fetch_finished = true;
					menu.is_has_redflag = false;
					menu.is_new = false;
					continue;
				}
				menu.is_fetch_finished = false;
			}
			//不在活动时间内
			if (menu.etime != 0 && menu.stime != 0)
			{
				if (nowtime > menu.etime || nowtime < menu.stime)
				{
					menu.is_fetch_finished = true;
					menu.is_has_redflag = false;
					menu.is_new = false;
					continue;
				}
				menu.is_fetch_finished = false;
			}

            //新活动标记
            if (menu.ope_gourp_id != 0 || menu.diy_open_id != 0)
            {
                menu.is_new = false;
            }
            else
            {
                string key = PluginMM.role.model.role.unique_key;
                // Reads a per-role stored time keyed by the role's unique key joined with the menu
                // id. The menu counts as new while that stored value is earlier than the menu's
                // start. Example: stored 0 and stime 1000 gives is_new true.
                int lasttime = MyPlayerPrefs.GetInt(key + menu.id, 0);
                menu.is_new = !(lasttime >= menu.stime);
            }

            if (menu.panel_type_id == 12)
            {
                // Counter-based branch, so it runs for update types 1 and 3 only. It does nothing
                // if the counter does not exist.
                if (updatetype != 2)
                {
                    PackCounters.counter counter = PluginMM.counter.GetCounter(43);
                    if (counter != null)
                    {
                        // The flag turns on when stored-up uses exceed used count. Example:
                        // storeup 3 and count 1 leaves 2, so the flag is set. Equal values leave 0
                        // and mark the menu finished.
                        uint left = counter.now_storeup_count - counter.count;
                        if (left != 0)
                        {
                            menu.is_has_redflag = true;
                            menu.is_fetch_finished = false;
                        }
                        else
                        {
                            menu.is_has_redflag = false;
                            menu.is_fetch_finished = true;
                        }
                    }
                }
                continue;
            }

            if (menu.panel_type_id == 13)
            {
                // These panel types hand their red-flag work to their own plugins, and they do it
                // on every update type.
                PluginMM.vouchergift.model.updatenotify();
                continue;
            }

            if (menu.panel_type_id == 6)
            {
                PluginMM.luckycat.model.updateNotify();
                continue;
            }

            if (menu.panel_type_id == 18)
            {
                PluginMM.niudan.HandleEventUpdate();
                continue;
            }

            if (menu.panel_type_id == 40)
            {
                PluginMM.christmas.model.updateSnowActivity();
                continue;
            }

            if (menu.panel_type_id == 31)
            {
                PluginMM.mainCity.HandleEventUpdate();
                continue;
            }

            if (menu.panel_type_id == 22)
            {
                PluginMM.shoot.model.updateRedflag();
                continue;
            }

            if (menu.panel_type_id == 35)
            {
                PluginMM.coindozer.model.updateOpeRedflag();
                continue;
            }

            if (menu.panel_type_id == 34)
            {
                // Runs on counter and general updates, not on package changes.
                if (updatetype != 2)
                {
                    PluginMM.choicequs.model.updateRedFlag();
                }
                continue;
            }

            if (menu.panel_type_id == 26)
            {
                // Item-based branches run on item and general updates, not on counter changes. The
                // flag is on while the player holds at least one of the listed item.
                if (updatetype != 1)
                {
                    int myitemnum = PluginMM.packageControl.model.GetEquipNumberByID(21010856);
                    menu.is_has_redflag = (myitemnum > 0);
                }
                continue;
            }

            //等级达到零元礼包 
			if (menu.panel_type_id == 20)
			{
                if (updatetype != 1)
                {
					int itemid = 21010490;
					int myitemnum = PluginMM.packageControl.model.GetEquipNumberByID(itemid);
					menu.is_has_redflag = (myitemnum > 0);
				}
                continue;
			}

            //运营活动奖励 根据领取状态判定红点
            if (menu.panel_type_id == 1)
            {
                // Runs only for update type 3. Counter and package changes cannot change claim
                // status, so they leave the previous flags as they are.
                if (updatetype != 1 && updatetype != 2)
                {
                    menu.is_has_redflag = false;
                    menu.is_fetch_finished = false;
                    // allgeted stays true only if every detail returned status 2. The loop stops
                    // at the first claimable entry, so a menu can be both flagged and unfinished.
                    bool allgeted = true;
                    List<entity.OpeActiveDetail> details;
                    // Details are looked up by base id, which is the menu id minus 6000000. If no
                    // details exist, allgeted stays true and the menu is marked finished.
                    if (DB.OpeActiveDict.TryGetValue(getopeBaseid(menu.id), out details))
                    {
                        for (int j = 0; j < details.Count; j++)
                        {
                            int status = GetOpeStatus(getopeBaseid(menu.id), details[j].id);
                            //已领取
                            if (status == 2)
                                continue;
                            allgeted = false;
                            //可领取
                            if (status == 1)
                            {
                                menu.is_has_redflag = true;
                                break;
                            }
                        }
                    }
                    if (allgeted)
                        menu.is_fetch_finished = true;
                }
                continue;
            }

            if (menu.panel_type_id == 33)
            {
                // These delegated refreshes also run only for update type 3.
                if (updatetype != 1 && updatetype != 2)
                {
                    PluginMM.wish_tree.updateRedflag();
                }
                continue;
            }

            if (menu.panel_type_id == 46)
            {
                if (updatetype != 1 && updatetype != 2)
                {
                    PluginMM.voucherback.model.updateRedflag();
                }
                continue;
            }

            // Any panel type not matched above in an active window is just marked unfinished. Its
            // red flag is left as it was.
            menu.is_fetch_finished = false;
		}

		updateRedflagView();
	}

    //更新所有红点显示 类型：功能开启
    public void updateRedFlag()
    {
        updateRedFlag(3);
        updateDragonShow();
    }

	//查找库里OpeMenu类型一致的讯息
	public OpeActivityMenu GetOpeInfo_bypaneltype(int ope_panel_typeid)
	{
		List<OpeActivityMenu> opemenu;
		opemenu = PluginMM.ope_act_comm.model.ope_act_menus;
        //获取类型对应的活动
		OpeActivityMenu menu = (OpeActivityMenu)opemenu.Find(delegate (OpeActivityMenu x)
		{
			return (x.panel_type_id == ope_panel_typeid);
		});

		return menu;
	}

	//查找库里OpeMenu同活动ID一致的讯息
	public OpeActivityMenu GetOpeInfo_byid(int ope_id)
	{
		List<OpeActivityMenu> opemenu;
		opemenu = PluginMM.ope_act_comm.model.ope_act_menus;
		//获取类型对应的活动
		OpeActivityMenu menu = (OpeActivityMenu)opemenu.Find(delegate (OpeActivityMenu x)
		{
			return (x.id == ope_id);
		});

		return menu;
	}
	//查找库里OpeMenu同活动基础ID一致的讯息
	public OpeActivityMenu GetOpeInfo_bybaseid(int ope_baseid)
	{
		// Converts a base id into a menu id before searching. Example: base 13 looks up menu
		// 6000013.
		int opeid = getopeid(ope_baseid);
		return GetOpeInfo_byid(opeid);
	}

    //查找活动状态 1 可领取 2 已领取 3 不可领取
    public int GetOpeStatus(int typeid,int awawrdid)
    {
        //获取领取了的数据
        List<int> award = null;
        DateTime now = TimeUtils.GetServerTimeAsDateTime();
        // A type with no claimed list leaves award null, which is handled as nothing claimed.
        GetRewardList.TryGetValue(typeid, out award);

        //已领取
        if (award != null && award.Contains(awawrdid))
            return 2;

        entity.OpeActiveDetail item = DB.OpeActiveDetailMap[awawrdid];
        //等级条件
        if (item.level != 0)
        {
            if (item.level <= PluginMM.role.model.role.level)
                return 1;
            return 3;
        }
        //服务器开放天数条件
        if (item.srv_open_days == 0)
            return 3;
        // Strictly later: for example, with open day D and 7 days, exactly D+7 at midnight is
        // still 3.
        if (now > sever_open_time.AddDays(item.srv_open_days))
            return 1;
        return 3;
    }

	//更新活动进度红点显示
	public void updateRedflagView()
	{
        List<OpeActivityMenu> opemenu = PluginMM.ope_act_comm.model.ope_act_menus;
        int i = 0;
		for (i = 0; i < opemenu.Count; i++)
		{
            if (opemenu[i].is_fetch_finished)
                opemenu[i].is_new = false;
            //新活动显示新图标
            if (opemenu[i].is_new)
            {
                OpeActivityPanel.AddNewFlags(opemenu[i].id, opemenu[i].is_new);
                continue;
            }
            //其他显示红点
            OpeActivityPanel.AddLeftFlags(opemenu[i].id, opemenu[i].is_has_redflag);
		}
    }


    //通过上架项目的id查找基础id
	public int getopeBaseid(int opeid)
	{
		// Menu ids and base ids differ by a fixed 6000000. For example, 6000013 maps to 13 and
		// back.
		return opeid - 6000000;
	}

	//通过基础id查找上架项目的id
	public int getopeid(int opebaseid)
	{
		return opebaseid + 6000000;
	}

    //10月5 累计返还活动
    public string getoutSpeical(string text)
    {
		// Replaces each line break character with an underscore, then trims outer whitespace.
		// Example: "a\r\nb " becomes "a__b".
		string ret = text.Replace('\n', '_');
		ret = ret.Replace('\r', '_');
		ret = ret.Trim();
		return ret;
    }



//直接领取元宝的活动
    public void SendVoucherRebateGetAward()
    {
        // Returns without sending when no rebate info is cached or the award is already marked
        // taken.
        PackVoucherRebate.C2M_VOUCHER_REBATE_GET_AWARD send = new PackVoucherRebate.C2M_VOUCHER_REBATE_GET_AWARD();

        if (voucher_rebate_info == null)
            return;

        if (voucher_rebate_info.has_get != 0)
            return;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_VOUCHER_REBATE_GET_AWARD, send);
    }

    /// <summary>
    /// The reply's contents are not read. Success is recorded by setting has_get to 1 locally,
    /// which clears the red flag in UpdateVoucherRebateInfo.
    /// </summary>
    private void RecvVoucherRebateGetAward(object obj)
    {
        if (voucher_rebate_info == null)
            return;
        
        voucher_rebate_info.has_get = 1;
        BaseMM.notice.ShowTip(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(443452));

        UpdateVoucherRebateInfo();
	}

    /// <summary>
    /// Replaces the cached rebate info whole with the pushed packet, then refreshes its flag.
    /// </summary>
    private void RecvVoucherRebateInfo(object obj)
    {
        PackVoucherRebate.M2C_VOUCHER_REBATE_INFO m2c = (PackVoucherRebate.M2C_VOUCHER_REBATE_INFO)obj;
        voucher_rebate_info = m2c;

        UpdateVoucherRebateInfo();
    }

    private void UpdateVoucherRebateInfo()
    {
        PackVoucherRebate.M2C_VOUCHER_REBATE_INFO voucher = voucher_rebate_info;
        // Flag is on only while info exists and has_get is 0.
        bool redflag = voucher != null && voucher.has_get == 0;
        
        // Menu 6000013 corresponds to base id 13 under getopeBaseid.
        OpeActivityPanel.AddLeftFlags(6000013, redflag);
        
        if (VoucherRebateInfoChangeEvent == null)
        {
			return;
        }
		VoucherRebateInfoChangeEvent();
	}


	//运营活动升级级别获取
    public void RecvOpeInfo(object obj)
    {
        // Full resync of claimed awards. The old lists are cleared first, so award types missing
        // from this packet count as having nothing claimed.
        PackOpeActive.M2C_OPEACTIVE_GET_INFO m2c = obj as PackOpeActive.M2C_OPEACTIVE_GET_INFO;
        GetRewardList.Clear();

        // The numeric open day is turned into text and parsed with a format string fetched by
        // number, using the current culture. sever_open_time holds this value for GetOpeStatus.
        sever_open_time = System.DateTime.ParseExact(m2c.srv_open_day.ToString(), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(318740), System.Globalization.CultureInfo.CurrentCulture);
        Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(443464), sever_open_time);

        if (m2c.rewarded_infos != null)
        {
            for (int i = 0; i < m2c.rewarded_infos.Count; i++)
            {
                int type = m2c.rewarded_infos[i].ope_active_type;
                // A later entry with the same type overwrites an earlier one.
                GetRewardList[type] = m2c.rewarded_infos[i].rewarded_ids;
            }
        }

		//最后调用一次红点清空 消除没有领取红点状态
		updateRedFlag();
	}


	//获得领取状态
	public Dictionary<int, List<int>> GetRewardList = new Dictionary<int, List<int>>();

	/// <summary>
	/// Starts at the local clock time until the first operations info packet replaces it. Day
	/// checks made before that packet arrives count from this moment.
	/// </summary>
	public System.DateTime sever_open_time = System.DateTime.Now;

    //领取运营活动奖励
    public void SendGetlevelReward(int type, int awardid)
    {
        // The reply arrives in RecvGetlevelReward, which appends the id to the claimed list.
        PackOpeActive.C2M_OPEACTIVE_GET_REWARD send = new PackOpeActive.C2M_OPEACTIVE_GET_REWARD();
        send.ope_active_type = type;
        send.ope_active_id = awardid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_OPEACTIVE_GET_REWARD, send);
    }


    public void RecvGetlevelReward(object obj)
    {
        PackOpeActive.M2C_OPEACTIVE_GET_REWARD m2c = obj as PackOpeActive.M2C_OPEACTIVE_GET_REWARD;
        int type = m2c.ope_active_type;
        int awardid = m2c.ope_active_id;
        List<int> awardlist = null;
        // Creates the list for a type the first time an award of that type is claimed. An id that
        // is already present is added again, which Contains treats the same.
        bool ret = GetRewardList.TryGetValue(type, out awardlist);
        if (awardlist == null)
        {
            awardlist = new List<int>();
            GetRewardList[type] = awardlist;
        }
        awardlist.Add(awardid);
		//通知领奖成功
		BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(437068)));
        // Recomputes flags as type 3, so the panel-type-1 claim scan runs and can clear the flag.
        updateRedFlag();
		//刷新当前界面列表
		ret = (OnOpeUpdate == null);
		if (!ret)
			OnOpeUpdate();

	}

	//运营活动更新
	public void RecvGetUpdate(object obj)
	{
	}

    //获取单笔充值我的信息
    public void SendGetMyChargeGold()
    {
        PackOpeActivity.C2B_OPE_ACTIVITY_GTOP_VOUCHER_MY_GOLD send = new PackOpeActivity.C2B_OPE_ACTIVITY_GTOP_VOUCHER_MY_GOLD();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OPE_ACTIVITY_GTOP_VOUCHER_MY_GOLD, send);
    }

    //收到我的的订单信息的协议
    private void RecvGetMyChargeGold(object obj)
    {
        PackOpeActivity.B2C_OPE_ACTIVITY_GTOP_VOUCHER_MY_GOLD m2c = obj as PackOpeActivity.B2C_OPE_ACTIVITY_GTOP_VOUCHER_MY_GOLD;
        // Cached total for panels reading mycharge_gold after OnMyChargeChange.
        mycharge_gold = m2c.my_total;

        if (OnMyChargeChange != null)
			OnMyChargeChange();
    }

    //6月 活动期间消费元宝排行榜(根据玩家【活动期间】内消费中获得的元宝总数进行排行)
    //【活动期间】内消费中的消费包含两种情况：1、玩家快速购买按钮消费元宝； 2、玩家使用元宝 ）
    //玩家可获得排名信息及消费总数（显示自身排名，无排名右下角显示未上榜,消费元宝总额）
    public void SendGetMyCostGold()
    {
        PackOpeActivity.C2B_OPE_ACTIVITY_GTOP_CONSUME_MY_GOLD send = new PackOpeActivity.C2B_OPE_ACTIVITY_GTOP_CONSUME_MY_GOLD();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OPE_ACTIVITY_GTOP_CONSUME_MY_GOLD, send);
    }
    //收到消费消息的回复
    private void RecvGetMyCostGold(object obj)
    {
        PackOpeActivity.B2C_OPE_ACTIVITY_GTOP_CONSUME_MY_GOLD m2c = obj as PackOpeActivity.B2C_OPE_ACTIVITY_GTOP_CONSUME_MY_GOLD;
        // Cached total that panels read after OnMyCostChange fires.
        mycost_gold = m2c.my_total;
        if (OnMyCostChange != null)
			OnMyCostChange();
    }


    //单笔充值(type 9------获取排行榜第一人------)
    public void SendGetDragoninfo()
    {
        PackOpeActivity.C2B_OPE_ACTIVITY_GTOP_VOUCHER_TOP_ONE send = new PackOpeActivity.C2B_OPE_ACTIVITY_GTOP_VOUCHER_TOP_ONE();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OPE_ACTIVITY_GTOP_VOUCHER_TOP_ONE, send);
    }
    //单笔充值(type 9)角色 信息回复
    private void RecvGetDragoninfo(object obj)
    {
        PackOpeActivity.B2C_OPE_ACTIVITY_GTOP_VOUCHER_TOP_ONE m2c = obj as PackOpeActivity.B2C_OPE_ACTIVITY_GTOP_VOUCHER_TOP_ONE;
        // The name drives dragon visibility, but this handler does not call updateDragonShow. The
        // models change on the next menu update, role level-up, function-open change or scene
        // entry.
        dragon_str = m2c.ch_nick;
        dragon_exptime = m2c.expire_time;
    }

    //单笔充值 获取奖励列表
    public void SendGetRewardinfo(int sortid)
    {
        PackOpeActivity.C2B_OPE_ACTIVITY_GTOP_AWARD_CONFIG send = new PackOpeActivity.C2B_OPE_ACTIVITY_GTOP_AWARD_CONFIG();
        // sort_id selects which activity's award list the server returns. The reply replaces
        // rewardinfo.
        send.sort_id = sortid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_OPE_ACTIVITY_GTOP_AWARD_CONFIG, send);
    }
    //单笔充值(type 9)操作回复
    private void RecvRewardinfo(object obj)
    {
        PackOpeActivity.B2C_OPE_ACTIVITY_GTOP_AWARD_CONFIG m2c = obj as PackOpeActivity.B2C_OPE_ACTIVITY_GTOP_AWARD_CONFIG;
        rewardinfo = m2c;
        if (OnRewardUpdate != null)
            OnRewardUpdate();
    }


    //问卷调查
    /////////////////////////////////////////////////////////////////////
    public void RecvGetQuestionInfo(object obj)
    {
        PackQuestionnaire.B2C_QUESTIONNAIRE_ACT m2c = obj as PackQuestionnaire.B2C_QUESTIONNAIRE_ACT;

        // Reset first, so the button is hidden unless every condition below passes.
        showQuestioncode = false;
        //保存问卷cde
        questioncode = m2c.survey;

        //已经提交和完成隐藏按钮
        if (m2c.has_join)
        {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(443600));
        }
        else
        {
            entity.Character role = PluginMM.role.model.role;
            int now = TimeUtils.GetServerTimeSec();
            // 读取满足条件
            bool levelout = role.level > m2c.character_level_max || role.level < m2c.character_level_min;
            bool vipout = role.vip > m2c.character_vip_max || role.vip < m2c.character_vip_min;
            bool timeout = now > m2c.end_time || now < m2c.begin_time;

            //符合条件
            if (!levelout && !vipout && !timeout)
            {
                showQuestioncode = true;
            }
            else if (!levelout)
            {
                Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(443506), m2c.character_level_min, m2c.character_level_max);
            }
            else if (!vipout)
            {
                Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(443538), m2c.character_vip_min, m2c.character_vip_max);
            }
            else if (!timeout)
            {
                Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(443572), m2c.begin_time, m2c.end_time);
            }
        }

        // Applies the final visibility; when shown, the button also plays its effect.
        PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.question, showQuestioncode);
        //抖动
        if (showQuestioncode)
        {
            PluginMM.mainui.top_menu2.PlayEffect(TopMenuType2.question, true);
        }
    }


    //XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX猜猜乐活动XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX
    private void RecvB2C_GUESS_ACT(object obj)
    {
        PackGuess.B2C_GUESS_ACT m2c = (PackGuess.B2C_GUESS_ACT)obj;
        // Cached without raising an event; readers must poll _guess_info.
        _guess_info = m2c;
    }
    //XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX猜猜乐活动XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX
    public void SendC2B_GUESS_MAIN()
    {
        PackGuess.C2B_GUESS_MAIN send = new PackGuess.C2B_GUESS_MAIN();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GUESS_MAIN, send);
    }
    private void RecvB2C_GUESS_MAIN(object obj)
    {
        PackGuess.B2C_GUESS_MAIN m2c = (PackGuess.B2C_GUESS_MAIN)obj;
        _guess_main = m2c;
        bool ret = (OnReceiveGuessMain == null);
        if (!ret)
            OnReceiveGuessMain();
    }
    //XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX猜猜乐活动 领红包广告 XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX
    public void SendC2B_GUESS_CONFIRM_ENTRY()
    {
        PackGuess.C2B_GUESS_CONFIRM_ENTRY send = new PackGuess.C2B_GUESS_CONFIRM_ENTRY();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GUESS_CONFIRM_ENTRY, send);
    }
    private void RecvB2C_GUESS_CONFIRM_ENTRY(object obj)
    {
        bool ret = (OnReceiveGuessEntry == null);
        if (!ret)
            OnReceiveGuessEntry();
    }

    //XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX猜猜乐活动 领红包广告 XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX
    public void SendC2B_GUESS_OPEN_BOX()
    {
        PackGuess.C2B_GUESS_OPEN_BOX send = new PackGuess.C2B_GUESS_OPEN_BOX();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GUESS_OPEN_BOX, send);
    }
    private void RecvB2C_GUESS_OPEN_BOX(object obj)
    {
        PackGuess.B2C_GUESS_OPEN_BOX m2c = (PackGuess.B2C_GUESS_OPEN_BOX)obj;
        // Writes into the cached main packet, so a main reply must have arrived first.
        _guess_main.open_box_all_num = m2c.open_box_all_num;
        bool ret = (OnReceiveGuessOpenBox == null);
        if (!ret)
            OnReceiveGuessOpenBox(m2c.open_box_all_num);
    }


    //XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX猜猜乐活动----回答XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX
    public void SendC2B_GUESS_ANSWER(int questionid, int optionid)
    {
        PackGuess.C2B_GUESS_ANSWER send = new PackGuess.C2B_GUESS_ANSWER();
        send.question_id = questionid;
        send.option_id = optionid;
        //回答
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GUESS_ANSWER, send);
    }
    private void RecvB2C_GUESS_ANSWER(object obj)
    {
        PackGuess.B2C_GUESS_ANSWER m2c = (PackGuess.B2C_GUESS_ANSWER)obj;
        _guess_answer = m2c;
        bool ret = (OnReceiveGuessAnswer == null);
        if (!ret)
            OnReceiveGuessAnswer();
    }

    //XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX猜猜乐活动----领奖XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX
    public void SendC2B_GUESS_AWARD_PREVIEW()
    {
        PackGuess.C2B_GUESS_AWARD_PREVIEW send = new PackGuess.C2B_GUESS_AWARD_PREVIEW();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GUESS_AWARD_PREVIEW, send);
    }
    private void RecvB2C_GUESS_AWARD_PREVIEW(object obj)
    {
        PackGuess.B2C_GUESS_AWARD_PREVIEW m2c = (PackGuess.B2C_GUESS_AWARD_PREVIEW)obj;
        _guess_award = m2c;
        bool ret = (OnReceiveGuessReward == null);
        if (!ret)
            OnReceiveGuessReward();
    }
    //XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX周周任务活动活动XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX
    public void SendC2M_TASK_WEEK_MAIN()
    {
        PackTaskWeek.C2M_TASK_WEEK_MAIN p = new PackTaskWeek.C2M_TASK_WEEK_MAIN();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TASK_WEEK_MAIN, p);
    }
    /// <summary>
    /// 收到周周任务信息
    /// </summary>
    /// <param name="obj"></param>
    private void RecvM2C_TASK_WEEK_MAIN(object obj)
    {
        PackTaskWeek.M2C_TASK_WEEK_MAIN info = obj as PackTaskWeek.M2C_TASK_WEEK_MAIN;
        _task_main = info;
        bool ret = (OnReceiveWeekTask == null);
        if (!ret)
            OnReceiveWeekTask();
    }

    public void SendC2M_TASK_WEEK_TASK_AWARD(int task_id)
    {
        PackTaskWeek.C2M_TASK_WEEK_TASK_AWARD p = new PackTaskWeek.C2M_TASK_WEEK_TASK_AWARD();
        p.task_id = task_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TASK_WEEK_TASK_AWARD, p);
    }
    /// <summary>
    ///  收到任务领取返回
    /// </summary>
    /// <param name="obj"></param>
    private void RecvM2C_TASK_WEEK_TASK_AWARD(object obj)
    {
        PackTaskWeek.M2C_TASK_WEEK_TASK_AWARD info = obj as PackTaskWeek.M2C_TASK_WEEK_TASK_AWARD;
        // Same reply type for task awards and box awards; only task_id is passed on.
        bool ret = (OnReceiveTaskAward == null);
        if (!ret)
            OnReceiveTaskAward(info.task_id);
    }

    /// <summary>
    /// Sends a score value to claim a score box. The server's push comes back through
    /// RecvM2C_TASK_WEEK_TASK_SCORE.
    /// </summary>
    public void SendC2M_TASK_WEEK_TASK_SCORE(int score)
    {
        PackTaskWeek.C2M_TASK_WEEK_TASK_SCORE p = new PackTaskWeek.C2M_TASK_WEEK_TASK_SCORE();
        p.score = score;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TASK_WEEK_TASK_SCORE, p);
    }

    /// <summary>
    /// 服务器推送任务奖励领取信息信息
    /// </summary>
    /// <param name="obj"></param>
    private void RecvM2C_TASK_WEEK_TASK_SCORE(object obj)
    {
        PackTaskWeek.M2C_TASK_WEEK_TASK_SCORE info = obj as PackTaskWeek.M2C_TASK_WEEK_TASK_SCORE;
        _task_score_list = info;
        bool ret = (OnReceiveTaskScore == null);
        if (!ret)
            OnReceiveTaskScore();
    }
    //XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX11November要妖术
    public void SendC2M_YAOZHU_GET_INFO()
    {
        PackYaoZhu.C2M_YAOZHU_GET_INFO p = new PackYaoZhu.C2M_YAOZHU_GET_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_YAOZHU_GET_INFO, p);
    }
    private void RecvM2C_YAOZHU_GET_INFO(object obj)
    {
        PackYaoZhu.M2C_YAOZHU_GET_INFO m2c = (PackYaoZhu.M2C_YAOZHU_GET_INFO)obj;

        _yaozhu_info = m2c;
        if (OnReceiveYaozhuInfo != null) OnReceiveYaozhuInfo();
    }
    public void SendC2M_YAOZHU_DO()
    {
        PackYaoZhu.C2M_YAOZHU_DO p = new PackYaoZhu.C2M_YAOZHU_DO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_YAOZHU_DO, p);
    }
    private void RecvM2C_YAOZHU_DO(object obj)
    {
        PackYaoZhu.M2C_YAOZHU_DO m2c = (PackYaoZhu.M2C_YAOZHU_DO)obj;
        bool ret = (OnReceiveYaozhuResult == null);
        if (!ret)
            OnReceiveYaozhuResult((int)m2c.id);
    }
    public void SendC2M_YAOZHU_RESET()
    {
        PackYaoZhu.C2M_YAOZHU_RESET p = new PackYaoZhu.C2M_YAOZHU_RESET();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_YAOZHU_RESET, p);
    }
    private void RecvM2C_YAOZHU_RESET(object obj)
    {
        PackYaoZhu.M2C_YAOZHU_RESET m2c = (PackYaoZhu.M2C_YAOZHU_RESET)obj;
        bool ret = (OnReceiveYaozhuReset == null);
        if (!ret)
            OnReceiveYaozhuReset(m2c.my_reset_times);
    }
    //XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX9月中秋节膜拜
    private void RecvM2C_BACKEND_ACT_FOOD(object obj)
    {
        PackBackendActFood.M2C_BACKEND_ACT_FOOD m2c = (PackBackendActFood.M2C_BACKEND_ACT_FOOD)obj;
        // Cached time info for the event, announced through onRecvActFood.
        _actfood_time_info = m2c;
        bool ret = (onRecvActFood == null);
        if (!ret)
            onRecvActFood();
    }

    //点击界面按钮之后 发送请求分配数据
    public void SendC2B_BACKEND_ACT_FOOD_MAIN()
    {
        PackBackendActFood.C2M_BACKEND_ACT_FOOD_MAIN p = new PackBackendActFood.C2M_BACKEND_ACT_FOOD_MAIN();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BACKEND_ACT_FOOD_MAIN, p);
    }

    //给界面分配数据
    private void RecvM2C_BACKEND_ACT_FOOD_MAIN(object obj)
    {
        PackBackendActFood.M2C_BACKEND_ACT_FOOD_MAIN m2c = (PackBackendActFood.M2C_BACKEND_ACT_FOOD_MAIN)obj;
        _actfood_main = m2c;
        bool ret = (OnRecvActFoodMain == null);
        if (!ret)
            OnRecvActFoodMain();
    }

    //开始膜拜请求
    public void SendC2B_BACKEND_ACT_FOOD_EAT(int order_by)
    {
        PackBackendActFood.C2M_BACKEND_ACT_FOOD_EAT p = new PackBackendActFood.C2M_BACKEND_ACT_FOOD_EAT();
        // order_by is passed through unchanged; its range is not checked here.
        p.order_by = order_by;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BACKEND_ACT_FOOD_EAT, p);
    }

    //膜拜结果
    private void RecvM2C_BACKEND_ACT_FOOD_EAT(object obj)
    {
        PackBackendActFood.M2C_BACKEND_ACT_FOOD_EAT m2c = (PackBackendActFood.M2C_BACKEND_ACT_FOOD_EAT)obj;
        _actfood_result = m2c;
        bool ret = (OnRecvActFoodResult == null);
        if (!ret)
            OnRecvActFoodResult();
    }

    /// <summary>
    /// No callback for this request is registered in OnAppInit, so any reply is not handled by this
    /// model.
    /// </summary>
    public void SendC2B_BACKEND_ACT_FOOD_RESET()
    {
        PackBackendActFood.C2M_BACKEND_ACT_FOOD_RESET p = new PackBackendActFood.C2M_BACKEND_ACT_FOOD_RESET();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BACKEND_ACT_FOOD_RESET, p);
    }
}
