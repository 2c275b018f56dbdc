using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#if UNITY_EDITOR || ENABLE_GAME_PLUGINS

public partial class ObjBehaviour : MonoBehaviour
{
    private IEnumerator _AutoDefaultTrap()
    {
        int c = 0;
        float end_time;
        if (_appear == null) yield break;
        SetLeave(OnTrapLeave);
        int repeat_times = 1;
        if (_local_trap_base.repeat_times > 1) repeat_times = _local_trap_base.repeat_times;
        for (c = 0; c < repeat_times; ++c)
        {
            if (_appear != null) _appear.Visible = true;
            end_time = TimeUtils.GetGameTimeMs() + _local_trap_base.duration;
            if (_local_trap_base.perpare_time > 0)
            {
                yield return _local_trap_base.perpare_time;
            }
            while (TimeUtils.GetGameTimeMs() < end_time)
            {
                CaculateTrapHarm();
                yield return _local_trap_base.interval;
            }
            if (_appear != null) _appear.Visible = false;
            yield return _local_trap_base.repeat_interval;
        }
        if (Data.base_id == 1002) yield break;
        //
        GameObject go = _appear.GetPartAppear("VFX_Hsf_Aoe_Chuansongyuanqioufa");
        if (go != null)
        {
            ParticleSystemUtils.EnableEmission(go, false);
        }
        yield return 1000;
    }

    IEnumerator _AutoLocalFollowBeast()
    {
        bool stronger_than_target = false;
        Vector2 pos;
        entity.BeastBase data;
        while (_skills == null)
        {
            _AutoInitSkills();
            yield return 500;
        }
        while (!_scene_behavior.CanAction())
        {
            yield return 200;
        }
        for (; ; )
        {
            while (Data.master_aoi_id != 0 && _master == null)
            {
                yield return 1000;
            }
            if (Data.aoi_type == 11 && _master != null)
            {
                data = DB.BeastBaseMap[Data.base_id];
                if (data.is_follow == 1)
                {
                    _master.FollowBeast = this;
                }
            }
            if (_data.appear != null && ObjUtils.IsPlayerOrRobot(_data.aoi_type))
            {
                _prof = ((RoleAppearData)_data.appear).prof;
            }
            if (Data.aoi_type == 11 || Data.aoi_type == 2 || Data.aoi_type == 5)
            {
                _data.speed = _master.Data.speed;
            }
            if (!_start_auto_ai)
            {
                yield return 100;
                continue;
            }
            if (Data.aoi_type == 11)
            {
                if (_is_local_ai && TimeUtils.GetGameTimeMs() > _local_beast_etime)
                {
                    PluginMM.obj.RemoveObject(Data.aoi_id);
                    yield break;
                }
                if (!IsDead && !IsNearBy(_master, 10f))
                {
                    pos = PluginMM.scene.GetRandomPos(_master.Data.pos.x, _master.Data.pos.z, 4f, 2f);
                    SetPosAll(pos.x, pos.y);
                }
            }
            if (Data.aoi_type == 5)
            {
                if (!IsDead && !IsNearBy(_master, 10f))
                {
                    pos = PluginMM.scene.GetRandomPos(_master.Data.pos.x, _master.Data.pos.z, 4f, 2f);
                    SetPosAll(pos.x, pos.y);
                    AttackTarget = null;
                }
            }
            if (IsDead)
            {
                yield return 100;
                continue;
            }
            if (_prof != 2)
            {
                yield return Task.Call(_AutoDefaultLogic());
                continue;
            }
            stronger_than_target = false;
            try
            {
                bool target_is_fashi = false;
                if (_attack_target != null && ObjUtils.IsPlayerOrRobot(_attack_target.Data.aoi_type) && _attack_target.Data.appear != null)
                {
                    RoleAppearData target_appear = _attack_target.Data.appear as RoleAppearData;
                    if (target_appear != null && target_appear.prof == 2) target_is_fashi = true;
                }
                if (target_is_fashi)
                {
                    if ((float)Data.fight_attrib.fight_capacity / (float)_attack_target.Data.fight_attrib.fight_capacity > 1.3f)
                    {
                        stronger_than_target = true;
                    }
                    else if (Data.left_hp > _attack_target.Data.left_hp)
                    {
                        stronger_than_target = true;
                    }
                }
            }
            catch (Exception e)
            {
                Log.LogError(e.Message);
                stronger_than_target = false;
            }
            if (!stronger_than_target && _local_follow_unmoveable_beast != null && !_local_follow_unmoveable_beast.IsDead && !AdvanceSkillCanbeUse())
            {
                if (_attack_target == null || _attack_target.IsDead)
                {
                    yield return Task.Call(_AutoDefaultLogic());
                }
                else
                {
                    yield return Task.Call(_AutoFashiDefence());
                }
            }
            else
            {
                yield return Task.Call(_AutoDefaultLogic());
            }
        }
    }

    private sealed class TaskMonsterCheck
    {
        public ObjBehaviour _this;
        public int[] task_monster_ids;
        public bool _Task()
        {
            bool ret = false;
            do
            {
                PBattleEnt maybe_dest_monster = PluginMM.obj.FindMonsterByBaseIDs(task_monster_ids);
                if (maybe_dest_monster == null) break;
                ret = true;
            } while (false);
            return ret;
        }
    }
}

#endif
