/*
 * Shows the player's current outdoor task in a panel that switches between a JB view and a LinWei
 * view according to the outdoor model's CurrentTaskType. OnShow subscribes UpdateUI and related
 * handlers to model and counter events, and OnHide removes the same handlers, so each model change
 * re-runs UpdateUI, which routes to UpdateJibiaoUI or UpdateLinweiUI. The LinWei view keeps a
 * three-value state in _state, changed only through ChangeLinweiState, and runs named repeating
 * tasks for countdowns and the progress slider that exit once the state or task type no longer
 * matches. A one-shot flag, _can_get_hongbao, starts a slide animation on the intro text the first
 * time the reward condition is lost after accepting.
 */
using System;
using System.Collections;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

partial class OutdoorTaskPanel : MyPanel2
{
    GameObject _title_obj;
    GameObject _intro_obj;
    GameObject _progress_obj;
    ClipSlider _progress_slide;
    GameObject _progress_text;
    GameObject _linwei_obj;
    GameObject _jibiao_obj;

    /// <summary>
    /// Only ChangeLinweiState assigns _state, and UpdateLinweiUI picks accepted from SelfTask
    /// before unaccept from ServerTask; none is the default value, so a first call with none
    /// changes nothing and raises no event.
    /// </summary>
    enum PanelUILinweiState
    {
        none,
        unaccept,
        accepted,
    }

    OutdoorModel _outdoor_model;
    LinWeiTaskModel _linwei_model;

    /// <summary>
    /// Reset to true on each move into accepted and cleared by CheckCanGetHongbao, so the
    /// lost-reward animation plays at most once per accepted task.
    /// </summary>
    bool _can_get_hongbao = false;

    /// <summary>
    /// Static, so it is shared by every panel instance; it is raised before _state is assigned, so
    /// handlers that call HasLinweiTask still see the previous state.
    /// </summary>
    static public event Action StateChangeEvent;
    PanelUILinweiState _state;

    /// <summary>
    /// Kept so ClearHongbaoEffect can stop a running slide animation when the state changes or the
    /// stars run out.
    /// </summary>
    Task _hongbao_effect_task;

    protected override void OnInit()
    {
        _title_obj = FindChild("Background/Title");
        _intro_obj = FindChild("Background/Intro");
        _progress_obj = FindChild("Background/Progress");
        _linwei_obj = FindChild("LinWei");
        _jibiao_obj = FindChild("JiBiao");

        _progress_slide = _progress_obj.FindChild<ClipSlider>("Slider", false, true);
        _progress_text = _progress_obj.FindChild("ValueText", false, true);

        _outdoor_model = PluginMM.outdoor.model;
        _linwei_model = PluginMM.linwei_task.model;
    }

    public override bool OnPressBack()
    {
        return false;
    }

    protected override void OnShow()
    {
        // UpdateLinweiUI hides the intro and progress objects in several states, so they are
        // re-activated here before the first refresh decides again.
        _title_obj.SetActive(true);
        _intro_obj.SetActive(true);
        _progress_obj.SetActive(true);

        // Refreshes once before subscribing, so the panel is current even if no event fires while
        // it is shown.
        UpdateUI();

        PluginMM.outdoor.model.EventTaskInfoUpdate += UpdateUI;
        PluginMM.jiebiao.model.EventJiebiaoInfoUpdate += UpdateUI;

        PluginMM.linwei_task.model.OnLinWeiTaskListChange += OnLinweiTaskChange;
        PluginMM.linwei_task.model.OnSelfTaskChange += UpdateUI;

        PluginMM.counter.model.CountersChangeEvent += UpdateUI;

        PluginMM.linwei_task.model.LinweiNpcChangeHpEvent += HandleLinweiNpcChangeHpEvent;
    }

    protected override void OnHide()
    {
        base.OnHide();

        // Each handler removed here mirrors one added in OnShow; a missed pair would keep calling
        // into the hidden panel.
        PluginMM.outdoor.model.EventTaskInfoUpdate -= UpdateUI;
        PluginMM.jiebiao.model.EventJiebiaoInfoUpdate -= UpdateUI;

        PluginMM.linwei_task.model.OnLinWeiTaskListChange -= OnLinweiTaskChange;
        PluginMM.linwei_task.model.OnSelfTaskChange -= UpdateUI;

        PluginMM.counter.model.CountersChangeEvent -= UpdateUI;

        PluginMM.linwei_task.model.LinweiNpcChangeHpEvent -= HandleLinweiNpcChangeHpEvent;
    }

    public void ShowStateEffect(string id)
    {
        PluginMM.mainui.PlayEffect(id, 0f);
    }

    void UpdateUI()
    {
        // The small-map arrow effect belongs only to an unaccepted LinWei task, so any other task
        // type clears it; if the type is neither JB nor LinWei, nothing else changes.
        if (_outdoor_model.CurrentTaskType != PackOutdoor.TASK_TYPE.LinWeiTask)
            PluginMM.mainui.small_map.StopEffect(TASK_ARREOW_EFFECT);

        if (_outdoor_model.CurrentTaskType == PackOutdoor.TASK_TYPE.JBTask)
        {
            _linwei_obj.SetActive(false);
            _jibiao_obj.SetActive(true);

            UpdateJibiaoUI();
        }
        else if (_outdoor_model.CurrentTaskType == PackOutdoor.TASK_TYPE.LinWeiTask)
        {
            _jibiao_obj.SetActive(false);
            _linwei_obj.SetActive(true);

            UpdateLinweiUI();
        }
    }

    public void OnUIClick()
    {
        bool has_task = _outdoor_model.CurrentTaskType == PackOutdoor.TASK_TYPE.LinWeiTask;
        if (has_task)
            OnLinweiUIClick();
    }

    protected override void OnClick(string id)
    {
        // Only the "bg" id is handled; other ids are ignored.
        if (id == null)
            return;

        if (id == "bg")
        {
            if (_outdoor_model.CurrentTaskType == PackOutdoor.TASK_TYPE.LinWeiTask)
            {
                OnLinweiBackGroundClick();
            }
            else if (_outdoor_model.CurrentTaskType == PackOutdoor.TASK_TYPE.JBTask)
            {
                PluginMM.jiebiao.TryAcceptTask();
            }
        }
    }

    void UpdateJibiaoUI()
    {
        if (_outdoor_model.CurrentTaskType != PackOutdoor.TASK_TYPE.JBTask)
            return;

        var task = PluginMM.jiebiao.model.TaskInfo;
        if (task == null)
        {
            Log.LogError("不合法的悬赏任务");
            return;
        }

        // Stops any running countdown so that it is restarted below only while the task status is
        // 1.
        StopTask("_UpdateNextJibiaoTaskTime");

        var star_counter = PluginMM.counter.GetCounter((int)CounterType.jb_star);
        var count_counter = PluginMM.counter.GetCounter((int)CounterType.jb_count);

        // Starting is possible while either the star counter or the count counter is below its
        // stored-up maximum; when both are used up a fixed tip is shown and no countdown runs.
        bool can_start = star_counter.count < star_counter.now_storeup_count
            || count_counter.count < count_counter.now_storeup_count;
        if (!can_start)
        {
            SetText("Offset/LogoText", Lang.GetString("jb_use_up_tip"));
            SetText("Background/Intro", Lang.GetString("jb_task_intro_monsters_5"));
            return;
        }

        int monster_count = 0;
        if (task.monsters != null)
            monster_count = task.monsters.Count;

        // While status is 1 the intro lists both counters' usage and a repeating task updates the
        // countdown text.
        if (task.status == 1)
        {
            string txt = Lang.GetString("to_receive_a_mission", star_counter.count, star_counter.now_storeup_count);
            txt += "\n" + Lang.GetString("task_guai_num1", count_counter.count, count_counter.now_storeup_count);
            SetText("Background/Intro", txt);

            StartTask("_UpdateNextJibiaoTaskTime", _UpdateNextJibiaoTaskTime());
        }
        else
        {
            SetText("Offset/LogoText", Lang.GetString("/game/task/task_intro_title"));

            if (task.type == 0)
            {
                SetText("Background/Intro", Lang.GetString("jb_task_intro_normal"));
            }
            else if (task.type == 2)
            {
                // For type 2 the text counts down the remaining monsters out of 5: with 3 monsters
                // in the list it shows 2 of 5. Other non-zero types show the list size itself.
                int left_num = 5 - monster_count;
                string title_txt = Lang.GetString("task_guai_num", left_num, 5);
                SetText("Background/Intro", title_txt);
            }
            else
            {
                string title_txt = Lang.GetString("jb_task_intro_monsters_below5", monster_count, 5);
                SetText("Background/Intro", title_txt);
            }
        }
    }

    int GetNextJibiaoTaskLeftSecond()
    {
        int left = 0;
        // A start_time of 0 gives 0. Otherwise the result is start_time minus the current server
        // time in seconds, clamped at 0: start_time 1000 at server second 940 gives 60, at 1010
        // gives 0.
        if (PluginMM.jiebiao.model.TaskInfo.start_time == 0)
        {
            left = 0;
        }
        else
        {
            int localSecondTime = (int)(TimeUtils.GetServerTimeMs() / 1000);
            left = (int)PluginMM.jiebiao.model.TaskInfo.start_time - localSecondTime;
        }

        if (left < 0)
            left = 0;

        return left;
    }

    System.Collections.IEnumerator _UpdateNextJibiaoTaskTime()
    {
        // Registered to hide the small-map countdown when this task leaves.
        Task.SetLeave(() =>
        {
            PluginMM.mainui.small_map.HideCountDown(TIME_DIST_TIPS_TASK);
        });

        // TaskInfo is read once, so the loop watches that object's status; UpdateJibiaoUI restarts
        // the task to pick up a new one.
        var task = PluginMM.jiebiao.model.TaskInfo;
        if (_outdoor_model.CurrentTaskType != PackOutdoor.TASK_TYPE.JBTask)
            yield break;

        // Countdown markers are placed on the small map at the centers of both the gong and shou
        // areas, each only if its center is found.
        if (GetNextJibiaoTaskLeftSecond() > 0)
        {
            if (_outdoor_model.control.GetAreaCenter(task.gong_pos_id, out var center))
            {
                PluginMM.mainui.small_map.ShowCountDown("task_jiebiao_time", (int)task.start_time, VectorUtils.VECTOR3(center));
            }

            if (_outdoor_model.control.GetAreaCenter(task.shou_pos_id, out var scenter))
            {
                PluginMM.mainui.small_map.ShowCountDown("task_jiebiao_time", (int)task.start_time, VectorUtils.VECTOR3(scenter));
            }
            _outdoor_model.control.GetAreaCenter(task.gong_pos_id, out var fcenter);
        }

        // Runs until the task type changes or the captured task's status leaves 1, refreshing the
        // logo text after each yield of 500; once no time is left it shows the end text instead of
        // a time.
        while (_outdoor_model.CurrentTaskType == PackOutdoor.TASK_TYPE.JBTask && task.status == 1)
        {
            string time_txt;
            var left_second = GetNextJibiaoTaskLeftSecond();
            if (left_second > 0)
            {
                time_txt = TimeUtils.Format_Time_By_Seconds(left_second);
                time_txt = Lang.GetString("task_wait_countdown", time_txt);
            }
            else
            {
                time_txt = Lang.GetString("task_wait_countdown_end");
            }
            SetText("Offset/LogoText", time_txt);

            yield return 500;
        }
    }

    void UpdateLinweiUI()
    {
        if (_outdoor_model.CurrentTaskType != PackOutdoor.TASK_TYPE.LinWeiTask)
            return;

        // SelfTask wins over ServerTask: an accepted task sets accepted even if a server task also
        // exists.
        var task = _linwei_model.SelfTask;
        var server_task = _linwei_model.ServerTask;
        if (task != null)
        {
            ChangeLinweiState(PanelUILinweiState.accepted);
        }
        else if (server_task != null)//未接取
        {
            ChangeLinweiState(PanelUILinweiState.unaccept);
        }
        else
        {
            ChangeLinweiState(PanelUILinweiState.none);
        }

        var counter = PluginMM.counter.GetCounter((int)CounterType.XC_star);
        // Stars left are the stored-up maximum minus the used count; at zero every LinWei view is
        // replaced by the used-up title, and the countdown and animation are stopped.
        uint left = counter.now_storeup_count - counter.count;
        if (left == 0)
        {
            StopTask("_UpdateNextLinweiTaskTime");
            ClearHongbaoEffect();
            _progress_obj.SetActive(false);
            _intro_obj.SetActive(false);
            mygui_ext.SetText(_title_obj, Lang.GetString("magic_used_fail", counter.count));
            return;
        }

        switch (_state)
        {
            // With no task, the title is driven by the next-task countdown, which exits itself
            // once the state leaves none.
            case PanelUILinweiState.none:
                ClearHongbaoEffect();
                _progress_obj.SetActive(false);
                _intro_obj.SetActive(false);
                StartTask("_UpdateNextLinweiTaskTime", _UpdateNextLinweiTaskTime());
                return;
            case PanelUILinweiState.unaccept:
                ClearHongbaoEffect();
                _progress_obj.SetActive(false);
                mygui_ext.SetText(_title_obj, Lang.GetString("linwei_task_intro_unaccept"));
                _intro_obj.SetActive(false);
                return;
            // Only accepted falls through to build the progress view below.
            case PanelUILinweiState.accepted:
                break;
            default:
                return;
        }

        _progress_obj.SetActive(true);
        _intro_obj.SetActive(true);

        var base_task = task.base_task;

        // Each of the three task types sets the title and a progress label; HONGBAO and
        // DEFENSE_HONGBAO append the current step out of total steps.
        string txt = null;
        if (base_task.task_type == (uint)PackLinwei.TASK_TYPE.HONGBAO)
        {
            txt = Lang.GetString("task_already_acc") + Lang.GetString("task_step_num", base_task.now_step, base_task.totle_steps);
            mygui_ext.SetText(_progress_obj, "Progress/ValueText", Lang.GetString("task_wait_none2"));
        }
        else if (base_task.task_type == (uint)PackLinwei.TASK_TYPE.KILL_NPC)
        {
            txt = Lang.GetString("task_kill_npc");
            mygui_ext.SetText(_progress_obj, "Progress/ValueText", Lang.GetString("task_wait_none2"));
        }
        else if (base_task.task_type == (uint)PackLinwei.TASK_TYPE.DEFENSE_HONGBAO)
        {
            txt = Lang.GetString("task_defense_acc") + Lang.GetString("task_step_num", base_task.now_step, base_task.totle_steps);
            mygui_ext.SetText(_progress_obj, "Progress/ValueText", Lang.GetString("task_defense_progress"));
        }

        // Toggling the layout group off and on makes it lay out the children again after their
        // visibility and text changed.
        var layout = gameObject.GetComponent<VerticalLayoutGroup>();
        layout.enabled = false;
        layout.enabled = true;

        mygui_ext.SetText(_title_obj, txt);

        // Starts the repeating slider update, which stops itself when the state leaves accepted.
        StartTask("_UpdateLinweiSliderBar", _UpdateLinweiSliderBar());
    }

    void ChangeLinweiState(PanelUILinweiState state)
    {
        // Repeated calls with the same state do nothing, so the reset below and the event run only
        // on a real change.
        if (_state == state)
            return;

        if (StateChangeEvent != null)
            StateChangeEvent();

        // Entering accepted clears any old animation, re-arms the one-shot reward flag and
        // rewrites the intro from the task's table row. For DEFENSE_HONGBAO the slider starts full
        // and hongbao_param is shown as a percent: 0.6 shows as 60.
        if (state == PanelUILinweiState.accepted)
        {
            ClearHongbaoEffect();

            _can_get_hongbao = true;

            ResetHongbaoInfo();

            var task = _linwei_model.SelfTask.base_task;
            var csv = DB.LinweiTaskBaseMap[(int)task.task_type];

            if (task.task_type == (uint)PackLinwei.TASK_TYPE.DEFENSE_HONGBAO)
            {
                _progress_slide.Value = 1;
                mygui_ext.SetText(_progress_text, "task_wait_none");
                mygui_ext.SetText(_intro_obj, Lang.GetString("linwei_task_intro_accepted", (int)(csv.hongbao_param * 100f)));
            }
        }

        // An unaccepted task gets an arrow on the small map at its area center, only while stars
        // remain; every other state removes the arrow.
        if (state == PanelUILinweiState.unaccept)
        {
            var server_task = _linwei_model.ServerTask;
            uint pos = server_task.task_pos;
            Vector2 center = Vector2.zero;
            if (PluginMM.outdoor.GetAreaCenter((int)pos, out center))
            {
                var counter = PluginMM.counter.GetCounter((int)CounterType.XC_star);
                uint count = counter.now_storeup_count - counter.count;
                if (count != 0)
                    PluginMM.mainui.small_map.PlayEffect(TASK_ARREOW_EFFECT, "bind_jiebiao", VectorUtils.VECTOR3(center));
            }
        }
        else
        {
            PluginMM.mainui.small_map.StopEffect(TASK_ARREOW_EFFECT);
        }

        _state = state;
    }

    void OnLinweiTaskChange()
    {
        if (_outdoor_model.CurrentTaskType != PackOutdoor.TASK_TYPE.LinWeiTask)
            return;

        // A server task that is not yet accepted plays the submit effect, only while stars remain,
        // before the normal refresh.
        if (_linwei_model.ServerTask != null && _linwei_model.SelfTask == null)
        {
            var counter = PluginMM.counter.GetCounter((int)CounterType.XC_star);
            uint count = counter.now_storeup_count - counter.count;
            if (count > 0)
            {
                ShowStateEffect(EFFECT_SUBMIT_TASK);
            }
        }

        UpdateUI();
    }

    void HandleLinweiNpcChangeHpEvent(float t1)
    {
        if (_outdoor_model.CurrentTaskType != PackOutdoor.TASK_TYPE.LinWeiTask)
            return;

        // Only an accepted DEFENSE_HONGBAO task uses this value; it drives the slider and the
        // percent text, so 0.456 shows 45.
        if (_state != PanelUILinweiState.accepted
            || _linwei_model.SelfTask.base_task == null
            || _linwei_model.SelfTask.base_task.task_type != (uint)PackLinwei.TASK_TYPE.DEFENSE_HONGBAO)
            return;

        if (t1 < 0)
            t1 = 0;

        _progress_slide.Value = t1;
        mygui_ext.SetText(_progress_text, Lang.GetString("progress_text_hp", (int)(t1 * 100)));

        var base_task = _linwei_model.SelfTask.base_task;
        var csv = DB.LinweiTaskBaseMap[(int)base_task.task_type];

        // Falling below the table's hongbao_param loses the reward: with hongbao_param 0.6, a
        // value of 0.5 calls CheckCanGetHongbao(false).
        if (t1 < csv.hongbao_param)
        {
            CheckCanGetHongbao(false);
        }
    }

    System.Collections.IEnumerator _UpdateLinweiSliderBar()
    {
        if (_outdoor_model.CurrentTaskType != PackOutdoor.TASK_TYPE.LinWeiTask)
            yield break;

        // base_task and its table row are read once; a new accepted task starts a new run through
        // UpdateLinweiUI.
        var base_task = _linwei_model.SelfTask.base_task;
        var csv = DB.LinweiTaskBaseMap[(int)base_task.task_type];
        int start_time = (int)base_task.start_time;

        while (_state == PanelUILinweiState.accepted && _outdoor_model.CurrentTaskType == PackOutdoor.TASK_TYPE.LinWeiTask)
        {
            bool can_get = true;
            // For timed types the elapsed server seconds since start_time are capped at
            // task_time_long, drive the slider, and lose the reward once they reach hongbao_param.
            // With task_time_long 600, hongbao_param 300 and 320 seconds elapsed, the slider is
            // about 0.53 and can_get is false. DEFENSE_HONGBAO keeps can_get true here, so only
            // the HP handler can clear it.
            if (base_task.task_type != (uint)PackLinwei.TASK_TYPE.DEFENSE_HONGBAO)
            {
                int localSecondTime = (int)(TimeUtils.GetServerTimeMs() / 1000);
                int task_time = localSecondTime - start_time;
                if (task_time > csv.task_time_long)
                    task_time = csv.task_time_long;

                if (task_time >= csv.hongbao_param)
                    can_get = false;

                _progress_slide.Value = (float)task_time / (float)csv.task_time_long;
                mygui_ext.SetText(_progress_text, TimeUtils.Format_Time_By_Seconds(task_time));
            }

            CheckCanGetHongbao(can_get);

            yield return 500;
        }
    }

    int GetNextLinweiTaskLeftSecond()
    {
        int left = 0;
        // Same clamp as the JB version, reading NextTaskTime: a value of 0 or less gives 0.
        if (_linwei_model.NextTaskTime <= 0)
        {
            left = 0;
        }
        else
        {
            int localSecondTime = (int)(TimeUtils.GetServerTimeMs() / 1000);
            left = _linwei_model.NextTaskTime - localSecondTime;
        }

        if (left < 0)
            left = 0;

        return left;
    }

    System.Collections.IEnumerator _UpdateNextLinweiTaskTime()
    {
        Task.SetLeave(() =>
        {
            PluginMM.mainui.small_map.HideCountDown(TIME_DIST_TIPS_TASK);
        });

        if (_outdoor_model.CurrentTaskType != PackOutdoor.TASK_TYPE.LinWeiTask)
            yield break;

        // Shows the small-map countdown at the next task area only when time is left and the area
        // is known.
        if (GetNextLinweiTaskLeftSecond() > 0)
        {
            var center = PluginMM.linwei_task.GetNextTaskArea();
            if (center != null)
            {
                PluginMM.mainui.small_map.ShowCountDown(TIME_DIST_TIPS_TASK, _linwei_model.NextTaskTime, VectorUtils.VECTOR3(center.Value));
            }
        }

        // While no task exists, the title shows the time until the next task, or, once that
        // reaches 0, the remaining star count.
        while (_state == PanelUILinweiState.none && _outdoor_model.CurrentTaskType == PackOutdoor.TASK_TYPE.LinWeiTask)
        {
            var counter = PluginMM.counter.GetCounter((int)CounterType.XC_star);
            uint count = counter.now_storeup_count - counter.count;

            string intro;
            var leftSecond = GetNextLinweiTaskLeftSecond();
            if (leftSecond > 0)
            {
                string tt = TimeUtils.Format_Time_By_Seconds(leftSecond);
                intro = Lang.GetString("task_wait_left_time", tt);
            }
            else
            {
                intro = Lang.GetString("task_wait_none_next", count);
            }
            mygui_ext.SetText(_title_obj, intro);

            yield return 500;
        }
    }

    void CheckCanGetHongbao(bool can)
    {
        // Only a loss (false) while the flag is still set acts; the flag is cleared first so later
        // losses don't restart the animation.
        if (can)
            return;

        if (_can_get_hongbao == false)
            return;

        _can_get_hongbao = false;
        _hongbao_effect_task = StartTask("_ShowCantHongbaoEffect", _ShowCantHongbaoEffect());
    }

    void ClearHongbaoEffect()
    {
        // Stops the animation only if one was started and is still running.
        if (_hongbao_effect_task == null)
            return;
        if (_hongbao_effect_task.IsRunning == false)
            return;
        _hongbao_effect_task.Stop();
    }


    System.Collections.IEnumerator _ShowCantHongbaoEffect()
    {
        // The old text slides out on a copy while the real intro gets the new text and slides in
        // from the left, both over 0.5.
        var layout = gameObject.GetComponent<VerticalLayoutGroup>();
        layout.enabled = false;
        layout.enabled = true;

        // Positions use x = 0 as the resting place; width is the intro's current width, read after
        // the layout refresh.
        RectTransform rt = _intro_obj.transform as RectTransform;
        float start_x = 0f;
        float width = rt.rect.width;
        Vector2 start_pos = rt.anchoredPosition;
        start_pos.x = start_x;

        GameObject clone = ugui_ext.CreateCopy(_intro_obj);
        // When the task leaves, the intro is put back at rest, the clone is destroyed if still
        // present and the layout refreshed.
        Task.SetLeave(() =>
        {
            rt.anchoredPosition = start_pos;
            if (clone != null)
                UnityEngine.Object.Destroy(clone);

            var group = gameObject.GetComponent<VerticalLayoutGroup>();
            group.enabled = false;
            group.enabled = true;
        });

        float duration = 0.5f;
        Vector2 leave_pos = start_pos;
        leave_pos.x += width;
        Task.RunSubTask(TweenUtils.MovePos(clone.transform as RectTransform, leave_pos, duration, false, null));
        // The clone is also destroyed after the tween's duration, so it does not outlive the
        // slide.
        UnityEngine.Object.Destroy(clone, duration);

        var base_task = _linwei_model.SelfTask.base_task;
        var csv = DB.LinweiTaskBaseMap[(int)base_task.task_type];

        if (base_task.task_type == (uint)PackLinwei.TASK_TYPE.HONGBAO
            || base_task.task_type == (uint)PackLinwei.TASK_TYPE.KILL_NPC)
        {
            // task_time_long is shown in whole minutes; since it is assigned to an int elsewhere,
            // the division truncates: 600 shows 10, 90 shows 1.
            mygui_ext.SetText(_intro_obj, Lang.GetString("linwei_task_intro_no_hongbao", csv.task_time_long / 60));
        }
        else if (base_task.task_type == (uint)PackLinwei.TASK_TYPE.DEFENSE_HONGBAO)
        {
            mygui_ext.SetText(_intro_obj, Lang.GetString("linwei_task_intro_no_hongbao_defense"));
        }

        layout.enabled = false;
        layout.enabled = true;

        // After the text change and layout refresh the real intro is placed one width to the left
        // of rest, then moved back to x = 0.
        start_pos = rt.anchoredPosition;
        start_pos.x = start_x;
        rt.anchoredPosition = start_pos - new Vector2(width, 0f);

        yield return Task.Call(TweenUtils.MovePos(rt, start_pos, duration, false, null));
    }

    void ResetHongbaoInfo()
    {
        PackLinwei.linweiTaskBase base_task = _linwei_model.SelfTask.base_task;

        var csv = DB.LinweiTaskBaseMap[(int)base_task.task_type];

        // Timed types give hongbao_param in seconds, shown as truncated minutes (300 shows 5); the
        // defense type gives a fraction shown as a percent.
        if (base_task.task_type == (uint)PackLinwei.TASK_TYPE.HONGBAO)
        {
            mygui_ext.SetText(_intro_obj, Lang.GetString("linwei_task_intro_accepted_hongbao_2", (int)(csv.hongbao_param / 60f)));
        }
        else if (base_task.task_type == (uint)PackLinwei.TASK_TYPE.KILL_NPC)
        {
            mygui_ext.SetText(_intro_obj, Lang.GetString("linwei_task_intro_accepted_hongbao_1", (int)(csv.hongbao_param / 60f)));
        }
        else if (base_task.task_type == (uint)PackLinwei.TASK_TYPE.DEFENSE_HONGBAO)
        {
            mygui_ext.SetText(_intro_obj, Lang.GetString("linwei_task_intro_accepted", (int)(csv.hongbao_param * 100f)));
        }
    }

    void OnLinweiUIClick()
    {
        // Clicks move toward the next task area, the task area, or, for an accepted KILL_NPC task
        // whose boss is found, target the boss and move within 3 of it.
        switch (_state)
        {
            case PanelUILinweiState.none:
                {
                    PluginMM.linwei_task.MoveToNextTaskArea();
                }
                break;
            case PanelUILinweiState.unaccept:
                {
                    PluginMM.linwei_task.MoveToTaskArea();
                }
                break;
            case PanelUILinweiState.accepted:
                {
                    var task = _linwei_model.SelfTask.base_task;
                    if (task.task_type == (uint)PackLinwei.TASK_TYPE.KILL_NPC)
                    {
                        var obj = PluginMM.obj.FindMonsterByBaseID((int)task.boss_monster_id);
                        if (obj != null)
                        {
                            PluginMM.mainRole.SetTarget(obj, false);
                            PluginMM.mainRole.GetMainRole().StartMoveTo(obj, 3f);
                        }
                        else
                        {
                            PluginMM.linwei_task.MoveToTaskArea();
                        }
                    }
                    else
                    {
                        PluginMM.linwei_task.MoveToTaskArea();
                    }
                }
                break;
        }
    }
    void OnLinweiBackGroundClick()
    {
        // With stars left the click acts like OnUIClick; with none left and function 110 closed, a
        // confirm dialog offers to call PluginMM.outdoor.DoLeave; otherwise nothing happens.
        var counter = PluginMM.counter.GetCounter((int)CounterType.XC_star);
        uint count = counter.now_storeup_count - counter.count;
        if (count != 0)
        {
            OnUIClick();
            return;
        }

        bool fmisopen = PluginMM.func_open.IsFuncOpen(110);
        if (!fmisopen)
        {
            CommonMessagePanel.ShowYesNo("", Lang.GetString("open_panel_confirm2"), () =>
            {
                PluginMM.outdoor.DoLeave();
            }, null);
        }
    }

    public bool HasLinweiTask()
    {
        // True in the unaccept and accepted states of a LinWei task.
        return _outdoor_model.CurrentTaskType == PackOutdoor.TASK_TYPE.LinWeiTask && _state != PanelUILinweiState.none;
    }
}
