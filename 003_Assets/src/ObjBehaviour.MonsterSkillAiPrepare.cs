/*
 * Two coroutines play a monster's skill wind-up: one driven by a server message, the other by a
 * local AI entity. Both face the prepare position and wait for the wind-up animation to load. They
 * then send the animation notice, spawn optional particle and area-warning effects, and keep
 * turning each frame until an end time passes or IsRestric returns true. Each registers a
 * Task.SetLeave callback. The server version times against server clock from ai.play_time; the
 * local one counts game time from its own start, then may move the monster and send a boss event.
 */
using System.Collections;
using PackMonsterSkillAi;
using UnityEngine;
using entity;

public partial class ObjBehaviour : MonoBehaviour {
    IEnumerator IE_Prepare(M2C_FIGHT_MONSTER_SKILL_AI_PREPARE ai) {
        // The leave callback stops the warning effect only when the coroutine bailed out on
        // IsRestric; after a full wait the effect runs out its own duration.
        bool interrupt = false;
        SimpleEffect danger_effect = null;
        var aibase = DB.MonsterSkillAiMap[ai.ai_id];

        Task.SetLeave (() => {
            if (interrupt && danger_effect != null)
                danger_effect.StopPlay ();
        });

        // Message x/y become world x/z, with the height sampled from the scene at that point.
        Vector3 _prepare_pos = new Vector3 (ai.prepare_x, PluginMM.scene.GetHeight (ai.prepare_x, ai.prepare_y), ai.prepare_y);

        // Target modes 1 and 3 call LookAt with false, all others with true; the wait loop repeats
        // this split.
        if (aibase.prepare_target_pos == 1 || aibase.prepare_target_pos == 3)
            LookAt (_prepare_pos, false);
        else
            LookAt (_prepare_pos, true);

        // The end time is absolute: play_time 10000 with prepare_msec 1500 ends at 11500, so a
        // message handled late gets a shorter wait.
        long _ai_end_timestamp = (long)ai.play_time + aibase.prepare_msec;

        if (_appear != null) {
            while (!_appear.IsAnimLoaded (aibase.prepare_anim)) {
                yield return null;

                // Leaving here sets interrupt before any effect exists, so the callback has
                // nothing to stop.
                if (IsRestric ()) {
                    interrupt = true;
                    yield break;
                }
            }
        }

        if (!string.IsNullOrEmpty (aibase.prepare_anim))
            Notice (ObjNotice.OnXuli, aibase.prepare_anim);

        if (!string.IsNullOrEmpty (aibase.prepare_partice))
            BaseApp.simpleEffect.AddEffect (aibase.prepare_partice, Data.pos, 0, 2, transform.forward);

        if (!string.IsNullOrEmpty (aibase.prepare_partice_target)) {
            Vector3 _AreaSize = Vector3.one;
            SkillBase skillbase = DB.SkillBaseMap[aibase.play_skill_id];

            // Types 1 and 2 scale by radius on both horizontal axes, 3 to 5 by width by length,
            // others by distance; radius 4 gives (4,1,4).
            if (skillbase.area_type == 1 || skillbase.area_type == 2)
                _AreaSize = new Vector3 (skillbase.area_radius, 1, skillbase.area_radius);
            else if (skillbase.area_type == 3 || skillbase.area_type == 4 || skillbase.area_type == 5)
                _AreaSize = new Vector3 (skillbase.area_width, 1, skillbase.area_length);
            else
                _AreaSize = new Vector3 (skillbase.distance, 1, skillbase.distance);

            Vector3 _effect_pos = Data.pos;
            ObjBehaviour target_effect_parent = null;

            if (ai.ai_targeter_aoi_id > 0)
                target_effect_parent = PluginMM.obj.GetObject (ai.ai_targeter_aoi_id, false);

            // Only area types 0 and 2 centre the warning on the targeter; others stay at the
            // monster.
            if (target_effect_parent != null && (skillbase.area_type == 0 || skillbase.area_type == 2))
                _effect_pos = target_effect_parent.Data.pos;

            // The float division keeps fractions: 1500 ms gives a 1.5 second effect.
            danger_effect = BaseApp.simpleEffect.AddEffect (aibase.prepare_partice_target, _effect_pos, 0, aibase.prepare_msec / 1000f, transform.forward, null, _AreaSize);
        }

        while (TimeUtils.GetServerTimeMs () < _ai_end_timestamp) {
            yield return null;

            if (aibase.prepare_target_pos == 1 || aibase.prepare_target_pos == 3)
                LookAt (_prepare_pos, false);
            else if (AttackTarget != null)
                LookAt (AttackTarget.Data.pos, true);

            if (IsRestric ()) {
                interrupt = true;
                yield break;
            }
        }
    }

    IEnumerator IE_PrepareLocal(AIEntity ai) {
        SimpleEffect danger_effect = null;

        // IsLocalPrepareAI is set true just below and reset here.
        Task.SetLeave (() => {
            IsLocalPrepareAI = false;
            RemoveAttachment ((1938001).ToString());

            if (danger_effect != null)
                danger_effect.StopPlay ();
        });

        IsLocalPrepareAI = true;
        // The monster's own position is the default; modes 1 and 3 replace it with the target's,
        // and it later serves as the move destination.
        ai.prepare_pos = Data.pos;

        if (ai.prepare_msec <= 0)
            yield break;

        if (ai.prepare_target_pos == 1 || ai.prepare_target_pos == 3) {
            // Modes 1 and 3 need AttackTarget; without one an error is logged and the phase ends.
            if (AttackTarget == null) {
                Log.LogError ("攻击类型为主目标的怪物读条时目标为空");
                yield break;
            }

            ai.prepare_pos = AttackTarget.Data.pos;
            LookAt (ai.prepare_pos, false);
        } else
            LookAt (ai.prepare_pos, true);

        // Unlike the server version, this wait does not check IsRestric.
        while (_appear != null && !_appear.IsAnimLoaded (ai.prepare_anim)) {
            yield return null;
        }

        if (!string.IsNullOrEmpty (ai.prepare_anim))
            Notice (ObjNotice.OnXuli, ai.prepare_anim);

        if (!string.IsNullOrEmpty (ai.prepare_partice))
            BaseApp.simpleEffect.AddEffect (ai.prepare_partice, Data.pos, 0, 2, transform.forward);

        if (!string.IsNullOrEmpty (ai.prepare_partice_target)) {
            Vector3 _AreaSize = Vector3.one;
            SkillBase skillbase = DB.SkillBaseMap[ai.play_skill_id];

            if (skillbase.area_type == 1 || skillbase.area_type == 2)
                _AreaSize = new Vector3 (skillbase.area_radius, 1, skillbase.area_radius);
            else if (skillbase.area_type == 3 || skillbase.area_type == 4 || skillbase.area_type == 5)
                _AreaSize = new Vector3 (skillbase.area_width, 1, skillbase.area_length);
            else
                _AreaSize = new Vector3 (skillbase.distance, 1, skillbase.distance);

            Vector3 _effect_pos = Data.pos;

            if (AttackTarget != null && (skillbase.area_type == 0 || skillbase.area_type == 2))
                _effect_pos = AttackTarget.Data.pos;

            BaseApp.simpleEffect.AddEffect (ai.prepare_partice_target, _effect_pos, 0, ai.prepare_msec / 1000f, transform.forward, null, _AreaSize);
        }

        // Timing starts after the animation wait, so the full prepare_msec always elapses from
        // here.
        long _ai_end_timestamp = TimeUtils.GetGameTimeMs () + ai.prepare_msec;

        while (TimeUtils.GetGameTimeMs () < _ai_end_timestamp) {
            yield return null;

            if (ai.prepare_target_pos == 1 || ai.prepare_target_pos == 3)
                LookAt (ai.prepare_pos, false);
            else if (AttackTarget != null)
                LookAt (AttackTarget.Data.pos, true);

            // An early exit skips the move and the boss event below.
            if (IsRestric ())
                yield break;
        }

        // need_shunyi 1 places the monster at prepare_pos after a full wait, then faces the
        // target.
        if (ai.need_shunyi == 1) {
            SetPosAll (ai.prepare_pos.x, ai.prepare_pos.z);

            if (AttackTarget != null)
                LookAt (AttackTarget.Data.pos, false);
        }

        // A non-empty machine_param is sent to the scenario together with this object.
        if (!string.IsNullOrEmpty (ai.machine_param))
            PluginMM.scenario.SendBossEvent (this, ai.machine_param);
    }
}
