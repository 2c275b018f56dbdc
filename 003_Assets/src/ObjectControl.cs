/*
 * Applies a fight result to the objects involved and turns deaths into timed events.
 * UpdateFightData writes each object's data HP right away and queues UI HP changes delayed to
 * match the skill's hit times. Deaths go through SetObjDie, which records the latest death time
 * per aoi_id in m_obj_die_time_map. UpdateDieObj later hands entries whose time has come to
 * RecvObjDie, using m_miss_die_aoi and _tmp_die_objs as reusable buffers that ClearDieInfo also
 * resets.
 */
using System.Runtime.CompilerServices;
using entity;
using System.Collections.Generic;

internal partial class ObjectControl : Control
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateFightData(ObjFightResult result)
    {
        SkillBase base_info = result.skillbase;
        // Config seconds become milliseconds, e.g. 0.8 gives 800.
        long last_hit_time = (long) (SkillConfigManager.GetLastHitTime(result.skill_config) * 1000f);
        result.last_hit_time = last_hit_time;
        long timeDiffOfAttacker = 0;
        ObjBehaviour attacker = result.attacker;
        // When the attacker is still playing this same fight, timeDiffOfAttacker is how far its
        // animation has already run, e.g. now 10300 minus start 10000 gives 300. Later delays
        // subtract it so UI changes stay in sync with the animation.
        if ((null != attacker) && (attacker.CurrentFightResult != null) && (attacker.CurrentFightResult.fight_number_id == result.fight_number_id))
        {
            timeDiffOfAttacker = TimeUtils.GetGameTimeMs() - attacker.CurrentFightResult.start_time;
        }
        if ((null != attacker) && (result.attacker_is_update_hp == 1))
        {
            attacker.SetDataHp(result.attacker_hp_now_hp, result.attacker_hp2_now_hp, result.attacker_hp3_now_hp);
            if (result.attacker_change_hp_info != null)
            {
                for (int i = 0; i < result.attacker_change_hp_info.Length; i++)
                {
                    HitInfo info = result.attacker_change_hp_info[i];

                    // With last_hit_time 800 and a 300 offset, the attacker's UI HP changes 500 ms
                    // from now.
                    attacker.ChangeUIHp(info.hp_index, info.change_hp, last_hit_time - timeDiffOfAttacker);
                }
            }
        }
        if ((null != attacker) && (base_info.is_dead_when_use == 1))
        {
            attacker.SetDataHp(0L, 0L, 0L);
            attacker.DieTime = TimeUtils.GetGameTimeMs() + last_hit_time;
            // SetObjDie is passed a null killer, which leaves SelfKiller as it was, so the next
            // line clears it explicitly.
            SetObjDie(attacker, attacker.DieTime, null);
            attacker.SelfKiller = null;
        }
        ObjFightTargetInfo[] targets_infos = result.targets_infos;
        for (int j = 0; j < targets_infos.Length; j++)
        {
            ObjFightTargetInfo target_info = targets_infos[j];

            ObjBehaviour obj = target_info.obj;
            if (obj == null)
            {
                continue;
            }
            // Data HP is set even when the UI hit changes below are skipped.
            obj.SetDataHp(target_info.hp_now_hp, target_info.hp2_now_hp, target_info.hp3_now_hp);
            List<float> hit_times = SkillConfigManager.GetHitTimes(result.skill_config);
            // For a tower or home attacker, or skill 10201, no per-hit UI changes are queued for
            // this target.
            if (((attacker == null) || !ObjUtils.IsMobaTowerOrHome(attacker.Data)) && (result.skill_id != 10201))
            {
                HitInfo[] hit_infos = target_info.hit_infos;
                for (int m = 0; m < hit_infos.Length; m++)
                {
                    HitInfo hit_info = hit_infos[m];

                    // Hits with no matching entry in hit_times fall back to 500 ms. With a hit
                    // time of 0.4 and a 300 offset, the delay is 400 - 300 = 100.
                    int delay = 500;
                    if ((hit_times != null) && (hit_times.Count > m))
                    {
                        delay = (int) ((hit_times[m] * 1000f) - timeDiffOfAttacker);
                    }
                    obj.ChangeUIHp(hit_info.hp_index, hit_info.change_hp, delay);
                    // tishen_infos and fanji_harm are paired with hit_infos by index, so each
                    // entry shares that hit's delay. fanji_harm goes to the attacker's UI, not the
                    // target's.
                    if ((target_info.tishen_infos != null) && (target_info.tishen_infos.Count > m))
                    {
                        HitInfo hp = target_info.tishen_infos[m];

                        obj.ChangeUIHp(hp.hp_index, hp.change_hp, delay);
                    }
                    if ((attacker != null) && (target_info.fanji_harm != null) && (target_info.fanji_harm.Length > m))
                    {
                        attacker.ChangeUIHp(target_info.fanji_harm[m].hp_index, target_info.fanji_harm[m].change_hp, delay);
                    }
                }
            }
            if (target_info.hp_now_hp <= 0L)
            {
                long die_time = (TimeUtils.GetGameTimeMs() + last_hit_time) - timeDiffOfAttacker;
                // A death time is only ever moved later, so an earlier fight result cannot cut
                // short an existing death delay.
                if (die_time > obj.DieTime)
                {
                    obj.DieTime = die_time;
                    SetObjDie(obj, die_time, attacker);
                }
            }
        }
        // Restriction is only applied while the skill's fight end time is still ahead.
        if (result.skill_fight_etime <= TimeUtils.GetGameTimeMs())
        {
            return;
        }
        if (base_info.move_type == 5)
        {
            return;
        }
        targets_infos = result.targets_infos;
        for (int k = 0; k < targets_infos.Length; k++)
        {
            ObjBehaviour target = targets_infos[k].obj;
            if (target == null)
            {
                continue;
            }
            // kpy targets are not restricted. They are stopped only when IsLocalPrepareAI is set.
            if (ObjUtils.kpy(target.Data))
            {
                if (target.IsLocalPrepareAI)
                {
                    target.StopNow();
                }
            }
            else
            {
                target.SetRestrict(result.skill_fight_etime, result.attacker_aoi_id);
            }
            if (target.IsMainRole)
            {
                PluginMM.mainRole.BeLianji();
            }
        }
        if (attacker != null)
        {
            attacker.SetRestrict(result.skill_fight_etime, result.attacker_aoi_id);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ClearDieInfo()
    {
        m_obj_die_time_map.Clear();
        m_miss_die_aoi.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetObjDie(ObjBehaviour obj, long die_time, ObjBehaviour killer)
    {
        if (obj == null)
        {
            return;
        }
        // A restricted object cannot die before its restriction ends, so die_time is moved to
        // RestictETime.
        if (obj.IsRestric() && (die_time < obj.RestictETime))
        {
            die_time = obj.RestictETime;
        }
        obj.SetDataHp(0L, 0L, 0L);
        if ((obj.Data.aoi_type == 11) || (obj.Data.aoi_type == 2))
        {
            PluginMM.fight.Zibao(obj);
        }
        if (killer != null)
        {
            obj.SelfKiller = killer;
        }
        ObjData data = obj.Data;
        int aoi_id = data.aoi_id;
        // The map keeps the latest death time per aoi_id. If called twice with 1200 and then 1000,
        // 1200 stays.
        if (!m_obj_die_time_map.ContainsKey(aoi_id) || (m_obj_die_time_map[aoi_id] < die_time))
        {
            m_obj_die_time_map[aoi_id] = die_time;
        }
        if (obj.IsMainRole)
        {
            PluginMM.mainRole.OnMainRoleDataChange();
        }
        else
        {
            MonsterAppearData appear = data.appear as MonsterAppearData;
            if (appear != null)
            {
                MonsterBase monster_base = appear.monster_base;
                if ((monster_base != null) && (monster_base.dead_add_ms > 0))
                {
                    PluginApp.fight_text_panel.ShowAddTime(obj, monster_base.dead_add_ms);
                }
            }
        }
        // HasSendDataDeadEvent limits ObjDataDeadEvent to one call per object, however many times
        // SetObjDie runs.
        if ((ObjDataDeadEvent != null) && !obj.HasSendDataDeadEvent)
        {
            ObjDataDeadEvent(obj);
            obj.HasSendDataDeadEvent = true;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateDieObj()
    {
        long timeAtUpateDie = TimeUtils.GetGameTimeMs();
        foreach (KeyValuePair<int, long> pair in m_obj_die_time_map)
        {
            ObjBehaviour objectByAOI = GetObject(pair.Key, false);
            if (objectByAOI == null)
            {
                // An aoi_id whose object no longer exists is dropped without calling RecvObjDie.
                m_miss_die_aoi.Add(pair.Key);
            }
            else if (pair.Value <= timeAtUpateDie)
            {
                m_miss_die_aoi.Add(pair.Key);
                _tmp_die_objs.Add(objectByAOI);
            }
        }
        if (m_miss_die_aoi.Count > 0)
        {
            foreach (int aoi_id in m_miss_die_aoi)
            {
                m_obj_die_time_map.Remove(aoi_id);
            }
            m_miss_die_aoi.Clear();
        }
        if (_tmp_die_objs.Count > 0)
        {
            foreach (ObjBehaviour die_obj in _tmp_die_objs)
            {
                if (die_obj != null)
                {
                    // The second argument is true only when the object has a positive DieTime set
                    // by the fight path.
                    RecvObjDie(die_obj, (die_obj.DieTime > 0L));
                }
            }
            _tmp_die_objs.Clear();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnObjFightDead(int aoi_id)
    {
        ObjBehaviour objectByAOI = GetObject(aoi_id, false);
        if (objectByAOI != null)
        {
            objectByAOI.SetDataHp(0L, 0L, 0L);
            // A death reported directly by aoi_id is scheduled 100 ms ahead with no killer, and
            // SetObjDie may still push it later under restriction.
            SetObjDie(objectByAOI, TimeUtils.GetGameTimeMs() + 100L, null);
        }
    }
}
