/*
 * Runs the normal main city scene: at app init it subscribes to the model's fireworks events and
 * registers itself for the main city sort id. EnterScene hooks the relive and jicheng callbacks,
 * requests fireworks info, reacts to the scene just left and runs a set of feature checks.
 * LeaveScene unhooks those callbacks and zeroes the fireworks timer, which stops Update from
 * spawning effects. While the timer is running and quality is high enough, Update plays a
 * fireworks effect near the main role every 3 or 4 game seconds.
 */
using System;
using UnityEngine;

class MainCityControl : SceneBehavior
{
    public MainCityModel model;
    McityYanhuakPanel _yanhua_panel;
    long _next_check_yanhua_time = 0;

    public override void OnAppInit()
    {
        // These model subscriptions are never removed in LeaveScene, so both handlers also fire
        // while the player is in other scenes.
        model.EventActivityYanhuaUpdate += HandleEventUpdate;
        model.EventActivityYanhuaPlayed += HandleEventActivityYanhuaPlayed;

        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_NORMAL_MCITY, this);
    }

    public override void OnPostFirstEnterScene()
    {
        model.GetFCUpdateInfo();    // 请求粉丝活动的更新公告(service_mgr)
    }

    public void HandleEventUpdate()
    {
        // 以下检查主城的烟花活动是否开启 ==================================================
        bool open = false;
        OpeActivityMenu menu = PluginMM.opeActivity.model.
            GetOpeInfo_bybaseid(21);

        // Without this menu entry there is no flag to update, so nothing changes.
        if (menu == null)
        {
            return;
        }

        uint now = (uint)TimeUtils.GetServerTimeSec();
        if (this.model.ActivityYanhuaInfo != null)
        {
            // Both bounds are inclusive: with begin 100 and end 200, a server time of 200 still
            // counts as open.
            open = (now >= model.ActivityYanhuaInfo.begin_time)
                && (now <= model.ActivityYanhuaInfo.end_time);
        }

        if (open)
        {
            // The menu's fetch flag is cleared only while the activity is open. A null activity
            // info leaves open false, so the flag is set.
            menu.is_fetch_finished = false;
        }
        else
        {
            menu.is_fetch_finished = true;
        }
    }

    public override MainUIMode GetMainUIMode()
    {
        VFWatcher.OnHit(this, "GetMainUIMode");
        return MainUIMode.MainCity;
    }

    public override void EnterBehavior()
    {
 
    }

    public override void EnterScene()
    {
        PluginMM.jiazu.model.OnReceiveReLive += CheckRelive;
        PluginMM.jicheng.model.OnRecvMain += CheckJicheng;
        // A nonzero value both delays the first fireworks check by 5 game seconds and tells Update
        // that the scene is active.
        _next_check_yanhua_time = TimeUtils.GetGameTimeSec() + 5;

        VFWatcher.OnHit(this, "进入主城");
        model.GetYanhuaActivityInfo();

        entity.SceneBase prev_scene_base = PluginMM.scene.model.prev_scene_base;
        // After returning from one of these scenes, any reward still pending is shown.
        if (prev_scene_base != null &&
            (prev_scene_base.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_BABEL
            || prev_scene_base.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_TEAM
            || prev_scene_base.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_ENROLL_BABEL
            || prev_scene_base.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_ENTER_BABEL))
        {
            if (PluginMM.reward_ctrl.model.CurrentReward != null)
            {
                PluginMM.reward_ctrl.ShowCommonReward();
            }
        }

        if (prev_scene_base != null)
        {
            if (prev_scene_base.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_BABEL_ARRIVE_PAL) //抵达复兴神殿
            {
                PluginMM.babel.ShowMainPanel();
            }

            if (prev_scene_base.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_UNDER_CROFT)
            {
                PluginMM.undercroft.ShowMainPanel();
            }

            if (prev_scene_base.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_JI_YUAN)
            {
                PluginMM.rating.CheckRateEvent(new int[] { 7 });
            }

            // This message appears only after an automatic relive triggered by a timeout in the
            // babel scene.
            if (RelivePanel.is_auto_relive_by_time_out &&
                prev_scene_base.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_BABEL)
            {
                string message = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(1068));
                CommonMessagePanel.ShowOk(null, message, null, null, "", 0);
            }
        }
        // ====================================================================
        if (PluginMM.jicheng.model._jicheng != null && PluginMM.jicheng._message_panel == null)
        {
            //显示集成页面
            PluginMM.jicheng.ShowJichengPanel();
        }
        // ====================================================================
        PluginMM.dynamic_pk.Disconnect();
        PluginMM.mainRole.CheckOnHorse(true);
        PluginMM.wedding.checkWeddingEnter();
        PluginMM.rating.CheckRateEvent(new int[] { 11 });
        PluginMM.direct_gift.CheckNode();
        PluginMM.obj.InitFakePlayerAction();
        PluginMM.zhanbu.model.SendGetZhanbuInfo();
        // ====================================================================
        PluginMM.jiazu.CheckRelive();
    }

    public override void LeaveScene()
    {
        // These removals mirror the additions in EnterScene, so re-entering the scene does not
        // stack duplicate handlers.
        PluginMM.jicheng.model.OnRecvMain -= CheckJicheng;
        PluginMM.jiazu.model.OnReceiveReLive -= CheckRelive;

        // Zero makes Update skip fireworks until the next EnterScene.
        _next_check_yanhua_time = 0;
    }

    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.MainCity;
    }

    public override string GetObjCampTitle(ObjBehaviour obj)
    {
        return ObjUtils.GetHeadInfoGangTitle(obj.Data);
    }

    public override void Update()
    {
        base.Update();

        // Fireworks are skipped at quality level 1 or lower.
        if(BaseMM.quality.QualityLevel > 1 && _next_check_yanhua_time > 0)
        {

            if (TimeUtils.GetGameTimeSec() > _next_check_yanhua_time)
            {
                // The integer Random.Range excludes its maximum, so the next check comes 3 or 4
                // seconds later.
                _next_check_yanhua_time = TimeUtils.GetGameTimeSec() + UnityEngine.Random.Range(3, 5);

                string effect = model.GetYanhuaEffectID();

                if(effect != null)
                {
                    ObjData role = PluginMM.mainRole.GetMainRoleData();

                    // The role's x and z give its position on the ground plane.
                    Vector2 pos = PluginMM.scene.GetRandomPos(role.pos.x, role.pos.z, 8, 3);
                    Vector2 vpos = new Vector2(pos.x, pos.y);

                    SceneEffect.PlayPosEffect(effect, vpos.x, vpos.y);
                }
            }
        }
        
    }

    void HandleEventActivityYanhuaPlayed()
    {
        // 以下检查主城的烟花活动是否开启 ==================================================
        bool is_scene_open_yanhua = model.ActivityYanhuaInfo != null
            && PluginMM.scene.model.scene_base.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_NORMAL_MCITY;

        // The handler stays subscribed outside the main city, so it exits unless fireworks info
        // exists and the current scene is the normal main city.
        if (!is_scene_open_yanhua)
        {
            return;
        }

        PackFireworksActivity.B2C_FIREWORKS_ACTIVITY_FIRE fork = model.LastPlayedYanhua;

        bool is_self = fork.cid == PluginMM.role.model.role.id;

        // Fireworks fired by other players are ignored once the rest time drops to zero or below;
        // the player's own fireworks always continue.
        if (model.YanhuaRestTime <= 0 && !is_self)
        {
            return;
        }

        // For example, a cur_score of 90 with a need_score of 100 gives 0.9, which reaches the
        // threshold and opens the panel.
        float percent = (float)PluginMM.mainCity.model.LastPlayedYanhua.cur_score
            / (float)PluginMM.mainCity.model.ActivityYanhuaInfo.need_score;

        // 根据烟花活动进度进行逻辑处理+界面显示
        if (percent >= 0.9f || is_self)
        {
            // 进度达到 0.9f 的时候出现大奖展示
            base.ShowPanel<McityYanhuakPanel>(ref _yanhua_panel, true);
        }
    }

    /// <summary>
    /// Uses the same condition as EnterScene, so the jicheng panel opens only when no message panel
    /// is already showing.
    /// </summary>
    private void CheckJicheng()
    {
        var jicheng = PluginMM.jicheng.model._jicheng;
        if (jicheng != null && PluginMM.jicheng._message_panel == null)
        {
            PluginMM.jicheng.ShowJichengPanel();
        }
    }

    private void CheckRelive()
    {
        PluginMM.jiazu.CheckRelive();
    }
}
