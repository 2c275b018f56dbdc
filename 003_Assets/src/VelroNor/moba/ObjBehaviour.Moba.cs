/*
 * Coroutines drive MOBA objects: moving next to a target, keeping effect parts turned toward a
 * target, and choosing an AI routine by object type. _Moba_AI waits until the scene allows action,
 * then runs the player, tower or monster routine. The player routine finds the friendly and enemy
 * towers and homes, waits for skills and for revival, then attacks the enemy tower, or the enemy
 * home once that tower is dead. Nested coroutines run through Task.Call.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

using entity;




public partial class ObjBehaviour
{
    /// <summary>
    /// Zero-speed objects and towers or homes end at once. Otherwise FindEmptyPos picks a free spot
    /// within act_distance of the target, and arrival means that spot equals the current position.
    /// </summary>
    public IEnumerator _MoveToTarget(ObjBehaviour target, float act_distance, CheckHandler check = null)
    {
        if(Data.speed == 0f || ObjUtils.IsMobaTowerOrHome(Data))
            yield break; // 速度为 0 表示不可移动对象

        bool arrived = false;
        Vector3? new_target = PluginMM.obj.FindEmptyPos(target, this, act_distance);

        while(!arrived)
        {
            // With no free spot, the object faces the target, waits and asks again. If there is
            // still none, a fresh call of this coroutine replaces the current one, so retries go
            // on until a spot appears.
            if(!new_target.HasValue)
            {
                LookAt(target.Data.pos, true);

                yield return 1000;

                new_target = PluginMM.obj.FindEmptyPos(target, this, act_distance);

                if(!new_target.HasValue)
                {
                    yield return Task.Call(_MoveToTarget(target, act_distance, check));
                    yield break;
                }
            }

            if(new_target.Value == Data.pos)
            {
                arrived = true;
            }
            else
            {
                yield return Task.Call(_MoveToPos(new_target.Value.x, new_target.Value.z, 0f, check));

                // The spot is recomputed after each move, since the target or other objects may
                // have moved meanwhile.
                new_target = PluginMM.obj.FindEmptyPos(target, this, act_distance);
            }
        }
    }

    IEnumerator _EffectLookAtTarget(SimpleEffect effect, ObjBehaviour target, ObjFightResult result)
    {
        List<GameObject> parts = null;

        // Runs every frame until the fight result ends or the target reference is null.
        while(!result.is_end && target != null)
        {
            // The child parts are looked up only once, on the first frame the effect's GameObject
            // exists.
            if(parts == null && effect.GO != null)
            {
                parts = new List<GameObject>();
                parts.Add(mygui_ext.FindChild(effect.GO, "child_1", false, true));
                parts.Add(mygui_ext.FindChild(effect.GO, "child_2", false, true));
                parts.Add(mygui_ext.FindChild(effect.GO, "child_3", false, true));
                parts.Add(mygui_ext.FindChild(effect.GO, "child_4", false, true));
                parts.Add(mygui_ext.FindChild(effect.GO, "child_5", false, true));
            }

            if(parts != null)
            {
                foreach(GameObject part in parts)
                    part.transform.LookAt(target.Data.pos);
            }

            yield return null;
        }
    }

    IEnumerator _Moba_AI()
    {
        MonsterBase mb = null;

        while(!_scene_behavior.CanAction())
            yield return null; // 被限制行动

        switch(Data.aoi_type)
        {
        case 3:
            yield return Task.Call(_Moba_Play_AI());
            break;
        case 4:
            break;
        case 5:
            mb = DB.MonsterBaseMap[Data.base_id];

            // Sort ids 9 and 10 are the same ids the player routine uses to find towers and homes.
            if(mb.monster_sort_id == 9 || mb.monster_sort_id == 10)
                yield return Task.Call(_Moba_Tower_AI(mb));
            else
                yield return Task.Call(_Moba_Monster_AI(mb));
            break;
        }
    }

    IEnumerator _Moba_Play_AI()
    {
        // 寻找目标
        _self_tower = PluginMM.obj.FindMonster(this, ObjCampType.Friend, 9);
        _self_home = PluginMM.obj.FindMonster(this, ObjCampType.Friend, 10);
        _target_tower = PluginMM.obj.FindMonster(this, ObjCampType.Enemy, 9);
        _target_home = PluginMM.obj.FindMonster(this, ObjCampType.Enemy, 10);

        if(_self_tower == null || _self_home == null || _target_tower == null || _target_home == null)
        {
            Log.LogError("not found robot master");
            yield break;
        }

        // Skill setup is retried until _skills is set.
        while(_skills == null)
        {
            _AutoInitSkills();
            yield return 500;
        }

        // 修改名称
        if(_data.appear != null && ObjUtils.IsPlayerOrRobot(_data.aoi_type))
        {
            RoleAppearData ra = (RoleAppearData)_data.appear;
            _prof = ra.prof;
        }

        // Objects of aoi_type 11 or 2 take their master's speed.
        if(Data.aoi_type == 11 || Data.aoi_type == 2)
            _data.speed = _master.Data.speed;

        while(IsDead)
            yield return 30;

        if(_target_home.IsDead)
            yield break;

        // Once the enemy tower is dead, the enemy home is attacked instead.
        if(_target_tower.IsDead)
            yield return Task.Call(_Moba_Attack_Tower(_target_home));
        else
            yield return Task.Call(_Moba_Attack_Tower(_target_tower));

        yield return 30;
    }
}
