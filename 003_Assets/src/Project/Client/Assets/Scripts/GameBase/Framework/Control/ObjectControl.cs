/*
 * Keeps the scene's object behaviours in a map keyed by aoi id. OnAppInit subscribes once to model
 * and plugin events, InitScene reads the scene settings, Update drives each object every frame,
 * and LeaveScene or OnRestart tears the objects down. Appear data is cached under a key made from
 * the scene instance id and the aoi id, in one of two caches picked by whether a pk mode is
 * entered. Missing appear data is collected through a flag map and requested in one batch per
 * frame. Wanfa data for players and robots is polled on a throttled schedule. InitScene must run
 * before Update or LeaveScene, because it sets _scenebase and _appear_cache.
 */
using System;
using System.Collections.Generic;
using entity;
using UnityEngine;

partial class ObjectControl : Control
{
    public ObjectModel model;

    Action<ObjBehaviour> dyq; // the delegate of EventObjRelive
    public event Action<ObjBehaviour> EventObjRelive { add { dyq += value; } remove { dyq -= value; } }

    private GameObject _root;
    private int _next_aoi_id;
    /// <summary>
    /// Live behaviours by aoi id; every loop here walks its Values array by index.
    /// </summary>
    private ArrayDictionaryT<int, ObjBehaviour> _obj_map = new ArrayDictionaryT<int, ObjBehaviour>();
    /// <summary>
    /// Per-aoi request state: Update gathers ids whose value is 1, sets them to 2 and asks the
    /// model for their appear data, so an id is requested once.
    /// </summary>
    private Dictionary<int, int> _miss_appear_flags = new Dictionary<int, int>();

    /// <summary>
    /// Update scans _miss_appear_flags only while this is true and resets it before scanning.
    /// </summary>
    private bool _has_miss_appear;

    private CachedDictionary<long, ObjAppearData> _appear_cache_game = new CachedDictionary<long, ObjAppearData>(500); // size value not fixed by the code
    private CachedDictionary<long, ObjAppearData> _appear_cache_pk = new CachedDictionary<long, ObjAppearData>(500); // size value not fixed by the code
    /// <summary>
    /// Points at _appear_cache_game or _appear_cache_pk, chosen in InitScene; null until InitScene
    /// has run.
    /// </summary>
    private CachedDictionary<long, ObjAppearData> _appear_cache;
    private Dictionary<int, ObjData> _trace_datas = new Dictionary<int, ObjData>();
    private int _main_aoi_id;
    private ObjData _main_data;

    private entity.SceneBase _scenebase;
    /// <summary>
    /// Scene instance id shifted into the upper 32 bits, so adding a positive aoi id gives a
    /// per-instance cache key, e.g. instance 3 and aoi 7 give 3&lt;&lt;32 + 7 = 12884901895.
    /// </summary>
    private long _scene_ins_id_scale;
    /// <summary>
    /// True only for the four scene sorts tested in InitScene.
    /// </summary>
    private bool _show_all_obj;
    private ISceneBehavior _scene_behaviour;

    public bool EnableVisiblebyDistance = true;
    /// <summary>
    /// Reused buffer of aoi ids whose wanfa data is missing; cleared at the start of each poll.
    /// </summary>
    List<int> _miss_wanfa_aoi_ids = new List<int>();

    bool _other_appear_visible_setting = true;
    float _time_update_visible;

    private List<ObjBehaviour> _tmp_list = new List<ObjBehaviour>();

    private List<LasterRelive> _laster_relive_list = new List<LasterRelive>();

    private bool _is_client_show_robot;
    private int _client_show_robot_num;
    private List<ObjBehaviour> _fake_player_list = new List<ObjBehaviour>();
    private List<Vector2> _fake_player_appear_nodes = new List<Vector2>();
    private List<Vector2> _fake_player_nodes = new List<Vector2>();
    private List<Vector2> _fake_player_end_nodes = new List<Vector2>();
    private List<int> _fake_player_pet_ids = new List<int>();
    private List<int> _fake_player_horse_ids = new List<int>();
    private int _ori_is_client_show_robot;
    private int _ori_client_show_robot_num;
    private bool _scene_has_fake_setting;
    private Task _fake_playter_task;

    public Action<DieEventParam> ObjAnimDeadEvent;
    public Action<ObjBehaviour> ObjDataDeadEvent;
    private Dictionary<int, long> m_obj_die_time_map = new Dictionary<int, long>();
    private List<int> m_miss_die_aoi = new List<int>();
    private List<ObjBehaviour> _tmp_die_objs = new List<ObjBehaviour>();

    private static float TMP_SORT_RADIUSE;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        // The root is kept across scene loads. None of these subscriptions is removed here, so
        // this method must run only once.
        _root = new GameObject("ObjectControlRoot");
        GameObject.DontDestroyOnLoad(_root);

        model.MainroleAppearChange += OnMainRoleAppearDataChange;
        model.OnObjAppearEvent += OnObjAppear;
        model.OnObjDisAppearEvent += OnObjDisAppear;

        PluginMM.task.model.TaskUpdateEvent += TaskUpdateEvent;

        model.EventWafaAoiUpdate += OnObjWanfaDataUpdate;

        PluginMM.fight.model.OnFightResult += OnFightResult;
        PluginMM.fight.model.OnFightHarm += OnFightHarm;
        PluginMM.fight.model.OnObjFightDead += OnObjFightDead;
        PluginMM.fight.model.OnFightError += OnFightError;

        PluginMM.timer.model.FakePlayerSettingEvent += OnFakePlayerSetting;
        PluginMM.func_open.model.OpenChangeEvent += HandleOpenChangeEvent;

        PluginMM.scene.NickPrefixsChangeEvent += OnNickPrefixsChange;

        PluginMM.team.model.TeamInfoChangeEvent += EventTeamChange;

        PluginMM.global_charm.model.OnGetGlobalInfoEvent += HandleOnGetGlobalInfoEvent;
        model.OnGetObjAppearDataEvent += OnGetObjAppearData;

        PluginMM.scene.model.RecvEnterSceneEvent += OnEnterScene;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void OnRestart()
    {
        // Passing false skips caching appear data, since both caches are cleared right after.
        ClearObject(false);
        _appear_cache_game.Clear();
        _appear_cache_pk.Clear();
        _laster_relive_list.Clear();
        model.Clear();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void ClearObject(bool save_appear_data)
    {
        // Resets the aoi id counter to -1 for the next scene.
        _next_aoi_id = -1;

        var _arr = _obj_map.Values;
        for(int i = 0; i < _arr.Length; i++)
        {
            var behav = _arr[i];
            if (save_appear_data)
            {
                var obj_data = behav.Data;
                // Only objects with a positive aoi id and loaded appear data are cached, keyed by
                // _scene_ins_id_scale + aoi_id, so returning to the same instance can reuse them.
                if(obj_data.aoi_id > 0 && obj_data.appear != null)
                {
                    long cache_key = this._scene_ins_id_scale + obj_data.aoi_id;
                    _appear_cache.Add(cache_key, obj_data.appear);
                }
            }
            behav.Destroy();
        }

        // The map is cleared only after the loop, because the loop walks its Values array.
        _obj_map.Clear();
        _miss_appear_flags.Clear();
        _has_miss_appear = false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnEnterScene()
    {
        // Drops model objects, death records and pending relives so nothing from the previous
        // scene carries over.
        model.Clear();
        ClearDieInfo();
        _laster_relive_list.Clear();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LeaveScene()
    {
        // Fake players are stopped before objects are destroyed; true keeps their appear data in
        // the current cache.
        StopFakePlayerAction();
        ClearObject(true);
        _trace_datas.Clear();
        _scene_behaviour = null;
        model._ClearLocalFightData();
        ObjBehaviour.GetCustomMotionHandler = null;
    }

    //加载地图相关
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void InitScene()
    {
        var model = PluginMM.scene.model;
        _scenebase = model.scene_base;

        _main_aoi_id = model.my_aoi_id;
        _main_data = null;

        // Pk scenes use their own cache, so game and pk appear data never share keys.
        _appear_cache = PluginMM.globak_pk.IsEntered || PluginMM.dynamic_pk.IsEntered ? _appear_cache_pk : _appear_cache_game;

        _scene_behaviour = PluginMM.scene.CurrentBehavior;

        _show_all_obj = _scenebase.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_ARENA ||
                       _scenebase.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_MOSHENDIAN ||
                       _scenebase.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_SIXGUO_TEMPLE ||
                       _scenebase.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_QINGSONG_DATI;

        InitFight();

        // Computed per scene; ClearObject builds cache keys from it when leaving.
        _scene_ins_id_scale = (long)model.scene_ins_id << 32;

        ObjBehaviour.GetCustomMotionHandler = null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void EnterScene()
    {
        
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Update()
    {
        // Nothing updates until the scene model is ready or while objects are paused by config.
        if(!PluginMM.scene.model.is_ready)
            return;

        if(BaseApp.config.pause_object)
            return;

        // The motion clock and network delay are set before any DoUpdate, so every object in this
        // frame reads the same time.
        MotionController.SetTime(TimeUtils.GetGameTimeMs(), TimeUtils.NetDelay);
        var _arr = _obj_map.Values;

        int i = 0;
        for(; i < _arr.Length; i++)
        {
            var obj = _arr[i];
            obj.DoUpdate();
        }

        if(_has_miss_appear)
        {
            // Reset before the scan; a flag raised later triggers another scan on a later frame.
            _has_miss_appear = false;
            List<int> ids = new List<int>();
            using(var el = _miss_appear_flags.GetEnumerator())
            {
                while (el.MoveNext())
                {
                    var pair = el.Current;
                    
                    if (pair.Value == 1)
                        ids.Add(pair.Key);
                }
            }

            if (ids.Count > 0)
            {
                foreach (var id in ids)
                {
                    // Marked 2 so later scans skip these ids while their request is pending.
                    _miss_appear_flags[id] = 2;
                }

                model.SendGetObjAppearData(ids);
            }
        }

        // These steps run after every object's DoUpdate in the same frame.
        UpdateObjectWanfaData();
        UpdateObjectVisibleByDistance();
        UpdateDieObj();
        UpdateReliveObj();
        UpdateParticalAppear();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void UpdateObjectWanfaData()
    {
        // Wanfa data is used only in the scene sorts listed in wanfa_aoi_data_scene_sorts.
        if (entity.SceneDefs.wanfa_aoi_data_scene_sorts.Contains(_scenebase.scene_sort_id) == false)
        {
            return;
        }

        // The scan runs only when TimeUtils.CheckFreq passes for this key with 1000, not every
        // frame.
        if (TimeUtils.CheckFreq("__wanfa_data_update", 1000))
        {
            _miss_wanfa_aoi_ids.Clear();
            var _arr = _obj_map.Values;

            for (int i = 0; i < _arr.Length; i++)
            {
                var obj = _arr[i];
                // Skips non-positive aoi ids, objects that are neither players nor robots, and
                // objects that already hold wanfa data.
                var flag = obj.Data.aoi_id <= 0 || !ObjUtils.IsPlayerOrRobot(obj.Data.aoi_type) || obj.Data.wanfa_data != null;
                if (flag)
                    continue;

                var wanfa_data = model.GetWanfaData(obj.Data.aoi_id);
                if (wanfa_data != null)
                {
                    obj.Data.wanfa_data = wanfa_data;
                    obj.OnLoadWanfaData();
                }
                else
                {
                    // Ids whose data the model lacks go into one batched request below.
                    _miss_wanfa_aoi_ids.Add(obj.Data.aoi_id);
                }
            }

            if (_miss_wanfa_aoi_ids.Count > 0)
            {
                model.RequestWanfaData(_miss_wanfa_aoi_ids);
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnObjWanfaDataUpdate(List<int> ids)
    {
        // Ids with no live object are ignored; their data stays in the model until
        // UpdateObjectWanfaData picks it up.
        if (ids == null) return;
        foreach(var id in ids)
        {
            var obj = this.GetObject(id, false);
            if(obj != null)
            {
                var wanfa_data = this.model.GetWanfaData(id);
                if (wanfa_data != null)
                {
                    obj.Data.wanfa_data = wanfa_data;
                    obj.OnLoadWanfaData();

                    // A change to the main role's data can change how other objects show, so all
                    // of them are refreshed.
                    if (obj.IsMainRole)
                    {
                        OnMainRoleZhenyinChange();
                    }
                }
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UpdateAllObjWanfaData()
    {
        ObjBehaviour obj;
        var _arr = _obj_map.Values;
        int i = 0;
        while (i < _arr.Length)
        {
            obj = _arr[i];

            // Reloads every object, with or without wanfa data.
            obj.OnLoadWanfaData();

            i++;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnMainRoleZhenyinChange()
    {
        var _arr = _obj_map.Values;
        int i = 0;
        while (i < _arr.Length)
        {
            var obj = _arr[i];

            // NPCs are always refreshed; other objects only when they are not the main role and
            // already hold wanfa data.
            bool flag = obj.Data.aoi_type == AoiObjectType.AOI_OBJECT_TYPE_ID_NPC ||
            (!obj.IsMainRole && obj.Data.wanfa_data != null);

            if (flag)
            {
                obj.OnLoadWanfaData();
            }
            i++;
        }
    }

}
