/*
 * Runs an endless coroutine that keeps an object casting its skills near the main role. Each pass
 * moves to a random point around the main role, takes the next skill in round-robin order, waits
 * for its attacker animation to load, announces the skill start, spawns its attacker effects, then
 * waits out the skill time.
 */
using UnityEngine;
using BuildDefine;
using System.Collections.Generic;
using System.Collections;

public partial class ObjBehaviour : MonoBehaviour
{
    public IEnumerator _AutoPlaySkillTask()
    {
        ObjBehaviour main_role = PluginMM.mainRole.GetMainRole();
        int skill_idx = 0;
        Vector2 pos;

        while (true)
        {
            // The main role is looked up again on every pass until one exists, yielding 1000
            // between tries.
            if (main_role == null)
            {
                main_role = PluginMM.mainRole.GetMainRole();
                yield return 1000;
                continue;
            }
            while (_skills == null)
            {
                _AutoInitSkills();
                yield return 1000;
            }
            pos = PluginMM.scene.GetRandomPos(main_role.Data.pos.x, main_role.Data.pos.z, 10f, 2f);
            yield return Task.Call(_MoveToPos(pos.x, pos.y, 0f, null));

            CharacterSkill skill = _skills[skill_idx];
            // The index wraps around, so with three skills the order is 0, 1, 2, 0.
            ++skill_idx;
            if (skill_idx >= _skills.Count)
            {
                skill_idx = 0;
            }
            BuildDefine.SkillConfig cfg = SkillConfigManager.GetSkillConfig(skill.skill_base.client_effect);
            string anim_name = cfg.skill_phrase.attacker_anim;
            // This waits frame by frame; when _appear is null there is no wait.
            while (_appear != null && !_appear.IsAnimLoaded(anim_name))
            {
                yield return null;
            }
            Notice(ObjNotice.OnPlaySkillStart, anim_name);

            List<BuildDefine.SkillFrameInfo> frame_list = cfg.skill_phrase.partical_list;
            foreach (var info in frame_list)
            {
                if (string.IsNullOrEmpty(info.attackerEffect))
                {
                    continue;
                }
                // Each effect is given cfg.time + 1f, one more than the skill time waited below.
                BaseApp.simpleEffect.AddEffect(info.attackerEffect, Data.pos, 0f, cfg.time + 1f, transform.forward, null, null, false, false);
            }
            // For example, cfg.time 1.5 gives 1500, the same integer form as the 1000 yields
            // above.
            yield return (int)(cfg.time * 1000f);
        }
    }
}
