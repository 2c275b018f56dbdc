/*
 * Runs a scripted horse-race scene, registered with the scene manager under id 53. EnterScene
 * looks up the scene objects and calls InitRace, which spawns four horses and starts the
 * _PrepareForRace coroutine. That coroutine waits for the server start time and then calls
 * BeginRace, which runs two coroutines side by side: _HorseMove and _CameraFollow. _HorseMove
 * moves the horses from per-segment times, raises the camera switches and ends the race.
 * _CameraFollow carries out those switches. LeaveScene stops every task and restores the scene
 * objects, so it must run before the scene can be entered again.
 */
using PackHorseRace;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;
using entity;
using UnityEngine;
using obj;
using scenario;

public class HorseRaceControl : SceneBehavior
{
    /// <summary>
    /// Camera phases of the race; invalid is set by InitRace so that the first switch to begin is
    /// never skipped by SwitchCameraStatus's same-status check.
    /// </summary>
    private enum CameraStatus
    {
        begin = 0,
        follow = 1,
        focus1 = 2,
        focus2 = 3,
        end = 4,
        invalid = 5,
    }

    public HorseRaceModel model;
    private Task _prepare_task;
    private Task _horse_move_task;
    private Task _camera_follow_task;
    private HorseRaceMainPanel _main_panel;
    private HorseRacePreparePanel _prepare_panel;
    private HorseRaceResultPanel _result_panel;
    private HorseInfoPanel _info_panel;
    private GameObject _start_obj;
    private GameObject _finish_obj;
    /// <summary>
    /// Eleven scene markers, looked up by index 1 to 11 in EnterScene; UpdateLubiao keeps at most
    /// two of them active.
    /// </summary>
    private List<GameObject> _lubiao_objs;
    /// <summary>
    /// Last index applied by UpdateLubiao; -1 forces the next call to apply.
    /// </summary>
    private int _lubiao_index;
    private CameraStatus _camara_status;
    /// <summary>
    /// Spawned horses in the same order as model.HorseRaceInfo.horses, so list index i-1 pairs with
    /// horses[i-1].
    /// </summary>
    private List<ObjAppear> _horse_objs = new List<ObjAppear>();
    /// <summary>
    /// Horse with the smallest z, which is the leader because horses run toward -z; _HorseMove
    /// recomputes it each frame.
    /// </summary>
    private ObjAppear _first_horse;
    /// <summary>
    /// Set by RaceEnd; after that, _HorseMove stops wrapping positions and reports the server ranks
    /// instead of live distances.
    /// </summary>
    private bool _reached_end;
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior(53, this);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.BottomBar;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void EnterScene()
    {
        // Scene object paths are hard-coded, so renaming them in the scene makes Find return null
        // here.
        VFWatcher.OnHit(this, "\u8d5b\u9a6c");
        _start_obj = GameObject.Find("\u516c\u805a\u5ba312/\u516c\u805a\u5ba3\u5f15\u6397");
        _finish_obj = GameObject.Find("\u516c\u805a\u5ba312/\u7ec8\u70b9");
        _lubiao_objs = new List<GameObject>();
        for (int i = 1; i <= 11; ++i)
        {
            _lubiao_objs.Add(GameObject.Find(string.Format("\u516c\u805a\u5ba312/\u9053\u5177/\u8def\u6807/\u8def\u6807{0}", i)));
        }
        InitRace();
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LeaveScene()
    {
        // Puts every marker and the start and finish objects back to active, because InitRace and
        // UpdateLubiao hide them in the shared scene.
        if (_lubiao_objs != null)
        {
            foreach (GameObject obj in _lubiao_objs)
            {
                obj.SetActive(true);
            }
            _lubiao_objs.Clear();
            _lubiao_objs = null;
        }
        _start_obj.SetActive(true);
        _finish_obj.SetActive(true);
        _start_obj = null;
        _finish_obj = null;
        // Horses are destroyed before their tasks are stopped; the list object is kept and only
        // cleared, so a later InitRace can add to it again.
        if (_horse_objs != null)
        {
            foreach (ObjAppear obj in _horse_objs)
            {
                obj.Destroy(true);
            }
            _horse_objs.Clear();
        }
        if (_horse_move_task != null)
        {
            _horse_move_task.Stop();
            _horse_move_task = null;
        }
        if (_camera_follow_task != null)
        {
            _camera_follow_task.Stop();
            _camera_follow_task = null;
        }
        if (_prepare_task != null)
        {
            _prepare_task.Stop();
            _prepare_task = null;
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool OnTouchObject(ObjBehaviour obj)
    {
        return true;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool OnTouchTerrain(Vector3 pos)
    {
        return true;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnClickLeave()
    {
        // Leaving goes through a yes/no confirmation; only the yes callback leaves the behaviour.
        CommonMessagePanel.ShowYesNo("", Lang.GetString("SJ_HORSE_RACE_QUIT"), () =>
        {
            PluginMM.scene.LeaveCurrentBehaviour();
        }, null, "", 0);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool CanAction()
    {
        return false;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override float GetCameraLayerDistanceParam()
    {
        return 5;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Enter()
    {
        B2C_HORSE_RACE_MAIN horse_race_info = model.HorseRaceInfo;
        if (horse_race_info == null)
        {
            BaseMM.notice.ShowTip(".141.fxAIXIh03Y98nX5aLw2m", false, false);
            return;
        }
        if (horse_race_info.is_game_time != 1)
        {
            BaseMM.notice.ShowTip(Lang.GetString(".141.fxAIXIh03Y98nW5aLw2m"), false, false);
            return;
        }
        int server_time = TimeUtils.GetServerTimeSec();
        if (server_time >= horse_race_info.bet_end_time && server_time <= horse_race_info.game_begin_time)
        {
            CommonMessagePanel.ShowYesNo("", Lang.GetString("SJ_HORSE_RACE_ENTER"), () =>
            {
                model.Enter();
            }, null, "", 0);
            return;
        }
        if (server_time < horse_race_info.bet_begin_time || server_time > horse_race_info.bet_end_time)
        {
            BaseMM.notice.ShowTip(Lang.GetString("SJ_HORSE_RACE_BET_CLOSED"), false, false);
            return;
        }
        model.GetRaceInfo();
        base.ShowPanel<HorseRaceMainPanel>(ref _main_panel, true);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowHistory()
    {
        model.GetTopList();
        model.GetHistory();
        HorseRaceToplistPanel history_panel = new HorseRaceToplistPanel();
        history_panel.Show();
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsCanEnter()
    {
        B2C_HORSE_RACE_MAIN horse_race_info = model.HorseRaceInfo;
        if (horse_race_info == null)
        {
            return false;
        }
        int server_time = TimeUtils.GetServerTimeSec();
        if (server_time < horse_race_info.bet_end_time || server_time > horse_race_info.game_begin_time)
        {
            return false;
        }
        return true;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitRace()
    {
        // -1 differs from 1, so UpdateLubiao always applies here and shows only marker 1.
        _lubiao_index = -1;
        UpdateLubiao(1);
        _camara_status = CameraStatus.invalid;
        _start_obj.SetActive(true);
        _finish_obj.SetActive(false);
        B2C_HORSE_RACE_MAIN horse_race_info = model.HorseRaceInfo;
        // If the race info is gone, or the race has already started, the behaviour leaves at once
        // and no horses are spawned.
        if (horse_race_info == null || horse_race_info.is_game_time != 1)
        {
            BaseMM.notice.ShowTip(".141.fxAIXIh03Y98nX5aLw2m", false, false);
            PluginMM.scene.LeaveCurrentBehaviour();
            return;
        }
        int server_time = TimeUtils.GetServerTimeSec();
        if (server_time >= horse_race_info.game_begin_time)
        {
            string desc = Lang.GetString(".1.WTSoT8uRkX0gfYVNT7Wd");
            CommonMessagePanel.ShowOk("", desc, delegate()
            {
                PluginMM.scene.LeaveCurrentBehaviour();
            }, null, "", 0);
            return;
        }
        // Lane x positions, three units apart; only the first four entries of horses are read, so
        // fewer than four entries would throw.
        float[] arr_pos = new float[]
        {
            29.7f,
            32.7f,
            35.7f,
            38.7f
        };
        for (int i = 1; i <= arr_pos.Length; ++i)
        {
            PackHorseRace.HorseRaceHorseInfo horse_info = horse_race_info.horses[i - 1];
            HorseRace race_data = DB.HorseRaceMap[horse_info.horse_id];
            int res_id = race_data.res_id;
            ObjAppear obj = CreateHorse(i, arr_pos[i - 1], res_id);
            _horse_objs.Add(obj);
        }
        // The task object is reused across entries; Start is given a fresh coroutine each time.
        if (_prepare_task == null)
        {
            _prepare_task = new Task(true);
        }
        _prepare_task.Start(_PrepareForRace());
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _PrepareForRace()
    {
        if (model.HorseRaceInfo.game_begin_time - TimeUtils.GetServerTimeSec() < 4)
        {
            ShowPanel<HorseRacePreparePanel>(ref _prepare_panel, true);
            yield return null;
            // Index 1 is the second lane, the same horse the follow camera tracks; this seeds the
            // leader search in _HorseMove.
            _first_horse = _horse_objs[1];
            SwitchCameraStatus(CameraStatus.begin);
        }
        else
        {
            ShowPanel<HorseRacePreparePanel>(ref _prepare_panel, false);
            GameObject start_ani = GameObject.Find("\u516c\u805a\u5ba312/\u5751\u57ce\u98ce\u683c/\u79cd\u690d\u533a_1/\u9a6c\u5206\u5e03\u533a/\u9a6c\u70b9A");
            Animation start_anim = start_ani.GetComponent<Animation>();
            start_anim.Stop();
            start_anim.Play();
            PluginMM.camera.StopFollow();
            Transform cam_trans = PluginMM.camera.GetCameraTransform();
            GameObject dummy_target = mygui_ext.FindChild(start_ani, "Dummy_target3", false, true);
            cam_trans.position = dummy_target.transform.position;
            cam_trans.rotation = dummy_target.transform.rotation;
            FilmViewPanel film_panel = new FilmViewPanel(FilmViewType.Full, 2800);
            film_panel.depth = 2800;
            film_panel.Show();
            Task.Run(film_panel.ChangeAlpha(1f, 0f, Time.time, 2f, false));
            // The camera is pinned again every frame because the dummy is animated; stopping
            // follow first keeps the camera controller from moving it back.
            while (start_anim.isPlaying)
            {
                cam_trans.position = dummy_target.transform.position;
                cam_trans.rotation = dummy_target.transform.rotation;
                yield return null;
            }
            yield return Task.Call(film_panel.ChangeAlpha(0f, 1f, Time.time, 0.5f, false));
            ShowPanel<HorseRacePreparePanel>(ref _prepare_panel, true);
            TanmuPanel.ShowTanmu();
            _first_horse = _horse_objs[1];
            SwitchCameraStatus(CameraStatus.begin);
            yield return Task.Call(film_panel.ChangeAlpha(1f, 0f, Time.time, 0.5f, false));
            film_panel.Hide();
        }
        while (TimeUtils.GetServerTimeSec() <= model.HorseRaceInfo.game_begin_time)
        {
            yield return 1000;
        }
        BeginRace();
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RaceEnd()
    {
        _reached_end = true;
        ShowPanel<HorseRaceResultPanel>(ref _result_panel, true);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BeginRace()
    {
        _reached_end = false;
        ShowPanel<HorseInfoPanel>(ref _info_panel, true);
        for (int i = 1; i <= 4; ++i)
        {
            ObjAppear horse = _horse_objs[i - 1];
            ObjAnimPlayInfo play_info = new ObjAnimPlayInfo();
            play_info.type = ObjAnimType.Custom;
            play_info.fname = "\u796d\u575b\u8d5b\u9a6c\u8dd1\u52a8";
            play_info.play_mode = ObjAnimPlayMode.Play;
            play_info.custom_anim_wrap_mode = WrapMode.Loop;
            horse.Notice(ObjNotice.OnPlayCustom, play_info);
        }
        if (_prepare_task != null)
        {
            _prepare_task.Stop();
            _prepare_task = null;
        }
        ShowPanel<HorseRacePreparePanel>(ref _prepare_panel, false);
        if (_horse_move_task == null)
        {
            _horse_move_task = new Task(true);
        }
        _horse_move_task.Start(_HorseMove());
        if (_camera_follow_task == null)
        {
            _camera_follow_task = new Task(true);
        }
        _camera_follow_task.Start(_CameraFollow());
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _HorseMove()
    {
        float play_time = 0;
        int end_time = 0;
        int first_order = 1;
        // first_order is the order_by of the rank-1 horse; it falls back to 1 if no horse has rank
        // 1. The remaining-distance readout follows this horse.
        foreach (PackHorseRace.HorseRaceHorseInfo info in model.HorseRaceInfo.horses)
        {
            if (info.rank == 1)
            {
                first_order = info.order_by;
                break;
            }
        }
        List<HorseInfoPanel.HorseTmpRank> ranks = new List<HorseInfoPanel.HorseTmpRank>();
        while (!_reached_end || TimeUtils.GetGameTimeSec() <= end_time)
        {
            yield return null;
            play_time += Time.deltaTime;
            bool need_loop = false;
            // Largest circle_index over the four horses this frame, at least 1; this drives the
            // camera phases and UpdateLubiao.
            int max_circle = 1;
            for (int i = 1; i <= 4; ++i)
            {
                ObjAppear horse = _horse_objs[i - 1];
                bool reach_end = false;
                int circle_index = 0;
                float speed = GetHorseSpeed(play_time, i, out reach_end, out circle_index);
                if (circle_index >= max_circle)
                {
                    max_circle = circle_index;
                }
                Vector3 pos = horse.Root.transform.position;
                pos.z -= speed * Time.deltaTime;
                horse.Root.transform.position = pos;
                if (pos.z < 0)
                {
                    need_loop = true;
                }
                // Only the first horse to finish triggers RaceEnd and sets the three-second
                // end_time; later finishers are ignored here.
                if (!_reached_end && reach_end)
                {
                    RaceEnd();
                    end_time = TimeUtils.GetGameTimeSec() + 3;
                }
            }
            // The shift is applied to all horses at once, so their relative gaps are kept; after
            // the race ends, positions are no longer wrapped.
            if (need_loop && !_reached_end)
            {
                for (int i = 1; i <= 4; ++i)
                {
                    ObjAppear horse = _horse_objs[i - 1];
                    Vector3 pos = horse.Root.transform.position;
                    pos.z += 300;
                    horse.Root.transform.position = pos;
                }
            }
            for (int i = 1; i <= 4; ++i)
            {
                ObjAppear horse = _horse_objs[i - 1];
                if (horse.Root.transform.position.z < _first_horse.Root.transform.position.z)
                {
                    _first_horse = horse;
                }
            }
            if (_info_panel != null)
            {
                ranks.Clear();
                for (int i = 1; i <= 4; ++i)
                {
                    PackHorseRace.HorseRaceHorseInfo horse_info = model.HorseRaceInfo.horses[i - 1];
                    float distance = GetHorseDistance(play_time, horse_info.order_by);
                    if (horse_info.order_by == first_order)
                    {
                        _info_panel.SetLeft(1200f - distance);
                    }
                    HorseInfoPanel.HorseTmpRank rank = default(HorseInfoPanel.HorseTmpRank);
                    rank.order_by = horse_info.order_by;
                    rank.distance = distance;
                    if (_reached_end)
                    {
                        rank.distance = 1200 - horse_info.rank;
                    }
                    rank.nick = DB.HorseRaceMap[horse_info.horse_id].title;
                    rank.xiazhu = horse_info.bet_my_num ?? 0;
                    ranks.Add(rank);
                }
                // Sorted by descending distance. The comparer truncates the scaled difference to
                // int, so horses closer than 0.01 units compare as equal. After the finish,
                // distance is 1200 - rank, so rank 1 sorts first.
                ranks.Sort((rank_a, rank_b) => (int)(rank_b.distance * 100f - rank_a.distance * 100f));
                _info_panel.SetInfo(ranks);
            }
            // The end camera takes priority when the leading circle is 12 and the leader is at z
            // 162 or less. Slow motion at 0.2 applies only while the leader is between z 150 and
            // 155.5. Focus1 covers circles 3 to 5 and focus2 covers 6 to 8, each only while the
            // leader is within z 150 to 200. Repeating a switch every frame is harmless because
            // SwitchCameraStatus returns early on the same status.
            if (max_circle == 12 && _first_horse.Root.transform.position.z <= 162)
            {
                SwitchCameraStatus(CameraStatus.end);
                float first_z = _first_horse.Root.transform.position.z;
                if (first_z > 150 && first_z < 155.5f)
                {
                    TimeUtils.SetTimeScale(0.2f);
                }
            }
            else if (max_circle >= 3 && max_circle < 6)
            {
                float first_z = _first_horse.Root.transform.position.z;
                if (first_z >= 150 && first_z <= 200)
                {
                    SwitchCameraStatus(CameraStatus.focus1);
                }
            }
            else if (max_circle >= 6 && max_circle < 9)
            {
                float first_z = _first_horse.Root.transform.position.z;
                if (first_z >= 150 && first_z <= 200)
                {
                    SwitchCameraStatus(CameraStatus.focus2);
                }
            }
            UpdateLubiao(max_circle);
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private float GetHorseDistance(float consume_time, int index)
    {
        float distance_circle = 0;
        PackHorseRace.HorseRaceHorseInfo horse_info = model.HorseRaceInfo.horses[index - 1];
        List<float> arr_tab_time = horse_info.arr_tab_time;
        float time_circle = 0;
        foreach (float time2 in arr_tab_time)
        {
            time_circle += time2;
            if (consume_time < time_circle)
            {
                distance_circle += (time2 - (time_circle - consume_time)) / time2 * 100f;
                break;
            }
            distance_circle += 100;
        }
        return distance_circle;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private float GetHorseSpeed(float consume_time, int index, out bool reached, out int circle_index)
    {
        reached = false;
        circle_index = 1;
        PackHorseRace.HorseRaceHorseInfo horse_info = model.HorseRaceInfo.horses[index - 1];
        List<float> arr_tab_time = horse_info.arr_tab_time;
        float time_circle = 0;
        foreach (float time2 in arr_tab_time)
        {
            if (consume_time < time_circle + time2)
            {
                return 100f / time2;
            }
            circle_index += 1;
            time_circle += time2;
        }
        reached = true;
        return 25;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _CameraFollow()
    {
        // The leave callback restores time scale 1, since _HorseMove can set 0.2; the end branch
        // also restores it directly before finishing.
        Task.SetLeave(() =>
        {
            TimeUtils.SetTimeScale(1f);
        });
        yield return 1000;
        // The start object is hidden, and the camera moves from the fixed begin view to following,
        // after the initial yield of 1000.
        _start_obj.SetActive(false);
        SwitchCameraStatus(CameraStatus.follow);
        CameraControl camera = PluginMM.camera;
        while (true)
        {
            // Follow needs no per-frame work because the camera controller tracks the target set
            // in SwitchCameraStatus.
            if (_camara_status == CameraStatus.follow)
            {
            }
            else if (_camara_status == CameraStatus.focus1)
            {
                // Each focus view aims at the leader for 3500 ms of game time and then returns to
                // follow. _HorseMove may switch it straight back to focus if the leader is still
                // within z 150 to 200.
                long focus_end = TimeUtils.GetGameTimeMs() + 3500L;
                while (TimeUtils.GetGameTimeMs() < focus_end)
                {
                    camera.GetCameraTransform().LookAt(_first_horse.Root.transform.position);
                    yield return null;
                }
                SwitchCameraStatus(CameraStatus.follow);
            }
            else if (_camara_status == CameraStatus.focus2)
            {
                long focus_end = TimeUtils.GetGameTimeMs() + 3500L;
                while (TimeUtils.GetGameTimeMs() < focus_end)
                {
                    camera.GetCameraTransform().LookAt(_first_horse.Root.transform.position);
                    yield return null;
                }
                SwitchCameraStatus(CameraStatus.follow);
            }
            else if (_camara_status == CameraStatus.end)
            {
                // Once in the end phase, it waits for the finish, yields 300, resets the time
                // scale and ends the coroutine, so no later phase applies.
                while (!_reached_end)
                {
                    yield return null;
                }
                yield return 300;
                TimeUtils.SetTimeScale(1f);
                yield break;
            }
            yield return null;
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SwitchCameraStatus(CameraStatus status)
    {
        if (_camara_status == status)
        {
            return;
        }
        CameraControl camera = PluginMM.camera;
        _camara_status = status;
        switch (status)
        {
        case CameraStatus.begin:
        {
            PluginMM.camera.StopFollow();
            Transform cam_trans = camera.GetCameraTransform();
            cam_trans.position = new Vector3(22.2f, 9.6f, 105.8f);
            cam_trans.eulerAngles = new Vector3(15, 15, 0);
            break;
        }
        case CameraStatus.follow:
        {
            camera.StartFollow(_horse_objs[1].Root.transform, false);
            camera.SetCameraParams_AngleX(20);
            camera.SetCameraParams_AngleY(-225);
            camera.LockView.offset_y = 1.5f;
            camera.LockView.distance = 20;
            break;
        }
        case CameraStatus.focus1:
        {
            PluginMM.camera.StopFollow();
            Transform cam_trans = camera.GetCameraTransform();
            cam_trans.position = new Vector3(10.2f, 8.66f, 155.9f);
            cam_trans.eulerAngles = new Vector3(8, 27, -2.15f);
            break;
        }
        case CameraStatus.focus2:
        {
            PluginMM.camera.StopFollow();
            Transform cam_trans = camera.GetCameraTransform();
            cam_trans.position = new Vector3(50.2f, 8.66f, 155.9f);
            cam_trans.eulerAngles = new Vector3(8, 27, -2.15f);
            break;
        }
        case CameraStatus.end:
        {
            _finish_obj.SetActive(true);
            PluginMM.camera.StopFollow();
            Transform cam_trans = camera.GetCameraTransform();
            cam_trans.position = new Vector3(6.69f, 8.646f, 150f);
            cam_trans.eulerAngles = new Vector3(10, 90, 0);
            break;
        }
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private ObjAppear CreateHorse(int index, float x_pos, int res_id)
    {
        // Builds a bare GameObject and lets ObjUtils.CreateAppear attach the horse model for
        // res_id. partical_id is offset by the lane index so each lane gets a distinct id. Horses
        // start at z 150 facing -z, the direction _HorseMove moves them.
        GameObject obj = new GameObject(string.Format("\u4e3b\u573a\u666f_\u9a6c_{0}", index));
        HorseAppearData data = new HorseAppearData();
        data.res_id = res_id;
        data.partical_id = 34040642 + index;
        ObjAppear appear = ObjUtils.CreateAppear(data);
        appear.Init(obj, true);
        appear.SetData(data, null);
        obj.transform.position = new Vector3(x_pos, 0.2f, 150);
        obj.transform.forward = new Vector3(0, 0, -1);
        return appear;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetHorseCountryPic(int country_id)
    {
        return string.Format("\u5927\u4e71\u6597_\u56fe\u96c6/\u8d5b\u9a6c_\u56fd\u5bb6_{0}", country_id);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateLubiao(int index)
    {
        if (index == _lubiao_index)
        {
            return;
        }
        _lubiao_index = index;
        for (int i = 1; i <= _lubiao_objs.Count; ++i)
        {
            GameObject obj = _lubiao_objs[i - 1];
            if (i == _lubiao_index || i == _lubiao_index - 1)
            {
                obj.SetActive(true);
                continue;
            }
            obj.SetActive(false);
        }
    }
}
