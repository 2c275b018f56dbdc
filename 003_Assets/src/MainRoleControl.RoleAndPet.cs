/*
 * Follows the local player's own character and its pet, and raises callbacks when their state
 * changes. OnAddMainRole and OnAddMainRolePet store the behaviour, data and pet objects that every
 * other member reads. Update runs each frame. It does nothing until the scene is ready and the
 * main role exists. It then compares cached hp, restriction and idle values with the live object
 * and calls dnz, dob or doa when one changes. It also runs the periodic tasks: starting auto play
 * after inactivity, the upgrade check and the raid-end check.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

internal partial class MainRoleControl : Control {
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update() {
        SceneModel scene_model = PluginMM.scene.model;
        if (!scene_model.is_ready) {
            return;
        }

        if (_scene_ctrl.CurrentBehavior == null) {
            return;
        }

        if (_main_behaviour == null || _main_data == null) {
            return;
        }

        UpdateTarget();
        UpdatePet();
        CheckFollower();

        // The hp is read from the behaviour's Data but cached from _main_data, which OnAddMainRole
        // took from that same Data.
        if (_main_role_ui_hp != _main_behaviour.Data.ui_hp) {
            _main_role_ui_hp = _main_data.ui_hp;
            if (dnz != null) {
                dnz();
            }
        }

        if (_is_restrice != _main_behaviour.IsRestric()) {
            _is_restrice = _main_behaviour.IsRestric();
            // _try_taotuo_times is cleared only on the change from restricted to free.
            if (!_is_restrice) {
                _try_taotuo_times = 0;
            }
            if (dnz != null) {
                dnz();
            }
        }

        // A _main_idle_time of 0 means not idle; otherwise it holds the Time.time at which idling
        // began.
        if (!_main_behaviour.IsIdle) {
            _main_idle_time = 0;
        } else if (_main_idle_time == 0) {
            _main_idle_time = Time.time;
        }

        // The idle state needs more than one second of idling. If idling starts at 10.0s, is_idle
        // turns true on the first frame after 11.0s, and dob fires only on that change.
        var is_idle = _main_idle_time != 0 && Time.time - _main_idle_time > 1.0f;
        if (_main_idle_state != is_idle) {
            _main_idle_state = is_idle;
            if (dob != null) {
                dob();
            }
        }

        model.UpdateHateList();
        UpdateTili();

        if (_scene_ctrl.CurrentBehavior.AutoTuoGuan()) {
            // _last_action_time is reset by ResetAutoTuoGuan and DoOpertion. If the last action
            // was at 50,000 ms, scene play starts on the first frame after 60,000 ms, provided
            // function 55 is open and scene play isn't already running.
            if (TimeUtils.GetGameTimeMs() - _last_action_time > 10000) {
                if (PluginMM.func_open.IsFuncOpen(55) && !PluginMM.autoPlay.IsScenePlay) {
                    PluginMM.autoPlay.StartScenePlay(0f);
                }
            }
        }

        UpdateTouchDieBuffer();
        if (TimeUtils.CheckFreq("main_role_control_upgrade", 2000)) {
            PluginMM.role.model.CheckNeedUpgrade();
        }

        // This return sits last, so everything above runs even when no raid info exists.
        if (PluginMM.babel.model.SelfInfo == null || PluginMM.babel.model.SelfInfo.raid_info == null) {
            return;
        }
        if (TimeUtils.CheckFreq("main_role_control_update", 5000)) {
            PluginMM.babel.model.CheckIsRaidEnd();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetAutoTuoGuan() {
        // Restarts the inactivity timer that Update compares against 10000 ms.
        _last_action_time = TimeUtils.GetGameTimeMs();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DoOpertion() {
        _last_action_time = TimeUtils.GetGameTimeMs();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StopAll(bool stop_now) {
        ObjBehaviour behaviour = _main_behaviour;
        // This uses the type's own bool conversion rather than a plain null comparison.
        bool is_success = !!behaviour;
        if (is_success) {
            if (stop_now) {
                behaviour.StopNow();
            } else {
                behaviour.Stop();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ScenarioEndGame(bool is_win) {
        var obj = _main_behaviour;
        if (obj) {
            // The role is stopped at once before LocalSetWuDi gets the largest long value.
            StopAll(true);
            obj.LocalSetWuDi(long.MaxValue);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdatePet() {
        if (_main_role_pet == null) { return; }
        // doa fires only when the pet's ui_hp differs from the cached value, and the cache is
        // updated first.
        var is_success = _main_role_pet.Data.ui_hp == _main_role_pet_hp;
        if (is_success) { return; }
        _main_role_pet_hp = _main_role_pet.Data.ui_hp;
        if (doa == null) { return; }
        doa();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnAddMainRole(ObjBehaviour obj) {
        var data = obj.Data;
        // Skill lookups for the main role's data go through GetRoleSkillData.
        data.GetSkillDataHandler = GetRoleSkillData;

        _main_behaviour = obj;
        {
            // The object id is overwritten with a fixed default, so the main role always carries
            // the same id.
            _main_behaviour.ObjId = GameConstants.SELF_ROLE_DEFAULT_ID;
        }

        _main_data = data;
        // Only for scene sort ids 3 and 43 is camera follow started, with a null target.
        if (PluginMM.scene.model.scene_base.scene_sort_id == 3 || PluginMM.scene.model.scene_base.scene_sort_id == 43) {
            PluginMM.camera.StartFollow(null, false);
        }
        SoundManager.SetTarget(_main_behaviour.transform, 2f);
        // This runs after _main_behaviour is set, because it may read the main role.
        InitCurrentTarget();

        if (dnz != null) {
            dnz();
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnRoleChangeEvent() {
        if (_main_behaviour == null) {
            return;
        }
        entity.Character oRole = PluginMM.role.model.role;
        // Outside peace scenes the max hp values are left untouched and dnz is not raised.
        if (!PluginMM.scene.IsPeaceScene) {
            return;
        }
        RoleAppearData appear = _main_behaviour.Data.appear as RoleAppearData;

        // A missing or non-role appear counts as unchanged, so the fields below are never written
        // through null.
        var same = appear == null || (appear.max_hp == oRole.max_hp && appear.max_hp_pet_in == oRole.max_hp2 && appear.max_hp_pet_out == oRole.max_hp3);
        if (!same) {
            appear.max_hp = oRole.max_hp;
            appear.max_hp_pet_in = oRole.max_hp2;
            appear.max_hp_pet_out = oRole.max_hp3;

            bool is_peace = PluginMM.scene.IsPeaceScene;
            if (is_peace) {
                _main_behaviour.SetObjectHp(oRole.max_hp, oRole.max_hp2, oRole.max_hp3);
            }
            _main_behaviour.ResetUIHp();
        }

        if (dnz != null) {
            dnz();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnAddMainRolePet(ObjBehaviour obj) {
        _main_role_pet = obj;
        
        // A null pet clears the stored pet, but doa is still raised so listeners see the removal.
        if(obj != null) {
            obj.ObjId = GameConstants.SELF_PET_DEFAULT_ID;
            _main_role_pet_hp = obj.Data.ui_hp;
        }
        
        if (doa != null) {
            doa();
        }
        
    }

    public bool HasMainRoleAppear {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            return _main_data != null && _main_data.appear != null && _main_behaviour != null;
        }
    }

    public bool HasEnemy {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get {
            return _main_behaviour != null && PluginMM.obj.HasEnemy(_main_behaviour);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjBehaviour GetMainRole() {
        return _main_behaviour;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjData GetMainRoleData() {
        return _main_data;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetMainRoleZhenYing() {
        int zhenying = 0;
        if (_main_behaviour != null) {
            zhenying = _main_behaviour.Data.zhenyin;
        }
        return zhenying;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vector3 GetMainRolePos() {
        Vector3 zhenying = Vector3.zero;
        if (_main_data != null) {
            zhenying = _main_data.pos;
        }
        return zhenying;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjBehaviour GetMainRolePet() {
        return _main_role_pet;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsMainRole(ObjData data) {
        bool is_main = false;
        // This reads _main_data without a null check, so OnAddMainRole must have run first.
        if (data.aoi_id == _main_data.aoi_id) {
            is_main = true;
        }
        return is_main;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsMainRoleOrPet(ObjData data) {
        bool is_main = false;
        if (data.aoi_id == _main_data.aoi_id) {
            is_main = true;
        } else if (data.aoi_type == 2 || data.aoi_type == 11 || data.aoi_type == 10) {
            if (data.master_aoi_id == _main_data.aoi_id) {
                is_main = true;
            }
        }
        return is_main;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMainRoleDataChange() {
        bool data_null = _main_data == null || _main_data.appear == null;
        if (!data_null) {
            RoleAppearData o_appear = _main_data.appear as RoleAppearData;
            bool appear_null = o_appear == null;
            if (!appear_null) {
                // The model's area_id follows the appear data whenever that data is a
                // RoleAppearData.
                model.area_id = o_appear.area_id;
            }
        }
        
        if (dnz == null) {
            return;
        }
        dnz();
    }
 
}
