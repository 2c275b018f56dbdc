/*
 * Runs a scene object's attack as a coroutine. A series of guards can end it early. The fight
 * plugin then computes a result from the effective skill and level. For some skill ids a companion
 * beast is made to self-destruct. Depending on the skill, the coroutine then stops, dashes to the
 * target first, or plays the fight sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour
{
    //攻击流程
    public IEnumerator DoAttack(entity.SkillBase sbase, ObjBehaviour target_obj, Vector3 target_pos)
    {
        if (!BaseApp.config.can_fight)
        {
            yield break;
        }

        if (sbase == null)
        {
            yield break;
        }

        // These two calls happen before the skill-data, target and camp checks, so they have
        // already taken effect when any later guard exits.
        CancelProtectEffect();
        SetAttackBlock(true, sbase);

        if (IsMainRole)
        {
            PluginMM.mainRole.CheckUnderHorse();
        }

        ObjSkillData asd = Data.GetSkillData();

        if (asd == null)
        {
            yield break;
        }

        // The level starts as the learned level. For sort_id 7 it is replaced by the level of a
        // selected fruit whose table entry maps to this skill, and if several match, the last one
        // in the list wins.
        int level2 = asd.GetLevel(sbase.id);

        if (sbase.sort_id == 7)
        {
            List<PackGuoShi.one_guoshi> list = PluginMM.dhh_fruit.model.GetSelFruits();
            if (list != null && list.Count > 0)
            {
                foreach (PackGuoShi.one_guoshi gs in list)
                {
                    entity.GuoShi gstb = DB.GuoShiMap[PluginMM.dhh_fruit.GetGuoshiId(gs.guoshi_type, gs.level)];
                    if (gstb.skill_id == sbase.id)
                    {
                        level2 = gs.level;
                    }
                }
            }
        }

        if (target_obj != null && !target_obj.IsCanBeAttack())
        {
            yield break;
        }

        if (!CanAttack())
        {
            yield break;
        }

        // A non-enemy target is allowed only when effect_sort_id is 1 or 2.
        if (target_obj != null && _scene_behavior.GetCamp(Data, target_obj.Data) != ObjCampType.Enemy &&
            sbase.effect_sort_id != 1 && sbase.effect_sort_id != 2)
        {
            Log.LogError("");
            yield break;
        }

        // The stamp check on the slot comes before the shenbing check. Only the fight calculation
        // uses the replacement; the use, sound and move-type checks below still read the requested
        // sbase.
        entity.SkillBase real_skillbase = sbase;

        if (ObjUtils.IsPlayerOrRobot(Data.aoi_type) && Data.appear != null)
        {
            RoleAppearData appear = Data.appear as RoleAppearData;

            if (appear != null)
            {
                if (appear.HasStampSkillEffect(sbase.slot_pos))
                {
                    real_skillbase = FightUtils.GetStampSkill(sbase);
                }
                else if (appear.shenbing_id > 0 && sbase.is_lock == 1)
                {
                    real_skillbase = FightUtils.GetShenbingSkill(sbase);
                }
            }
        }

        ObjFightResult result = PluginMM.fight.DoFight(this, target_obj, target_pos, real_skillbase, level2);

        if (sbase.id == 10206)
        {
            if (FollowBeast != null)
            {
                PluginMM.fight.Zibao(FollowBeast);
            }
        }
        else if (sbase.id == 10207 || sbase.id == 10208 || sbase.id == 10209)
        {
            if (UnMoveAbleBeast != null)
            {
                PluginMM.fight.Zibao(UnMoveAbleBeast);
            }
        }

        LogTestFightLog(result);
        _OnUseSkill(sbase);

        if (IsMainRole && sbase.move_type == 5)
        {
            PlayAttackSound(23002, false, true);
        }

        // This check reads the skill carried in the result, not the requested one.
        if (result.skillbase.move_type == 5)
        {
            yield break;
        }

        if (_is_local_ai && (result.skillbase.id == 10104 || result.skillbase.id == 10116))
        {
            yield return Task.Call(_LocalSkill_XueZuChongCi(result));
            yield break;
        }

        if (real_skillbase.sort_id == 5)
        {
            yield break;
        }

        yield return Task.Call(_PlayFight(result));
    }

    // 本地AI的血族冲刺: 冲到目标跟前再出招
    IEnumerator _LocalSkill_XueZuChongCi(ObjFightResult result)
    {
        // The dash aims at the target's current position when there is a target, otherwise at the
        // requested point.
        Vector3 dest = result.target != null ? result.target.Data.pos : result.target_pos;
        StartMove(1, dest.x, dest.z, null, 1f);
        // Yields once per frame until the move finishes, and only then plays the fight.
        while (IsMoving)
        {
            yield return null;
        }
        yield return Task.Call(_PlayFight(result));
    }
}
