/*
 * Spawns an attack's visual effects and applies its hits. AddAttackParticle either launches a
 * pursuing projectile, whose arrival runs PursureCallBack, or places a stationary effect and
 * stores it in result.effect_list. For two particle ids it also starts _FashiShenbingTexiao, which
 * later replays that effect and fires a second projectile into the same callback. PlayHitEffect
 * applies the hit that result.current_hit (1-based) selects for each target entry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;
public partial class ObjBehaviour : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
	private void AddAttackParticle(string particle_id, ObjBehaviour target, Vector3 target_pos, bool isDerect, float speed, float distroy_distance, Vector3 extra_pos, string attacker_bone_name, bool is_attach_to_role, ObjFightResult result)
	{
		Assert.AssertTrue(!string.IsNullOrEmpty(particle_id), null);
		// The early exit needs speed to be non-positive, so pursuing projectiles are launched even
		// when the scene says attack effects need not show; objects with aoi_type 11 skip this
		// check entirely.
		if (this.Data.aoi_type != 11 && !SceneEffect.IsNeedShowAttackEffect(this, ObjBehaviour._scene_behavior) && speed <= 0f)
		{
			return;
		}
		Vector3 position = this.Data.pos;
		if (speed > 0f)
		{
			// CheckHarmInfo runs before the null-target return, so it happens even when there is
			// nothing to fly to; damage for this path is applied later in PursureCallBack, which
			// reads result and target from param.
			this.CheckHarmInfo(result);
			if (target == null)
			{
				return;
			}
			PursueCallbackParam param = new PursueCallbackParam();
			param.result = result;
			param.target = target;
			PluginApp.pursueEffect.AddEffect(particle_id, this.CenterPos, target.gameObject, target.Height * 0.7f, speed, distroy_distance, new Action<PursueCallbackParam>(this.PursureCallBack), param, true);
			return;
		}
		Transform transform = null;
		Vector3? effect_dir = null;
		if (isDerect)
		{
			effect_dir = new Vector3?(base.gameObject.transform.forward);
		}
		// Effect lifetime is the time left until result.e_time, in seconds, with a 3 s floor: 1200
		// ms remaining gives 1.2, raised to 3; 5000 ms gives 5.
		float duration = (float)(result.e_time - TimeUtils.GetGameTimeMs()) / 1000f;
		if (duration < 3f)
		{
			duration = 3f;
		}
		// A named bone wins, taken from the horse for dragon-train skills and falling back to the
		// root transform if not found. Otherwise the root is used for attach-to-role or skill
		// 10309. Otherwise transform stays null and the effect is placed in world space.
		if (!string.IsNullOrEmpty(attacker_bone_name))
		{
			if (!SkillModel.IsDragonTrainSkill(result.skillbase))
			{
				transform = this.GetBone(attacker_bone_name);
			}
			else
			{
				transform = this.GetHorseBone(attacker_bone_name);
			}
			if (transform == null)
			{
				transform = base.transform;
			}
		}
		else if (is_attach_to_role || result.skill_id == 10309)
		{
			transform = base.transform;
		}
		SimpleEffect effect;
		if (transform != null)
		{
			effect = BaseApp.simpleEffect.AddEffect(particle_id, Vector3.zero, 0f, duration, effect_dir, transform, default(Vector3?), false, false);
		}
		else
		{
			// World-space effects sit at the object's data position plus extra_pos, raised 0.2
			// units.
			effect = BaseApp.simpleEffect.AddEffect(particle_id, position + extra_pos + new Vector3(0f, 0.2f, 0f), 0f, duration, effect_dir, null, default(Vector3?), false, false);
		}
		if (effect != null)
		{
			result.effect_list.Add(effect);
		}
		if (target != null && (particle_id == "EFFECT_ID_PLACEHOLDER" || particle_id == "Effect/skill_common/hit_huang"))
		{
			Task.Run(this._FashiShenbingTexiao(effect, target, result));
		}
	}
    [MethodImpl(MethodImplOptions.NoInlining)]
	private IEnumerator _FashiShenbingTexiao(SimpleEffect effect, ObjBehaviour target, ObjFightResult result)
	{
		// The start pose is captured before waiting, so the caster's later movement does not shift
		// the replayed effect.
		Vector3 start_pos = base.transform.position + new Vector3(0f, 0.4f, 0f);
		Vector3 start_forward = base.gameObject.transform.forward;
		float wait_time = 1.5f;
		while ((double)wait_time > 0.0)
		{
			yield return null;
			wait_time -= UnityEngine.Time.deltaTime;
		}
		if (effect != null)
		{
			effect.GO.transform.position = start_pos;
			effect.GO.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
			effect.GO.transform.forward = start_forward;
			// When the captured forward points toward negative x, the effect is turned 180 degrees
			// about the vertical axis after facing it.
			if (start_forward.x < 0f)
			{
				effect.transform.Rotate(0f, 180f, 0f);
			}
			effect.Play();
		}
		// Two more seconds pass before the second projectile (speed 7, aimed at half the target's
		// height) leaves PursuePos, offset 1.6 units along the captured forward.
		float interval = 2f;
		while ((double)interval > 0.0)
		{
			yield return null;
			interval -= UnityEngine.Time.deltaTime;
		}
		// About 3.5 s have passed since the effect was spawned, so the target is checked again
		// before aiming at it.
		if (target != null && target.gameObject != null)
		{
			PursueCallbackParam param = new PursueCallbackParam();
			param.result = result;
			param.target = target;
			PluginApp.pursueEffect.AddEffect("Effect/skill_common/fmxtt_zdgd", this.PursuePos + start_forward * 1.6f, target.gameObject, target.Height / 2f, 7f, 0f, new Action<PursueCallbackParam>(this.PursureCallBack), param, true);
		}
		yield break;
	}
    [MethodImpl(MethodImplOptions.NoInlining)]
	private void PursureCallBack(PursueCallbackParam param)
	{
		ObjFightResult result = param.result;
		if (result == null || result.targets_infos == null)
		{
			return;
		}
		// Only entries whose obj is the projectile's target are handled, and only their first hit,
		// first tishen and first fanji records are applied.
		foreach (ObjFightTargetInfo objFightTargetInfo in result.targets_infos)
		{
			if (objFightTargetInfo == null || objFightTargetInfo.obj == null || objFightTargetInfo.obj != param.target)
			{
				continue;
			}
			if (this.IsMainRole)
			{
				objFightTargetInfo.obj.PlayHitSound(param.result.skillbase, this, 1);
			}
			if (objFightTargetInfo.hit_infos == null || objFightTargetInfo.hit_infos.Length < 1)
			{
				continue;
			}
			HitInfo hitInfo = objFightTargetInfo.hit_infos[0];
			// A null first hit info returns from the whole callback, so any later matching entries
			// are not processed.
			if (hitInfo == null)
			{
				return;
			}
			objFightTargetInfo.obj.OnHit(this, hitInfo.change_hp, objFightTargetInfo.action_id, BuildDefine.WoundType.kWoundHard, result.skillbase, 0);
			TollgateHarmPanel.CalHarm(this, param.result.target, (int)hitInfo.change_hp);
			this.ChangeUIHp(hitInfo.hp_index, hitInfo.change_hp, 0L);
			if (objFightTargetInfo.tishen_infos != null && objFightTargetInfo.tishen_infos.Count > 0)
			{
				this.ChangeUIHp(objFightTargetInfo.tishen_infos[0].hp_index, objFightTargetInfo.tishen_infos[0].change_hp, 0L);
			}
			if (result.attacker != null && objFightTargetInfo.fanji_harm != null && objFightTargetInfo.fanji_harm.Length > 0)
			{
				result.attacker.ChangeUIHp(objFightTargetInfo.fanji_harm[0].hp_index, objFightTargetInfo.fanji_harm[0].change_hp, 0L);
			}
			if (result.skill_config == null || result.skill_config.skill_phrase == null || result.skill_config.skill_phrase.partical_list == null || result.skill_config.skill_phrase.partical_list.Count <= 0)
			{
				continue;
			}
			BuildDefine.SkillFrameInfo skill_frameinfo = result.skill_config.skill_phrase.partical_list[0];
			if (skill_frameinfo == null || string.IsNullOrEmpty(skill_frameinfo.hitEffect))
			{
				continue;
			}
			// The 2 s hit effect comes from the first particle frame and is placed on this object,
			// not on the target.
			if (skill_frameinfo.hitIsAttachToRole)
			{
				BaseApp.simpleEffect.AddEffect(skill_frameinfo.hitEffect, Vector3.zero, 0f, 2f, default(Vector3?), base.transform, default(Vector3?), false, false);
			}
			else
			{
				BaseApp.simpleEffect.AddEffect(skill_frameinfo.hitEffect, this.Data.pos, 0f, 2f, default(Vector3?), null, default(Vector3?), false, false);
			}
		}
	}
    [MethodImpl(MethodImplOptions.NoInlining)]
	private void PlayHitEffect(BuildDefine.SkillConfig skill_config, ObjFightResult result, BuildDefine.SkillFrameInfo frame_info, ObjBehaviour target)
	{
		if (result.targets_infos != null)
		{
			foreach (ObjFightTargetInfo objFightTargetInfo in result.targets_infos)
			{
				if (objFightTargetInfo.obj == null)
				{
					continue;
				}
				// tishen_infos, hit_infos and fanji_harm are all indexed by current_hit - 1; for
				// example, current_hit 2 reads index 1. Floating numbers appear only when the
				// attacker or the target IsMainRoleOrOther.
				if (objFightTargetInfo.tishen_infos != null && objFightTargetInfo.tishen_infos.Count >= result.current_hit)
				{
					if ((result.attacker != null && result.attacker.IsMainRoleOrOther) || objFightTargetInfo.obj.IsMainRoleOrOther)
					{
						objFightTargetInfo.obj.ShowFightUI(objFightTargetInfo.tishen_infos[result.current_hit - 1].change_hp, 0, result.attacker);
					}
				}
				// Entries with fewer hits than current_hit are skipped, except on the first hit
				// with no hit infos and action_id 1, which still calls TargetOnHit with zero
				// damage.
				if (result.current_hit > objFightTargetInfo.hit_infos.Length)
				{
					if (result.current_hit == 1 && objFightTargetInfo.hit_infos.Length == 0 && objFightTargetInfo.action_id == 1)
					{
						this.TargetOnHit(skill_config, result, frame_info, objFightTargetInfo.obj, 0, objFightTargetInfo.action_id, 0);
					}
					continue;
				}
				// The combo counter starts from the second hit, for the main role only, when fight
				// text is enabled.
				if (result.current_hit > 1 && this.IsMainRole && BaseApp.config.show_fight_text)
				{
					PluginApp.fight_text_panel.ShowLianJi(result.current_hit);
				}
				HitInfo hitInfo = objFightTargetInfo.hit_infos[result.current_hit - 1];
				TollgateHarmPanel.CalHarm(this, objFightTargetInfo.obj, (int)hitInfo.change_hp);
				this.TargetOnHit(skill_config, result, frame_info, objFightTargetInfo.obj, (int)hitInfo.change_hp, objFightTargetInfo.action_id, hitInfo.hp_index);
				if (objFightTargetInfo.fanji_harm != null && objFightTargetInfo.fanji_harm.Length >= result.current_hit)
				{
					if ((result.attacker != null && result.attacker.IsMainRoleOrOther) || objFightTargetInfo.obj.IsMainRoleOrOther)
					{
						// Zero fanji changes are not shown on the attacker.
						if (objFightTargetInfo.fanji_harm[result.current_hit - 1].change_hp != 0)
						{
							result.attacker.ShowFightUI(objFightTargetInfo.fanji_harm[result.current_hit - 1].change_hp, 0, objFightTargetInfo.obj);
						}
					}
				}
			}
		}
		else if (target != null)
		{
			// Without per-target info, the given target still receives a zero-damage hit.
			this.TargetOnHit(skill_config, result, frame_info, target, 0, 0, 0);
		}
	}
}
