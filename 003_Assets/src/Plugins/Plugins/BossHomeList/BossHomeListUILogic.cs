/*
 * Drives a tab page that lists boss-home sub-activities, shows the selected boss as a 3D model
 * with its rewards, and opens the team list to enter. OnShow builds a filtered list from
 * DB.ActiveSubBaseList, sorts it, fills the boss list and picks a default entry. OnSelect then
 * refreshes the model room, the reward list, the lock overlay, the killer text and the random-time
 * text. _current_select is a 1-based position into _active_list that every method shares and
 * subtracts 1 from before indexing. _active_list exists only between OnShow and OnHide, so the
 * event handlers check Visible or null first. Events subscribed in OnInit are removed in OnTerm.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using entity;

public class BossHomeListUILogic : UiLogicSelTab
{
    /// <summary>
    /// Found at the same "List" path as _toggle; its items are named by their 0-based index, which
    /// OnChange parses back into a position.
    /// </summary>
    UnityEngine.UI.List _boss_list = null;
    UnityEngine.UI.List _reward_list = null;
    GameObject _boss_nick = null;
    UnityEngine.UI.ToggleGroup _toggle = null;
    GuiAppearRoom _room = null;
    UnityEngine.UI.Button _button_enter = null;
    /// <summary>
    /// Filtered and sorted sub-activities for the page; null while hidden and rebuilt on the next
    /// OnShow.
    /// </summary>
    List<ActiveSubBase> _active_list = null;
    /// <summary>
    /// 1-based position into _active_list. It survives hide and show, and the value 1 makes OnShow
    /// pick a default entry automatically.
    /// </summary>
    private int _current_select = 1;
    /// <summary>
    /// Resolves widgets once and binds the model room to the "Model" raw image and touch area. Both
    /// event subscriptions here must be matched by the removals in OnTerm.
    /// </summary>
    protected override void OnInit()
    {
        this._boss_list = this.FindChild<UnityEngine.UI.List>("List", false, true);
        this._reward_list = this.FindChild<UnityEngine.UI.List>("skill/RewardEquip", false, true);
        this._toggle = this.FindChild<UnityEngine.UI.ToggleGroup>("List", false, true);
        this._boss_nick = this.FindChild("Model/boss nick", false, true);
        this._button_enter = this.FindChild<UnityEngine.UI.Button>("skill/Enter", false, true);
        this._room = CustomRoom.CreateRoom<GuiAppearRoom>("boss_actor_room");
        this._room.SetImage(this.FindChild<RawImage>("Model", false, true));
        this._room.SetTouchArea(this.FindChild("Model/TouchArea", false, true));

        PluginMM.team.model.GameListChangeEvent += HandleGameListChangeEvent;
        PluginMM.bosshome.model.EventKillerUpdate += HandleEventKillerUpdate;
        this.InitBossAnim();
    }

    /// <summary>
    /// Killer updates can arrive while the page is hidden; the null check avoids indexing a list
    /// that OnHide cleared.
    /// </summary>
    void HandleEventKillerUpdate()
    {
        if (this._active_list == null) return;
        this.UpdateKillerInfo();
        this.UpdateRandomInfo();
    }

    /**
     * <Summary>
     * 改写显示的内容，怪物下次出现时间
     * </Summary>
     */
    void UpdateRandomInfo()
    {
        if (!this.Visible) return;
        // A position below 1 has no entry, so the time label is hidden instead of indexing at -1.
        if (_current_select < 1)
        {
            this.SetActive("Model/Time", false);
            return;
        }
        // While the boss war is open, the random-time label is always hidden.
        if (PluginMM.server_info.model.IsBossWarOpen())
        {
            this.SetActive("Model/Time", false);
            return;
        }
        var current = this._active_list[this._current_select - 1];
        //! 没有开放等级条件
        var bAllowShow = current.open_dashi_lv <= 0 && current.sub_active_open_level >= 130;
        // Only entries with no dashi requirement and an open level of at least 130 show the label.
        // For example, open_dashi_lv 0 with level 140 shows it, while level 120 hides it.
        if (!bAllowShow)
        {
            this.SetActive("Model/Time", false);
            return;
        }
        List<int> timeList = PluginMM.bosshome.model.RandomTime;
        //! 服务器数据有返回
        if (timeList != null && timeList.Count > 0)
        {
            this.SetActive("Model/Time", true);
            //! 更新随机时间
            string text = "";
            // Joins the server times with "、" and no trailing separator. For example, [12, 18, 22]
            // becomes "12、18、22", which is then passed as the format argument.
            for (int n = 0; n < timeList.Count; n++)
            {
                var time = timeList[n];
                text += (time).ToString();
                if (n != timeList.Count - 1)
                {
                    text += "、";
                }
            }
            SetText("Model/Time", Lang.GetString("LID_RANDOM_BOSS_TIP", text));
        }
        else
        {
            this.SetActive("Model/Time", false);
        }
    }

    /// <summary>
    /// Skipped when hidden, because OnShow calls UpdateGameInfo itself.
    /// </summary>
    void HandleGameListChangeEvent()
    {
        if (!this.Visible) return;

        this.UpdateGameInfo();
    }
    /// <summary>
    /// Destroys the model room and unsubscribes both model events added in OnInit.
    /// </summary>
    protected override void OnTerm()
    {
        if (this._room)
        {
            this._room.Destroy();
            this._room = null;
        }
		PluginMM.team.model.GameListChangeEvent -= HandleGameListChangeEvent;
        PluginMM.bosshome.model.EventKillerUpdate -= HandleEventKillerUpdate;
    }

    /// <summary>
    /// Dropping the list makes the next OnShow rebuild it from the current function-open state and
    /// role level.
    /// </summary>
    protected override void OnHide()
    {
        if (this._active_list == null) return;
        this._active_list.Clear();
        this._active_list = null;
    }

    /// <summary>
    /// Builds the list if needed, sets the weekday texts, fills the boss list, chooses the
    /// selection, then applies any sub-tab requested by the parent panel.
    /// </summary>
    protected override void OnShow()
    {
        try
        {
            // The list is built only once per show, because OnHide resets it to null.
            if (this._active_list == null)
            {
                this._active_list = new List<ActiveSubBase>();
                //! 初始化服务器数据
                if (PluginMM.server_info.model.IsBossWarOpen())
                {
                    // While the boss war is open, every BossHome entry is kept if its func_open_id
                    // is 0 or open; there is no level filter.
                    foreach (var active in DB.ActiveSubBaseList)
                    {
                        if (active.game_type_id == (uint)GameType.GameType_BossHome
                            && (active.func_open_id == 0 || PluginMM.func_open.IsFuncOpen(active.func_open_id)))
                        {
                            this._active_list.Add(active);
                        }
                    }
                }
                else
                {
                    // Otherwise, entries with open level 131 or more are also dropped unless the
                    // role is level 100 or higher. For example, an entry at 140 is excluded for a
                    // level 90 role and included at level 100.
                    foreach (var active in DB.ActiveSubBaseList)
                    {
                        if (active.game_type_id != (uint)GameType.GameType_BossHome)
                        {
                            continue;
                        }
                        if (active.func_open_id != 0
                            && !PluginMM.func_open.IsFuncOpen(active.func_open_id))
                        {
                            continue;
                        }
                        if (active.sub_active_open_level < 131 || PluginMM.role.model.role.level >= 100)
                        {
                            this._active_list.Add(active);
                        }
                    }
                }
                // Ascending by open level, then by id, using _SortSubActivy.
                this._active_list.Sort(_SortSubActivy);
            }

            //! 时间
            if (PluginMM.func_open.IsFuncOpen(334))
            {
                // DayOfWeek as an int runs from Sunday 0 to Saturday 6 and is compared with the
                // server's boss_war_open_week.
                var now = TimeUtils.GetServerTimeAsDateTime();
                var day = (int)now.DayOfWeek;
                if (day == PluginMM.server_info.model.server_info_data.boss_war_open_week)
                {
                    this.SetText("Model/Panel/Time", Lang.GetString("LID_BOSS_WAR_OPEN_DAY"));
                    this.SetText("Model/Panel/Another_Time", Lang.GetString("LID_BOSS_WAR_OPEN"));
                }
                else
                {
                    this.SetText("Model/Panel/Time", Lang.GetString("LID_BOSS_WAR_OPEN_WEEK"));
                    this.SetText("Model/Panel/Another_Time", Lang.GetString("LID_BOSS_WAR_CLOSE"));
                }
            }
            else
            {
                this.SetText("Model/Panel/Time", "");
                // Without function 334, Another_Time shows the intro text of ActiveBaseMap entry
                // 3.
                this.SetText("Model/Panel/Another_Time", DB.ActiveBaseMap[3].active_time_intr);
            }

            //!载入数据
            this._boss_list.UpdateItems<ActiveSubBase>(
                        this._active_list, this.OnInitBossItem, 0);

            // tmp_lvl holds the open level of the last entry the role qualified for, so later
            // entries must not be lower.
            int tmp_lvl = 0;
            int curlv = PluginMM.skill.model.GetMasterSkillLevel();
            // Auto-selection runs only when the stored selection is still 1; any other stored
            // choice is kept.
            if (this._current_select == 1)
            {
                int free_pos = 1;
                // Each qualifying entry overwrites the selection, so the last one wins. For
                // example, with levels [50, 80, 120], a level 100 role and no dashi requirements,
                // positions 1 and 2 qualify and _current_select ends as 2. free_pos counts
                // positions on both branches.
                foreach (var list in this._active_list)
                {
                    if (list.sub_active_open_level > PluginMM.role.model.role.level
                        || list.sub_active_open_level < tmp_lvl
                        || (list.open_dashi_lv > 0 && curlv < list.open_dashi_lv))
                    {
                        free_pos++;
                        continue;
                    }
                    tmp_lvl = list.sub_active_open_level;
                    this._current_select = free_pos;
                    free_pos++;
                }
            }
            
            // The list selection is set by data, then scrolled into view, and OnSelect refreshes
            // the detail panel for the same position.
            this._boss_list.SelectItemByData(this._active_list[this._current_select - 1], true, true);
            this._boss_list.MoveToFirstSelectedItem(false, true);
            OnSelect(this._current_select);
            this.UpdateGameInfo();
            //! 子标签刷新
            WanfaMainPanel parent_panel = this.GetParentLogic() as WanfaMainPanel;
            if (!string.IsNullOrEmpty(parent_panel.sel_sub_tab_name))
                this.SelSubTab(parent_panel);

        }
        catch (Exception e)
        {
            // Only the exception message is logged; the rest of the try block is skipped.
            Log.LogError(e.Message);
        }
        // Sits outside the try block, so the killer request for the current selection is sent
        // whether or not the block completed.
        PluginMM.bosshome.model.RequestTianmoKiller(this._active_list[this._current_select - 1].id);
    }

    /// <summary>
    /// sel_sub_id is a sub-activity id, not a position. An empty, non-numeric or unmatched id
    /// leaves the selection unchanged. A match sets the 1-based position and the toggle's 0-based
    /// index.
    /// </summary>
    public override void OnSelSubTab(string sel_sub_id)
    {
        var idx = 0;
        if (string.IsNullOrEmpty(sel_sub_id))
            return;
        if (!int.TryParse(sel_sub_id, out idx))
            return;
        int pos = 0;
        foreach (var active_info in this._active_list)
        {
            pos++;
            if (active_info.id != idx) continue;
            this._current_select = pos;
            this._toggle.SelectItemByIndex(pos - 1);
            this.OnSelect(_current_select);
            break;
        }
    }

    /// <summary>
    /// Shows "Model/Kill" with the cached killer string for the selected sub-activity id, or hides
    /// it when nothing is cached.
    /// </summary>
    private void UpdateKillerInfo()
    {
        ActiveSubBase active_sub_base = this._active_list[this._current_select - 1];
        if (PluginMM.bosshome.model.KillerInfo.ContainsKey(active_sub_base.id))
        {
            this.SetActive("Model/Kill", true);
            this.SetText("Model/Kill/Text", PluginMM.bosshome.model.KillerInfo[active_sub_base.id]);
        }
        else
        {
            this.SetActive("Model/Kill", false);
        }
    }

    /**
     * <Summary>
     * 更新副本信息
     * </Summary>
     */
    private void UpdateGameInfo()
    {
        // If no BossHome game info exists, the error is logged and the enter button and texts are
        // left as they were.
        GameInfo game_info = PluginMM.team.model.GetGameInfo((uint)GameType.GameType_BossHome);
        if (game_info == null)
        {
            Log.LogError("UpdateGameInfo: game info not found");
            return;
        }
        this._button_enter.interactable = true;

        // Without function 334, state is counter 6's now_storeup_count minus count. Entry allowed
        // shows the timeout text; a nonzero state counts down to prepare_time; zero shows the
        // closed text. Count_Down always receives state before returning.
        if (!PluginMM.func_open.IsFuncOpen(334))
        {
            PackCounters.counter counter = PluginMM.counter.GetCounter(6);
            uint state = counter.now_storeup_count - counter.count;
            if (game_info.can_entry)
            {
                StopTask("open_time_count_down");
                this.SetText("Model/Panel/Start_Time", Lang.GetString("MISSION_TIP_OPNE_TIMEOUT"));
            }
            else if (state != 0)
            {
                StartTask("open_time_count_down", _OpenTimeCountDown(game_info.time_info.prepare_time));
            }
            else
            {
                StopTask("open_time_count_down");
                this.SetText("Model/Panel/Start_Time", Lang.GetString("LID_KILLER_TIMECLOSE"));
            }
            this.SetText("Model/Panel/Count_Down", Lang.GetString("LID_KILLER_PASS", state));
            return;
        }

        // On the open weekday before the open hour, the page counts down to that hour today. For
        // example, open hour 20 at 18:30 counts down to 20:00:00 on the current server date. All
        // other cases clear Start_Time.
        var time_now = TimeUtils.GetServerTimeAsDateTime();
        var boss_war_open_week = PluginMM.server_info.model.server_info_data.boss_war_open_week;
        if ((int)time_now.DayOfWeek == boss_war_open_week)
        {
            var boss_war_open_hour = PluginMM.server_info.model.server_info_data.boss_war_open_hour;
            if (time_now.Hour < boss_war_open_hour)
            {
                DateTime time_open2 = new DateTime(time_now.Year, time_now.Month, time_now.Day, (int)boss_war_open_hour, 0, 0, 0);
                var tmp_time = TimeUtils.GetServerTimeSecByDateTime(time_open2);
                StartTask("open_time_count_down", _OpenTimeCountDown((uint)tmp_time));
            }
            else
            {
                this.SetText("Model/Panel/Start_Time", "");
            }
        }
        else
        {
            this.SetText("Model/Panel/Start_Time", "");
        }
        this.SetText("Model/Panel/Count_Down", "");
    }

    /// <summary>
    /// begin_time is in seconds and is scaled to milliseconds to compare with server time. It
    /// yields 500 between refreshes and uses the hour format above 3600 seconds, so 5400 seconds
    /// left formats with hours. If the time has already passed, the timeout text is set at once.
    /// </summary>
    private IEnumerator _OpenTimeCountDown(uint begin_time)
    {
        long curr_begin_time = begin_time * 1000L;
        long server_ms = TimeUtils.GetServerTimeMs();
        while (server_ms < curr_begin_time)
        {
            long time_left = (curr_begin_time - server_ms) / 1000L;
            bool bIsHour = time_left > 3600L;
            this.SetText("Model/Panel/Start_Time", Lang.GetString("LID_KILLER_TIMEOPEN", TimeUtils.Format_Time_By_Seconds((int)time_left, bIsHour)));
            yield return 500;
            server_ms = TimeUtils.GetServerTimeMs();
        }
        this.SetText("Model/Panel/Start_Time", Lang.GetString("MISSION_TIP_OPNE_TIMEOUT"));
    }

    /// <summary>
    ///	初始化当前BOSS选项
    /// </summary>
    private void OnInitBossItem(GameObject item, ActiveSubBase info)
    {
        int i = this._active_list.IndexOf(info);
        item.name = i.ToString();
        if (!TianmoConfig.child_game_id2boss_sceneaoi.ContainsKey(info.id))
        {
            Log.LogError("bossConfig or info.id[{0}]", info.id);
            return;
        }
        var boss_id = int.Parse(TianmoConfig.child_game_id2boss_sceneaoi[info.id].ToString());
        var sceneInfo = DB.SceneAoiMap[boss_id];
        MonsterBase monster = DB.MonsterBaseMap[sceneInfo.class_id];
        mygui_ext.SetRawImage(item, "ConsumerImage",
            ObjUtils.GetMonsterHeadIcon(monster));
        if (info.open_dashi_lv <= 0)
        {
            mygui_ext.SetText(item, "Level", string.Format("{0}", monster.level));
        }
        else
        {
            mygui_ext.SetText(item, "Level", Lang.GetString("LID_REQUIRE_MASTER", info.open_dashi_lv));
        }
    }

    /// <summary>
    /// pos is 1-based. The method rebuilds the model, rewards, lock state, killer text and
    /// random-time label, then restarts the random attack loop.
    /// </summary>
    private void OnSelect(int pos)
    {
        var active_info = this._active_list[pos - 1];
        var boss_id = int.Parse(TianmoConfig.child_game_id2boss_sceneaoi[active_info.id].ToString());
        var sceneInfo = DB.SceneAoiMap[boss_id];
        MonsterBase monster = DB.MonsterBaseMap[sceneInfo.class_id];
        mygui_ext.SetText(this._boss_nick, string.Format("{0} {1}", monster.nick, monster.level));

        MonsterAppearData monster_appear = new MonsterAppearData();
        monster_appear.SetBaseId(monster.id);
        this._room.SetAppearData(monster_appear);
        this._room.ViewType = AppearViewType.All;
        // Rotation is reset to 0 on each selection, so only the listed res_id and monster id
        // combinations end up at -45.
        this._room.RotateY = 0;

        //! 模型方向
        if (monster.res_id == 3103009
           && (monster.id == 200000000
           || monster.id == 210000000
           || monster.id == 220000000
           || monster.id == 230000000
           || monster.id == 240000000
           || monster.id == 250000000
           || monster.id == 260000000
           || monster.id == 270000000))
        {
            this._room.RotateY = -45;
        }
        this._room.SendNotice(ObjNotice.OnCombatidleEnter, null);

        // Each reward equip id is converted through its string form into the int list that the
        // reward list renders.
        var reward_ids = new List<int>();
        var equip_ids = active_info.reward_equip_ids;
        for (int i = 0; i < equip_ids.Length; i++)
        {
            reward_ids.Add(ConvertUtils.ToInt(equip_ids[i].ToString()));
        }
        this._reward_list.UpdateItems<int>(reward_ids, this.OnInitRewardItem, 0);

        // A role below the open level sees "Model/Pass" with the level text, and Enter and
        // Count_Down are hidden. Otherwise the dashi requirement is checked against the master
        // skill level in the same way.
        if (PluginMM.role.model.role.level < active_info.sub_active_open_level)
        {
            GameObject pass = this.FindChild("Model/Pass", false, true);
            pass.SetActive(true);
            mygui_ext.SetText(pass, Lang.GetString("LID_BOSS_OPEN_TIME", active_info.sub_active_open_level));
            this.SetActive("skill/Enter", false);
            this.SetActive("Model/Panel/Count_Down", false);
        }
        else
        {
            var min_lv = PluginMM.skill.model.GetMasterSkillLevel();
            if (active_info.open_dashi_lv <= 0 || min_lv >= active_info.open_dashi_lv)
            {
                this.SetActive("Model/Pass", false);
                this.SetActive("skill/Enter", true);
                this.SetActive("Model/Panel/Count_Down", true);
            }
            else
            {
                GameObject pass = this.FindChild("Model/Pass", false, true);
                pass.SetActive(true);
                mygui_ext.SetText(pass, Lang.GetString("LID_REQUIRE_MASTER", active_info.open_dashi_lv));
                this.SetActive("skill/Enter", false);
                this.SetActive("Model/Panel/Count_Down", false);
            }
        }

        // An open boss war hides the countdown whatever the lock state above decided.
        if (PluginMM.server_info.model.IsBossWarOpen())
        {
            this.SetActive("Model/Panel/Count_Down", false);
        }

        // A cached killer is shown directly. Otherwise the label is hidden and a request is sent,
        // and the reply arrives through EventKillerUpdate.
        if (PluginMM.bosshome.model.KillerInfo.ContainsKey(active_info.id))
        {
            UpdateKillerInfo();
        }
        else
        {
            this.SetActive("Model/Kill", false);
            PluginMM.bosshome.model.RequestTianmoKiller(active_info.id);
        }

        this.UpdateRandomInfo();
        StartTask("random_attack", _PlayRandomAttack());
    }

    private void InitBossAnim()
    {
    }

    /// <summary>
    /// The loop never exits on its own. Random.Range with ints excludes the maximum, so each wait
    /// is 3000 to 4999 before the skill notice is sent to the room.
    /// </summary>
    private IEnumerator _PlayRandomAttack()
    {
        while (true)
        {
            yield return UnityEngine.Random.Range(3000, 5000);
            _room.SendNotice(ObjNotice.OnPlaySkillStart, "common_skill/CustomSkill_dangxuntan");
        }
    }

    /// <summary>
    /// Renders each reward slot as an equip box for the given id with count 1.
    /// </summary>
    private void OnInitRewardItem(GameObject item, int equip_id)
    {
        equip_ext.SetEquipBoxUI(item, equip_id, 1, 0, 2, true, false, true, -1);
    }

    /// <summary>
    /// Orders by open level, then by id, and clamps the result to -1, 0 or 1. For example, a at
    /// level 120 with id 5 and b at level 120 with id 3 gives 2, which becomes 1, so b comes first.
    /// </summary>
    static private int _SortSubActivy(object a, object b)
    {
        var tmp = ((ActiveSubBase)a).sub_active_open_level - ((ActiveSubBase)b).sub_active_open_level;
        if (tmp == 0)
        {
            tmp = ((ActiveSubBase)a).id - ((ActiveSubBase)b).id;
        }
        if (tmp > 0)
        {
            return 1;
        }
        else if (tmp < 0)
        {
            return -1;
        }

        return tmp;
    }

    protected override void OnClick(string id)
    {
        // top_select is the unlocked entry with the highest open level above 1; the comparison is
        // strict, so the earliest of equal levels is kept. Entries with a dashi requirement, no
        // unlocked entry, or choosing the top entry open the team list directly. Any other choice
        // asks for confirmation first.
        if (id.StartsWith("skill/Enter"))
        {
            ActiveSubBase top_select = null;
            int min_lv = 1;
            foreach (ActiveSubBase info in _active_list)
            {
                if (PluginMM.role.model.role.level < info.sub_active_open_level)
                {
                    continue;
                }
                if (info.sub_active_open_level > min_lv)
                {
                    top_select = info;
                    min_lv = info.sub_active_open_level;
                }
            }

            ActiveSubBase current_select = this._active_list[this._current_select - 1];
            if (current_select.open_dashi_lv > 0
                || top_select == null
                || current_select == top_select)
            {
                PluginMM.team.ShowTeamList(3, current_select.id);
            }
            else
            {
                CommonMessagePanel.ShowYesNo("", Lang.GetString("LID_ROLE_LEVEL_REQUEST", current_select.sub_active_open_level), () =>
                {
                    PluginMM.team.ShowTeamList(3, current_select.id);
                }, null, "", 0);
            }
        }
        if (id.StartsWith("btnHelp"))
        {
            this.ShowHelpPanel();
        }
    }

    /// <summary>
    /// The toggle's selected item id is the 0-based name set in OnInitBossItem, so adding 1 gives
    /// the position OnSelect expects.
    /// </summary>
    protected override void OnChange(string id)
    {
        base.OnChange(id);
        if (id == this._toggle.id)
        {
            string selectedItemId = this._toggle.GetSelectedItemId();
            _current_select = int.Parse(selectedItemId) + 1;
            this.OnSelect(this._current_select);
        }
    }

    /// <summary>
    /// Builds two rank-labelled reward tables, one from GetTianmoRewards and one from
    /// GetTianmoWarRewards, and passes both to BossHomeWarHelpPanel with the help message.
    /// </summary>
    private void ShowHelpPanel()
    {
        int active_id = _active_list[_current_select - 1].id;
        var equips = EntityUtils.GetTianmoRewards(active_id);
        Assert.AssertTrue(equips != null, null);
        var reward_list = new List<RewardInfo>();
        foreach (var equip in equips)
        {
            RewardInfo r = new RewardInfo();
            int rank = 0;
            // Keys that are not numeric become rank 0 and get the same label as 999.
            if (!int.TryParse(equip.Key, out rank))
            {
                rank = 0;
            }
            r.rank = rank;
            r.rewards = equip.Value;
            reward_list.Add(r);
        }
        reward_list.Sort(_SortRewards);

        var titleList = new List<BossHomeWarHelpPanel.PanelRewardInfo>();
        foreach (var r in reward_list)
        {
            var title = new BossHomeWarHelpPanel.PanelRewardInfo();
            title.rewards = r.rewards;
            string word = null;
            if (r.rank == 0)
            {
                word = Lang.GetString("LID_BOSS_PART4_TIP2");
            }
            else if (r.rank == 999)
            {
                word = Lang.GetString("LID_BOSS_PART4_TIP2");
            }
            else if (r.rank < 100)
            {
                word = Lang.GetString("LID_BOSS_TOP100_TIP2", r.rank);
            }
            else if (r.rank >= 200)
            {
                word = Lang.GetString("LID_BOSS_PART4_TIP2", r.rank - 200);
            }
            else
            {
                word = Lang.GetString("LID_BOSS_TOP100_TIP", r.rank - 100);
            }
            title.title = word;
            titleList.Add(title);
        }

        var warRewards = EntityUtils.GetTianmoWarRewards(active_id);
        Assert.AssertTrue(warRewards != null, null);
        var war_reward_list = new List<RewardInfo>();
        foreach (var equip in warRewards)
        {
            RewardInfo r = new RewardInfo();
            int rank = 0;
            if (!int.TryParse(equip.Key, out rank))
            {
                rank = 0;
            }
            r.rank = rank;
            r.rewards = equip.Value;
            war_reward_list.Add(r);
        }
        war_reward_list.Sort(_SortRewards);

        var contentList = new List<BossHomeWarHelpPanel.PanelRewardInfo>();
        foreach (var r in war_reward_list)
        {
            var title = new BossHomeWarHelpPanel.PanelRewardInfo();
            title.rewards = r.rewards;
            string word = null;
            if (r.rank == 0)
            {
                word = Lang.GetString("LID_BOSS_PART4_TIP2");
            }
            else if (r.rank == 999)
            {
                word = Lang.GetString("LID_BOSS_PART4_TIP2");
            }
            else if (r.rank < 100)
            {
                word = Lang.GetString("LID_BOSS_TOP100_TIP2", r.rank);
            }
            else if (r.rank >= 200)
            {
                word = Lang.GetString("LID_BOSS_PART4_TIP2", r.rank - 200);
            }
            else
            {
                word = Lang.GetString("LID_BOSS_TOP100_TIP", r.rank - 100);
            }
            title.title = word;
            contentList.Add(title);
        }

        var msg = Lang.GetString("LID_BOSS_KILL_HELP_TIP");
        BossHomeWarHelpPanel.ShowHelp(titleList, contentList, msg, true);
    }

    /// <summary>
    /// Ranks sort ascending, but when both ranks are above 100 the order reverses. For example, 5
    /// comes before 150, while 205 comes before 150.
    /// </summary>
    static private int _SortRewards(object a, object b)
    {
        int tmp = ((RewardInfo)a).rank - ((RewardInfo)b).rank;
        if (((RewardInfo)a).rank > 100 && ((RewardInfo)b).rank > 100)
        {
            tmp = ((RewardInfo)b).rank - ((RewardInfo)a).rank;
        }

        if (tmp > 0)
        {
            return 1;
        }
        else if (tmp < 0)
        {
            return -1;
        }

        return tmp;
    }

    /// <summary>
    /// Pairs a parsed rank with its equip list so the reward tables can be sorted by rank.
    /// </summary>
    class RewardInfo
    {
        public int rank;
        public List<EquipItem> rewards;
        public RewardInfo() { }
    }
}
