/*
 * Holds the client-side state of the player's main role: its behaviour and data, its pet and the
 * pet's hp, a per-scene robot map, the current target and four events. OnAppInit hooks handlers
 * onto role, scene, pet, role-select, mount, skill and ObjBehaviour events and caches the scene
 * and obj controls, so it must run before any of those handlers fire. Entering a scene resets the
 * robots, restriction, input lock, hate list and target, then calls DoOpertion. The transformation
 * and skill-id helpers read from the cached _main_behaviour and fall back to defaults when it is
 * null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using entity;

using Object=UnityEngine.Object;

partial class MainRoleControl : Control
{
	public MainRoleModel model;
    ObjBehaviour _main_behaviour;
    ObjBehaviour _main_role_pet;
    ObjData _main_data;
    long _main_role_pet_hp;

    /// <summary>
    /// Emptied on every OnEnterScene, so entries last only for the scene they were added in.
    /// </summary>
    System.Collections.Generic.Dictionary<int,ObjBehaviour> _robots = new System.Collections.Generic.Dictionary<int,ObjBehaviour>();

    public long LastActionTime {get {return _last_action_time;}}
    long _last_action_time;
    // the events keep their delegates in the fields the other pieces of the class call (dnz .. doc)
    Action dnz, doa, dob, doc;
    /// <summary>
    /// Outside code can only add or remove handlers; a field stays null until its first handler is
    /// added.
    /// </summary>
    public event Action MainRoleChangeEvent { add { dnz += value; } remove { dnz -= value; } }
    public event Action PetChangeEvent { add { doa += value; } remove { doa -= value; } }
    public event Action MainRoleIdleChangeEvent { add { dob += value; } remove { dob -= value; } }
    public event Action FightWithMainRoleEvent { add { doc += value; } remove { doc -= value; } }

    SceneControl _scene_ctrl;
    ObjectControl _obj_ctrl;
    long _main_role_ui_hp;
    bool _is_restrice;
    float _main_idle_time;
    bool _main_idle_state;
    public static bool EnableTraceInput;
    bool _is_lock_input;
    long _main_role_try_lianji_time;
    TaotuoPanel _taotuo_panel;
    int _try_taotuo_times;
    ObjBehaviour _current_target;
    ObjData _curent_target_data;
    bool _current_target_is_auto;
    bool _current_target_has_fight;
    long _current_target_hp;
    bool _current_target_is_lock;
    float _auto_select_distance;
    float _last_set_target_time;
    bool _target_has_appear;
    bool _has_target;
    System.Collections.Generic.List<ObjBehaviour> _change_target_list = new System.Collections.Generic.List<ObjBehaviour>();

    /// <summary>
    /// A handler that fires before this assignment sees null _scene_ctrl and _obj_ctrl.
    /// </summary>
    public override void OnAppInit ()
    {
        PluginMM.role.model.RoleChangeEvent += OnRoleChangeEvent;
        PluginMM.scene.model.RecvEnterSceneEvent += OnEnterScene;
        PluginMM.scene.LeaveSceneEvent += HandleLeaveSceneEvent;
        PluginMM.pet.model.OnPetsListUpdate += CheckMainroleDragonKai;
        PluginMM.select_role.CurrentRoleChangeEvent += HandleCurrentRoleChangeEvent;
        PluginMM.role.model.RoleExpUpEvent += HandleRoleExpUpEvent;
        PluginMM.scene.MapMaskChangeEvent += HandleMapMaskChangeEvent;
        PluginMM.obj.model.OnObjDisAppearEvent += OnObjDisAppear;
        PluginMM.pet.model.OnPetUpdate += HandleOnPetUpdate;
        PluginMM.role.model.RoleLevelUpEvent += HandleRoleLevelUpEvent;
        PluginMM.zuoqi.model.HorseDataUpdataEvent += OnHorseJinhuaRespEvent;
        PluginMM.skill.model.OnTmpSkillChange += OnTmpSkillChange;
        ObjBehaviour.MainRoleOrPetAttackEnemyEvent += MainRoleOrPetAttackEnemyEvent;
        ObjBehaviour.MainRoleOrPetBeAttackedEvent += MainRoleOrPetBeAttackedEvent;
        _scene_ctrl = PluginMM.scene;
        _obj_ctrl = PluginMM.obj;
    }

    void OnEnterScene ()
    {
        _robots.Clear ();
        _is_restrice = false;
        // The hate list is cleared first so that, in safe-mode scenes, the GetHateList call below
        // starts from an empty list.
        model.ClearHateList ();
        _is_lock_input = false;
        if(PluginMM.scene.CurrentBehavior.ShowSafeMode ())
        {            
            model.GetHateList ();
        }
        // The target fields are cleared before DoOpertion runs, so it starts with no target
        // carried over from the previous scene.
        _current_target = null;
        _curent_target_data = null;
        DoOpertion ();
    }

	/// <summary>
	/// After this, the transformation and skill-id helpers below return their defaults until
	/// _main_behaviour is set again.
	/// </summary>
	public void OnModelRestart()
	{
		_main_behaviour = null;
        _main_data = null;
        _main_role_pet_hp = 0;
        _main_role_pet = null;
	}
    
    /// <summary>
    /// Both outputs stay 0 unless a behaviour is cached and IsSuiteBianshen is true; with no
    /// behaviour the result is false, 0, 0.
    /// </summary>
    public bool GetBianshenInfo(out long start_time,out long end_time)
    {
        bool bianshen = false;
        start_time = 0;
        end_time = 0;
        if(_main_behaviour != null)
        {
            bianshen = _main_behaviour.BufferAttrib.IsSuiteBianshen;   
            if(bianshen)
            {
                start_time = _main_behaviour.BufferAttrib.BianshenStartTime;
                end_time = _main_behaviour.BufferAttrib.BianshenEndTime;
            }
        }
        return bianshen;
    }
    
    
    public bool HasUseBianshenSkill()
    {
        bool has = false;
        if(_main_behaviour != null)
        {
            has = _main_behaviour.HasUseBianshenSkill();
        }
        return has;
    }
    
    public int GetLastBianshenSkillid()
    {
        // Returns 0 both when no behaviour is cached and when the skill time info reports 0, so
        // callers cannot tell those cases apart.
        int id = 0;
        if(_main_behaviour != null)
        {
            id = _main_behaviour.GetSkillTimeInfo().GetLastBianshenSkillid();
        }
        return id;
    }
    
    
    public void ClearLastBianshenSkillid()
    {
        if(_main_behaviour != null)
        {
            _main_behaviour.GetSkillTimeInfo().ClearLastBianshenSkillid();
        }
    }
    public int GetLastGodSkillid()
    {
        int id = 0;
        if(_main_behaviour != null)
        {
            id = _main_behaviour.GetSkillTimeInfo().GetLastGodSkillid();
        }
        return id;
    }
    public void ClearLastGodSkillid()
    {
        if(_main_behaviour != null)
        {
            _main_behaviour.GetSkillTimeInfo().ClearLastGodSkillid();
        }
    }
	
    /// <summary>
    /// Leaving a scene and switching the current role both lead into the same OnMainRoleDataChange
    /// call.
    /// </summary>
    void HandleLeaveSceneEvent ()
    {
        OnMainRoleDataChange ();
    }

    void HandleCurrentRoleChangeEvent ()
    {
        OnMainRoleDataChange ();
    }
}
