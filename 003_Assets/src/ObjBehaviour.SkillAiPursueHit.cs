/*
 * Runs a monster's skill AI as a coroutine. It picks an enemy within skill range, confirms the
 * enemy stays in range for a second, attacks with the skill and then waits until the skill can be
 * used again. PursueHitEffect launches a pursue effect toward a target, and the effect's callback
 * applies the hit results through OnPursueHit. AiPrepareEnd finishes a skill-AI prepare phase.
 * SkillAiFight sets _is_self_tower, which PursueHitEffect later reads on the attacker.
 */
using System;
using System.Collections;
using UnityEngine;
using entity;

public partial class ObjBehaviour : MonoBehaviour
{
    private IEnumerator SkillAiFight(MonsterBase mbase)
    {
        this.Trace("ai fight start", new object[0]);
        // True when this object's zhenyin matches the main role's; PursueHitEffect uses it on the
        // attacker to choose the effect path.
        this._is_self_tower = this.Data.zhenyin == PluginMM.mainRole.GetMainRoleData().zhenyin;
        int skill_id = mbase.skill_id;
        this.InitDrawLineToTarget();
        // With skill_id 0 the coroutine ends at once, before the skill lookup.
        if (skill_id == 0)
        {
            yield break;
        }
        SkillBase skill = DB.SkillBaseMap[mbase.skill_id];
        float distance = skill.distance;
        while (true)
        {
            if (this.IsDead)
            {
                this.AttackTarget = null;
                yield break;
            }
            ObjBehaviour target = this.AttackTarget;
            bool newTarget = false;
            // The current target is kept only while it is alive and within skill distance plus its
            // body_size; otherwise the nearest enemy within distance is searched and written
            // straight to _attack_target.
            if (target == null || target.IsDead || !this.IsNearBy(target, distance + target.body_size))
            {
                target = PluginMM.obj.FindNearestEnemy(this, distance, false);
                this._attack_target = target;
                newTarget = true;
            }
            if (target != null)
            {
                bool lost = false;
                if (newTarget)
                {
                    // A newly found target must stay valid for 1000 ms of game time before the
                    // attack; if it drops out, the target is cleared and the outer loop restarts.
                    long waitEnd = TimeUtils.GetGameTimeMs() + 1000L;
                    while (TimeUtils.GetGameTimeMs() < waitEnd)
                    {
                        if (target == null || target.IsDead || !this.IsNearBy(target, distance + target.body_size))
                        {
                            lost = true;
                            this.AttackTarget = null;
                            yield return 0;
                            // This break leaves only the wait loop; lost then makes the outer loop
                            // continue.
                            break;
                        }
                        yield return 0;
                    }
                }
                if (lost)
                {
                    continue;
                }
                // Waits for _StartFight to finish, aimed at the target's position at this moment.
                yield return Task.Call(this._StartFight(skill, target, false, target.Data.pos, null));
            }
            while (!this.CanUseSkill(skill))
            {
                // While waiting for the skill, the target is dropped if it dies or leaves the bare
                // skill distance, which leaves out body_size.
                if (this._attack_target != null && (this._attack_target.IsDead || !this.IsNearBy(this._attack_target, distance)))
                {
                    this._attack_target = null;
                }
                yield return 0;
            }
            // Yields one frame each pass, so the loop still yields when no target is found and the
            // skill is already usable.
            yield return 0;
        }
    }

    private void OnPursueHit(ObjFightResult result)
    {
        ObjFightTargetInfo[] targets_infos = result.targets_infos;
        for (int i = 0; i < targets_infos.Length; i++)
        {
            ObjFightTargetInfo frt = targets_infos[i];
            if (frt.obj == null)
            {
                continue;
            }
            // Total hp change goes to OnHit; only the first hit info updates the UI hp.
            frt.obj.OnHit(this, frt.total_change_hp, frt.action_id, BuildDefine.WoundType.WT_NONE, null, 0);
            if (frt.hit_infos == null || frt.hit_infos.Length <= 0)
            {
                continue;
            }
            frt.obj.ChangeUIHp(frt.hit_infos[0].hp_index, frt.hit_infos[0].change_hp, 0L);
        }
    }

    private IEnumerator PursueHitEffect(ObjFightResult result)
    {
        if (result.target == null)
        {
            yield break;
        }
        string effectPath = "";
        Vector3 startPos = this.HeadPos;
        if (result.attacker._is_self_tower)
        {
            effectPath = "jc_ssds/002_jineng/FSD/00_FSDSD_0301";
        }
        else
        {
            effectPath = "jc_ssds/002_jineng/FSD/00_FSDSD_0302";
        }
        // These two base ids override the path chosen by side and start the effect one unit below
        // HeadPos.
        if (result.attacker.Data.base_id == 90006998)
        {
            effectPath = "jc_ssds/002_jineng/FSD/00_FSDSD_0302";
            startPos = this.HeadPos - new Vector3(0f, 1f, 0f);
        }
        else if (result.attacker.Data.base_id == 90006999)
        {
            effectPath = "jc_ssds/002_jineng/FSD/00_FSDSD_0301";
            startPos = this.HeadPos - new Vector3(0f, 1f, 0f);
        }
        // Hit results are applied only when pursueEffect invokes the callback, not here.
        PluginApp.pursueEffect.AddEffect(effectPath, startPos, result.target.gameObject, result.target.Height * 0.7f, 18f, 0.5f, new Action<PursueCallbackParam>(e => this.OnPursueHit(result)), null, false);
        yield return 1000;
    }

    private void AiPrepareEnd(bool interrupt, SimpleEffect danger_effect, MonsterSkillAi aibase, PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE ai)
    {
        // The attachment is removed and the danger effect stopped even when interrupted; only the
        // teleport and boss event are skipped.
        this.RemoveAttachment("jc_ssds/002_jineng/FSD/00_FSDSD_0301");
        if (danger_effect != null)
        {
            danger_effect.StopPlay();
        }
        if (interrupt)
        {
            return;
        }
        if (aibase.need_shunyi == 1)
        {
            this.SetPosAll(ai.prepare_x, ai.prepare_y);
        }
        if (!string.IsNullOrEmpty(aibase.machine_param))
        {
            PluginMM.scenario.SendBossEvent(this, aibase.machine_param);
        }
    }
}
