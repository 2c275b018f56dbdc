/// <summary>
/// Runs the gang war boss scene behavior. On entry it shows the top-list panel and starts
/// countdowns from the model's self info. When a battle result arrives it switches to the result
/// panel and blocks attacks. Model events reach the handlers subscribed in OnAppInit, while counter
/// and boss updates keep two red-dot flags in step. LeaveScene clears the model and the countdown
/// references so the next entry starts fresh.
/// </summary>
class GangWarBossControl : SceneBehavior {
    public GangWarBossModel model;
    GangWarBossInfoPanel _info_panel;
    GangWarBossRewardPanel _reward_panel;
    GangWarBossTopListPanel _toplist_panel;
    GangWarBossResultPanel _result_panel;
    TimeCountDownPanel _counter_panel;
    TimeCountDownPanel _counter_panel2;
    bool _is_end;

    public override void OnAppInit() {
        PluginMM.scene.RegisterBehavior(35, this);
        PluginMM.counter.model.CountersChangeEvent += CheckReddot;
        PluginMM.gang_war_boss.model.EventBossUpdate += CheckReddot;
        model.EventSelfInfoUpdate += HandleEventSelfInfoUpdate;
        model.EventBattleResultUpdate += HandleEventBattleResultUpdate;
    }

    public override ReliveConf GetShowRelive() {
        ReliveConf conf = new ReliveConf();
        conf.AutoRelivePlace = 1;
        conf.MoneyRelive = true;
        return conf;
    }

    /// <summary>
    /// Creates at most one end-time countdown per scene visit, returning early once _counter_panel
    /// exists. Until an end time is known, it shows a second countdown from time_long only once.
    /// When end_time appears, it hides that countdown if visible and starts the real one.
    /// </summary>
    void HandleEventSelfInfoUpdate() {
        if (_counter_panel != null) {
            return;
        }

        if (model.SelfInfo == null) {
            return;
        }

        ulong? end_time = model.SelfInfo.end_time;
        bool visible = end_time.HasValue || _counter_panel2 != null;

        if (!visible) {
            _counter_panel2 = TimeCountDownPanel.ShowMMSS(null, model.SelfInfo.time_long, null, false);
            return;
        }

        if (end_time.HasValue && _counter_panel2 != null && _counter_panel2.Visible) {
            _counter_panel2.Hide();
        }

        //倒计时
        end_time = model.SelfInfo.end_time;
        if (!end_time.HasValue) {
            return;
        }
        // Remaining seconds are end time minus server time, e.g. end_time 1000 and server time 940
        // give a 60-second countdown.
        int time_sec = (int)end_time.Value - TimeUtils.GetServerTimeSec();
        _counter_panel = TimeCountDownPanel.ShowMMSS(null, time_sec, null, true);
    }

    void HandleEventBattleResultUpdate() {
        // Once set, IsCanAttack returns false for the rest of this visit.
        _is_end = true;
        ShowPanel(ref _result_panel);
    }

    public override void EnterScene() {
        ShowPanel(ref _toplist_panel);
        // Runs the self-info handler directly, since the model may already hold self info before
        // any update event fires.
        HandleEventSelfInfoUpdate();
    }

    public override void LeaveScene() {
        // Nulling both countdown fields lets the self-info handler create new ones on the next
        // entry; without this its early return would skip them.
        _is_end = false;
        model.Clear();
        _counter_panel = null;
        _counter_panel2 = null;
    }

    public override MainUIMode GetMainUIMode() {
        return MainUIMode.BESTTEAM;
    }

    public override bool IsCanAttack() {
        return !_is_end;
    }

    public override string GetObjCampTitle(ObjBehaviour obj) {
        return ObjUtils.GetHeadInfoGangTitle(obj.Data);
    }

    public override MainButtonMode GetMainButtonMode() {
        return MainButtonMode.BESTTEAM | MainButtonMode.CALL_TO_ATTACK | MainButtonMode.DESTORY;
    }

    /// <summary>
    /// Units sharing the same zhenyin value are friends, and any difference makes them enemies.
    /// </summary>
    public override ObjCampType GetCamp(ObjData self, ObjData target) {
        if (self.zhenyin == target.zhenyin) {
            return ObjCampType.Friend;
        } else {
            return ObjCampType.Enemy;
        }
    }

    public override void OnClickLeave() {
        // With no self info or no end time yet, leaving is immediate; otherwise the player must
        // confirm.
        if (model.SelfInfo == null || !model.SelfInfo.end_time.HasValue) {
            PluginMM.scene.LeaveCurrentBehaviour();
            return;
        }
        CommonMessagePanel.ShowYesNo("", Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(43037)), () => {
            PluginMM.scene.LeaveCurrentBehaviour();
        });
    }

    public void ShowBossPanel() {
        ShowPanel(ref _info_panel);
    }

    public void ShowRewardPanel() {
        ShowPanel(ref _reward_panel);
    }

    public bool TryShowPanel() {
        bool flag;
        // Returns false silently when function 161 is closed, but shows a tip when the role has no
        // gang.
        if (!PluginMM.func_open.IsFuncOpen(161)) {
            flag = false;
        } else if (PluginMM.role.model.role.gang_id <= 0) {
            BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44029)), false);
            flag = false;
        } else {
            flag = true;
            ShowPanel(ref _info_panel);
        }

        return flag;
    }

    /// <summary>
    /// Adds or removes both flags together. They show only while function 161 is open, the role is
    /// in a gang, and counter 70 or 71 has remaining time.
    /// </summary>
    public void CheckReddot() {
        string flag = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266234)) + DailyWanfaUILogic.GetItemName(DailyActiveDef.GangWar);
        string flag2 = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(43038));

        bool visible = false;
        if (PluginMM.func_open.IsFuncOpen(161) && PluginMM.role.model.role.gang_id > 0) {
            uint request_time = PluginMM.counter.GetRemainTime(70);
            uint remaintime = PluginMM.counter.GetRemainTime(71);
            if (request_time > 0 || remaintime != 0) {
                visible = true;
            }
        }

        if (visible == false) {
            mygui2.UILogic.RemoveFlag(flag);
            mygui2.UILogic.RemoveFlag(flag2);
        }
        else {
            mygui2.UILogic.AddFlag(flag, mygui2.FlagType.RedDot);
            mygui2.UILogic.AddFlag(flag2, mygui2.FlagType.RedDot);
        }
    }
}
