/*
 * Part of the object behaviour that drives summoned and companion visuals. A per-frame-style
 * update throttles its PK-area check to 500 ms and refreshes the head nickname and HP bar only
 * when the result changes. A second update spawns and tears down a local yueqi nvshen beside the
 * role, sharing the _yueqi_nvshen, _last_create_yueqinvshen_time and _last_stop_move_time fields
 * with ClearYueqiNvshen and the coroutines that wait on it. Lazily cached pet properties, a
 * small-map marker for guard NPCs, and follow-command setup complete the part.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using obj;
using entity;
using network;

public partial class ObjBehaviour : MonoBehaviour
{
    // [ 女神 ]
    void UpdateNvshenMonster()
    {
        if (!_is_nvshen_monster || IsYueQiNvshen)
        {
            return;
        }

        long now = TimeUtils.GetGameTimeMs();
        // Throttle: the rest of the method runs at most once per 500 ms of game time.
        if (now < _next_check_nv_area_time)
        {
            return;
        }
        _next_check_nv_area_time = now + 500;

        bool in_safe_area_flag = PluginMM.outdoor.InPkArea(this.Data);
        // The head is redrawn only when the InPkArea result flips, or on the first pass while
        // _init_nvshen_monster_safe_area is still false.
        if (in_safe_area_flag == _in_safe_area && _init_nvshen_monster_safe_area)
        {
            return;
        }

        _in_safe_area = in_safe_area_flag;
        _init_nvshen_monster_safe_area = true;

        UpdateHead_Nick();
        UpdateHead_HpBar();
    }

    void UpdateYuiqiNvshen()
    {
        // The summoned nvshen exists only in scenes whose sort id is 1.
        if (PluginMM.scene.model.scene_base.scene_sort_id != 1)
        {
            return;
        }

        if (Data.appear == null)
        {
            ClearYueqiNvshen();
            return;
        }

        RoleAppearData app_data = Data.appear as RoleAppearData;

        if (app_data == null || app_data.yueqi_level <= 0 || app_data.yueqi_nv_level < 0)   // 关闭女神的工作模式
        {
            ClearYueqiNvshen();
            return;
        }

        // 月契技能影响了外观
        if (_yueqi_nvshen != null && Time.time - _last_create_yueqinvshen_time > 4.0f)
        {
            _last_stop_move_time = long.MaxValue;
            ClearYueqiNvshen();
            return;
        }

        // Within 5 seconds of _last_stop_move_time no nvshen is shown, and any existing one is
        // removed.
        if (TimeUtils.GetGameTimeMs() - _last_stop_move_time <= 5000)
        {
            ClearYueqiNvshen();
            return;
        }

        if (_yueqi_nvshen != null)
        {
            return;
        }

        // The spawn point is chosen 5 to 6 units around the role on the x/z plane, so pos.y holds
        // the z coordinate.
        Vector2 pos = PluginMM.scene.GetRandomPos(Data.pos.x, Data.pos.z, 5.0f, 6.0f);
        // The int Random.Range excludes its upper bound. With yueqi_level 9, nv_level is 1 to 8.
        int nv_level = UnityEngine.Random.Range(1, (int)app_data.yueqi_level);
        SceneEffect.PlayPosEffect("prefab/effect/gf_fight_enter", pos.x, pos.y);

        int new_nv_level = app_data.yueqi_nv_level;
        // Levels above 4 take their appearance from new_yueqi_nv_level instead of yueqi_nv_level.
        if (nv_level > 4)
        {
            new_nv_level = app_data.new_yueqi_nv_level;
        }

        _yueqi_nvshen = PluginMM.obj.model.AddLocalYueqiNvshen(VectorUtils.VECTOR3(pos), this, nv_level, new_nv_level);

        string anim_name = "";
        // Levels 1 and 5 share one clip. Any level without a case leaves anim_name empty.
        switch (nv_level)
        {
            case 1:
            case 5:
                anim_name = "Animation/renim/ren_dj_01";
                break;
            case 2:
                anim_name = "Animation/renim/ren_dj_02";
                break;
            case 3:
                anim_name = "Animation/renim/ren_dj_03";
                break;
            case 4:
                anim_name = "Animation/renim/ren_dj_04";
                break;
            case 6:
                anim_name = "Animation/renim/ren_dj_06";
                break;
            case 7:
                anim_name = "Animation/renim/ren_dj_07";
                break;
            case 8:
                anim_name = "Animation/renim/ren_dj_08";
                break;
        }

        ObjAnimPlayInfo anim_info = new ObjAnimPlayInfo();
        anim_info.type = ObjAnimType.Custom;
        anim_info.fname = anim_name;
        anim_info.play_mode = ObjAnimPlayMode.Play;
        anim_info.custom_anim_wrap_mode = WrapMode.Loop;
        _yueqi_nvshen.Notice(ObjNotice.OnPlayCustom, anim_info);
        // This timestamp starts the 4-second lifetime checked above.
        _last_create_yueqinvshen_time = Time.time;
    }

    // [ 事件守护Npc ]
    void UpdateEventGuardNPC()
    {
        // A marker is added only in scene sort 62, and only for objects with aoi_type 4 that have
        // appearance data.
        if (PluginMM.scene.model.scene_base.scene_sort_id != 62)
        {
            return;
        }
        if (Data.appear == null)
        {
            return;
        }
        if (Data.aoi_type != 4)
        {
            return;
        }

        var item = new PackSmallMap.SmallMapItem();
        item.aoi_id = 0;
        item.sort_id = 1;
        item.x = Data.Pos2.x;
        item.y = Data.Pos2.y;
        item.zhenying_id = 0;
        item.state = 0;
        // The key includes aoi_id, so each guard NPC gets its own named marker.
        PluginMM.small_map.model.AddNamedLocalItem("EventGuardNPC_" + Data.aoi_id, item);
    }

    // ------------------------------------------------------------
    void ClearYueqiNvshen()
    {
        // The timestamp is reset even when no nvshen exists.
        _last_create_yueqinvshen_time = 0.0f;

        if (_yueqi_nvshen == null)
        {
            return;
        }

        // The exit effect plays where the nvshen stands. The object is then removed by its aoi_id,
        // and the reference is dropped.
        SceneEffect.PlayPosEffect("prefab/effect/gf_fight_enter", _yueqi_nvshen.Data.pos.x, _yueqi_nvshen.Data.pos.z);
        PluginMM.obj.RemoveObject(_yueqi_nvshen.Data.aoi_id);
        _yueqi_nvshen = null;
    }

    IEnumerator _NvshenFollowMaster()
    {
        ObjBehaviour master = this;
        // Yields once per frame until ClearYueqiNvshen nulls _yueqi_nvshen.
        while (master._yueqi_nvshen != null)
        {
            yield return null;
        }
    }

    IEnumerator _Nvshen_Idle(ObjBehaviour master)
    {
        SceneEffect.PlayPosEffect("Effect/gf_nvshen_fallex", this.Data.pos.x, this.Data.pos.z);
        while (master._yueqi_nvshen != null)
        {
            yield return null;
        }
    }

    // --------------------------------

    public void JiebiaoOnSafe()
    {
        // The current motion is stopped before the idle command is queued.
        StopNow();
        PushSimulateCommand("On_safe", ObjBehaviour.CmdType.Idle, _JiebiaoOnSafe());
    }

    IEnumerator _JiebiaoOnSafe()
    {
        ObjBehaviour master = this;
        while (master._yueqi_nvshen != null)
        {
            yield return null;
        }
    }
    // --------------------------------

    public bool IsAnimLoaded(string anim_anme)
    {
        bool resloaded = false;
        // Returns false when no appearance is loaded.
        bool appear_not_null = (_appear != null);
        if (appear_not_null)
        {
            resloaded = _appear.IsAnimLoaded(anim_anme);
        }
        return resloaded;
    }

    # region 守护Npc功能
    public void GuardNpcMoveToPos(Vector2 targetpos)
    {
        // The Vector2's x and y are passed as the two coordinates of the move target.
        Task.Call(_MoveToPos(targetpos.x, targetpos.y, null, 0, null));
    }
    #endregion    


public entity.ChPet pet_in_attrib
    {
        get
        {
            if (_pet_in_attrib != null)
            {
                return _pet_in_attrib;
            }

            // Only the main role looks the pet up. The lookup result overwrites _has_pet_in, so a
            // failed lookup stops further lookups until the flag is set again. The setter replaces
            // the cached value directly.
            if (IsMainRole && _has_pet_in)
            {
                _has_pet_in = PluginMM.pet.model.GetHtPetDetail(PetPosition.In, out _pet_in_attrib);
            }
            return _pet_in_attrib;
        }
        set
        {
            _pet_in_attrib = value;
        }
    }

    public entity.ChPet pet_out_attrib
    {
        get
        {
            if (_pet_out_attrib != null)
            {
                return _pet_out_attrib;
            }

            if (IsMainRole && _has_pet_out)
            {
                _has_pet_out = PluginMM.pet.model.GetHtPetDetail(PetPosition.Out, out _pet_out_attrib);
            }
            return _pet_out_attrib;
        }
        set
        {
            _pet_out_attrib = value;
        }
    }

    public entity.ChPet fight_pet_attrib
    {
        get
        {
            if (_fight_pet_attrib != null)
            {
                return _fight_pet_attrib;
            }

            // Unlike the two properties above, no flag is kept, so the main role repeats
            // GetFightPet on every get while the cache is null.
            if (IsMainRole)
            {
                _fight_pet_attrib = PluginMM.pet.model.GetFightPet(true);
            }
            return _fight_pet_attrib;
        }
        set
        {
            _fight_pet_attrib = value;
        }
    }

    #region PartnerRole
    public void StartFollowMaster()
    {
        // The pet base row for Data.base_id supplies the skill id used to find the skill row.
        _pet_base = DB.PetBaseMap[Data.base_id];
        _pet_skill_base = DB.SkillBaseMap[_pet_base.skill_id];

        if (!IsDead)
        {
            // The follow command is queued only for a living object with no custom motion handler.
            if (null == GetCustomMotionHandler)
            {
                SetNextCommand("follow", CmdType.Move, _FollowMaster());
            }
        }
    }

    IEnumerator _FollowMaster()
    {
        // The master is read once. The loop yields each frame for as long as that captured
        // reference is non-null.
        ObjBehaviour master = ObjectManager.GetMasterSelf();
        while (master != null)
        {
            yield return null;
        }
    }

    #endregion
}
