/*
 * Coroutine helpers for skill effects. One places a ring of traps around a point, plus one under
 * the main role if it is near the attacker. The other revives dead targets using their max HP
 * values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// 战斗帮助类
/// </summary>
public partial class FightUtils
{
    public static IEnumerator CreateDownCircles(ObjBehaviour attacker, entity.SkillBase skill_base, entity.SkillDetail skill_detail, Vector3 self_postion)
    {
        yield return 500;

        if (skill_detail.spec_params == null)
        {
            yield break;
        }
        Hashtable spec_params = skill_detail.spec_params;
        // A missing key gives null, which Convert.ToInt32 turns into 0, so the check below ends
        // the coroutine.
        int number = Convert.ToInt32(spec_params["number"]);
        if (number != 2)
        {
            yield break;
        }
        int trap_id = Convert.ToInt32(spec_params["trap_id"]);

        // The start point lies skill_base.distance along +X. Each pass turns it 45 degrees about
        // Y, so 8 passes cover the full ring; with distance 3, a trap sits 3 units out every 45
        // degrees.
        Vector3 offset = new Vector3(skill_base.distance, 0, 0);

        for (int i = 1; i <= 8; i++)
        {
            Vector3 trap_pos = self_postion + offset;
            CreateTrap(trap_id, trap_pos, attacker, skill_base, skill_detail);
            offset = Quaternion.Euler(0, 45, 0) * offset;
        }

        ObjBehaviour mainRole = PluginMM.mainRole.GetMainRole();
        // The extra trap goes under the main role only when it is within 8 units of the attacker.
        if (mainRole.IsNearBy(attacker, 8.0f) == false)
        {
            yield break;
        }
        CreateTrap(trap_id, mainRole.Data.pos, attacker, skill_base, skill_detail);
    }

    public static IEnumerator Reliveing(List<ObjBehaviour> targets)
    {
        yield return 500;

        foreach (var target in targets)
        {
            if (target != null)
            {
                // Only dead targets are revived; living and null entries are skipped.
                if(target.IsDead == false)
                {
                    continue;
                }

                PluginMM.obj.DoRelive(target, target.Data.max_hp, target.Data.max_hp_pet_in, target.Data.max_hp_pet_out, 0);
            }
        }
    }
}
