/*
 * Runs an edited AI action as a coroutine: it registers a leave callback that sets the common AI
 * cooldown, marks the AI used, plays an optional roar, then casts the configured skill a set
 * number of times with a minimum interval. Afterwards it may kill summons and, unless the skill is
 * locked, holds until the AI's simulated end time. A separate coroutine flashes sprite renderers
 * and waits for those sub-tasks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

public partial class ObjBehaviour : MonoBehaviour
{
    public IEnumerator _ProcessEditAI(AIEntity ai)
    {
        // The cooldown is computed when the callback runs, e.g. ai_cool_msec 5000 gives that game
        // time plus 5000 ms.
        Task.SetLeave(() => { _common_ai_time = TimeUtils.GetGameTimeMs() + ai.ai_cool_msec; });
        ai.OnUse();
        yield return Task.Call(_Local_PrepareAI(ai));
        if (IsRestric())
        {
            yield break;
        }
        float skill_play_time = 0f;
        for (int skill_act = 0; skill_act < ai.play_skill_times; ++skill_act)
        {
            if (ai.play_skill_id > 0)
            {
                entity.SkillBase ai_skill = DB.SkillBaseMap[ai.play_skill_id];
                // Single-target skills need a target within skill distance plus its body size;
                // otherwise the charge ends and the AI stops.
                if (ai_skill.area_type == 0 && ai_skill.effect_sort_id == 0)
                {
                    if (AttackTarget == null || !IsNearBy(AttackTarget, ai_skill.distance + AttackTarget.body_size))
                    {
                        Notice(ObjNotice.OnXuliEnd);
                        yield break;
                    }
                }
                Vector3? special_pos = null;
                if (ai.prepare_target_pos == 1 || ai.prepare_target_pos == 3)
                {
                    special_pos = ai.prepare_pos;
                }
                skill_play_time = Time.time;
                // Casts after the first aim at the target's current position rather than the
                // prepared one.
                if (skill_act > 0 && AttackTarget != null)
                {
                    special_pos = AttackTarget.Data.pos;
                }
                yield return Task.Call(_UseBossSkill(ai_skill, special_pos));
            }
            // Mode 3 refreshes the prepared position after every cast.
            if (ai.prepare_target_pos == 3 && AttackTarget != null)
            {
                ai.prepare_pos = AttackTarget.Data.pos;
            }
            // The interval counts from the cast start: cast at 10.0 s, interval 2, now 11.5 s
            // gives a 500 ms wait.
            float wait_end = skill_play_time + ai.play_skill_interval;
            if (Time.time < wait_end)
            {
                yield return (int) ((wait_end - Time.time) * 1000f);
            }
        }

        if (ai.kill_all_summon == 1)
        {
            KillAllSummonMonster();
        }
        // A locked skill ends the coroutine without waiting for simulate_end_time.
        entity.SkillBase play_skill = DB.SkillBaseMap[ai.play_skill_id];
        if (play_skill != null && play_skill.is_lock == 1)
        {
            yield break;
        }
        while (TimeUtils.GetGameTimeMs() < ai.simulate_end_time)
        {
            yield return 300;
        }
    }

    private IEnumerator _Local_PrepareAI(AIEntity ai)
    {
        //吼叫
        SimpleEffect effect = null;
        if (Data.appear != null)
        {
            RoleAppearData appr = Data.appear as RoleAppearData;
            if (appr != null && appr.dragon_star_id != 0)
            {
                // The roar plays only when the bone is found; its leave callback stops the effect
                // and sends the roar-stop notice.
                Transform bone = GetHorseBone("");
                if (bone != null)
                {
                    SetLeave(() =>
                    {
                        if (effect != null)
                        {
                            effect.StopNow();
                        }
                        Notice(ObjNotice.OnRoarStop);
                    });
                    int eid = DB.DragonUpStarBaseMap[(int)appr.dragon_star_id].res_id;
                    // The effect name is res_id*10+2 as text, e.g. res_id 15 gives "152".
                    effect = BaseApp.simpleEffect.AddEffect(eid*10+2 + "", Vector3.zero, 0f, 6f, null, bone, null, false, false);
                    Notice(ObjNotice.OnRoar);
                    yield return 9000;
                }
            }
        }
    }

    private IEnumerator _coroutine_fn_hitFlash()
    {
        Color color_hit = new Color(1.0f, 1.0f, 1.0f, 0.8f);
        Color color_end = Color.black;
        foreach (var item in GetTempRenderers("sprite"))
        {
            MaterialColorEffect material_effect = GameObjectUtils.GetOrCreateComponent<MaterialColorEffect>(item.gameObject);
            Task.RunSubTask(material_effect.ChangeColor(color_hit, Color.clear, 0.2f, "sprite", true));
        }
        // Waits until every flash sub-task has finished.
        while (Task.IsSubTaskRuning())
        {
            yield return null;
        }
    }
}
