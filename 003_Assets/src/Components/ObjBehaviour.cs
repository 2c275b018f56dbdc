/*
 * Coroutines that drive an object's attacks and moves. _OnAction_Attack checks that the object can
 * attack and widens the skill range by both bodies' sizes. If the target or point is out of range,
 * it moves there when allowed, stops any movement, then runs _Attack. _ATTACK_Type10 chains child
 * skills whose ids are in sbase.arg. It clones and scales each one, then follows sub_skill links
 * according to each fight_result. The shared fields _called_skill, _called_count and attack_pos
 * carry state between its loop passes and the _Attack wrapper.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour {
	IEnumerator<object> _OnAction_Attack(entity.SkillBase sbase, ObjBehaviour target, bool can_move, Vector3 target_pos, CheckHandler check) {
		float distance;
		if (!CanAttack()) {
			yield break;
		}
		if (target == _attack_target) {
			_attack_target_has_fight = true;
		}
		SetCurrentAction (ActionType.Attack, target, 0, 0);
		// The range grows by this object's size, and by how far the target's size exceeds 1. For
		// example, distance 2, body_size 0.5 and target size 1.5 give 2 + 0.5 + 0.5 = 3.
		distance = sbase.distance + body_size;
		if (target != null && target.body_size > 1f) {
			distance += target.body_size - 1f;
		}
		// With a target, its current position replaces the passed target_pos.
		if (target != null) {
			target_pos = target.Data.pos;
		}
		if (!IsNearBy(target_pos, distance)) {
			// An out-of-range attack by an object that cannot move, or has zero speed, ends
			// without attacking.
			if (!can_move || Data.speed == 0) {
				yield break;
			}
			if (target != null) {
				yield return Task.Call(_MoveToTarget(target, distance, check));
				// Monsters then also look for an empty position at the same attack distance.
				if (ObjUtils.IsMonster(Data) && target != null) {
					yield return Task.Call(_Fight_FindEmptyPos(target, distance, check));
				}
			} else {
				yield return Task.Call(_MoveToPos(target_pos.x, target_pos.z, sbase.distance, check));
			}
		}
		if (IsMoving) {
			if (_is_local_ai) {
				StopMoveNow();
			} else {
				StopMove();
				StopMoveNow();
			}
		}
		yield return Task.Call(_Attack(sbase, target, target_pos));
	}
	IEnumerator<object> _MoveToPos(float x, float y, float[] path, uint extra_mask, CheckHandler check) {
		Trace ("_MoveToPos path", x, y);
		SetLeave (StopMove);
		SetCurrentAction (ActionType.MovePos, null, x, y);
		StartMove (1, x, y, path, 0, extra_mask);
		while (IsMoving) {
			yield return null;
			if (check != null && !check()) {
				Trace ("_MoveToPos checked");
				yield break;
			}
		}
		Trace ("_MoveToPos done");
	}
	IEnumerator<object> _MoveToPos(float dst_x, float dst_y, float error, CheckHandler check) {
		Vector3 pos;
		Trace("_MoveToPos", dst_x, dst_y, error);
		pos = PluginMM.scene.GetPos(dst_x, dst_y);
		SetLeave (StopMove);
		SetCurrentAction (ActionType.MovePos, null, dst_x, dst_y);
		StartMove (1, dst_x, dst_y, null, error, 0);
		while (IsMoving) {
			// Yields 200 between checks, where the path overload yields null.
			yield return 200;
			if(check != null && !check()) {
				Trace("_MoveToPos checked");
				yield break;
			}
		}
	}
	IEnumerator<object> _ATTACK_Type10(entity.SkillBase sbase, ObjBehaviour target_obj, Vector3 target_pos) {
		ObjSkillData d;
		int i;
		entity.SkillBase child_sbase;
		ObjFightResult attack_result;
		d = Data.skill.Get(sbase.skill_id);
		if (d == null) {
			yield break;
		}
		// Once the use counter d.tot reaches ignore_count, the skill does nothing.
		if (d.tot >= d.type_data.ignore_count) {
			yield break;
		}
		if(target_obj == null) {
			Trace("_ATTACK_Type10 no target");
			yield break;
		}
		Trace("_ATTACK_Type10", self_just_called);
		// i advances on every pass, including passes that reuse a pending _called_skill.
		for(i=0; IsAttackValid(sbase, target_obj, target_pos, attack_pos); ++i) {
			// When the ids run out, the chain ends and any pending child skill is dropped.
			if(i >= sbase.arg.Length) {
				if(_called_skill != null) {
					Trace("_ATTACK_Type10 attack child twice");
					_called_skill = null;
				}
				break;
			}
			// A child is built only when none is pending, so a sub_skill set below is reused as it
			// is.
			if(_called_skill == null) {
				int skill_id = (int)(sbase.arg[i]);
				child_sbase = entity.SkillBase.Clone(PluginEntity.entity.GetSkill(skill_id));
				if(child_sbase == null) {
					break;
				}
				OnAttackSetting(child_sbase, target_obj);
				child_sbase.id = sbase.id;
				child_sbase.tri = sbase.tri;
				if(Data.level_max != 1 && null != sbase.addition) {
					string m;
					List<MagicField> magic_list = sbase.addition.magic_list_level;
					// Uses the entry for the current level when the list is long enough. Otherwise
					// it uses addition.magic; for example, level 3 with a list of two entries
					// falls back.
					if(magic_list != null && magic_list.Count > (Data.level - 1)) {
						m = magic_list[Data.level - 1].id;
					} else {
						m = sbase.addition.magic;
					}
					MagicInfo magic_info = PluginEntity.entity.GetMagicInfo(m);
					if(magic_info != null) {
						// Scaled values are truncated to int, for example 100 * 1.5 = 150.
						child_sbase.magic_effect.magic_strength = (int)((float)child_sbase.magic_effect.magic_strength * magic_info.strength);
						child_sbase.magic_effect.sta_reduce = (int)((float)child_sbase.magic_effect.sta_reduce * magic_info.stamina);
						child_sbase.magic_effect.heal_claw = (int)((float)child_sbase.magic_effect.heal_claw * magic_info.heal);
						child_sbase.magic_effect.time = magic_info.time;
						// Only skills with a range over 1 take the magic's distance.
						if(child_sbase.distance > 1 && magic_info.distance > 0) {
							child_sbase.distance = magic_info.distance;
						}
						if(child_sbase.area > 0 && magic_info.area > 0) {
							child_sbase.area = magic_info.area;
						}
					}
					m = sbase.addition.target;
					if(!string.IsNullOrEmpty(m)) {
						child_sbase.magic_effect.GetMagic(m);
					}
				}
				_called_skill = child_sbase;
			}
			yield return Task.Call(_Attack(_called_skill, target_obj, target_pos, attack_pos));
			attack_result = _called_skill.fight_result;
			// A null result with a zero count means the attack never ran. Otherwise, a dead,
			// non-immortal target advances the chain to the sub_skill with no target.
			if(attack_result == null) {
				if(_called_count == 0) {
					Trace("_ATTACK_Type10 not called");
					break;
				}
				Trace("_ATTACK_Type10 class name", _called_skill.cls);
				_called_count = 0;
				if(target_obj == null || (!target_obj.IsAlive && !target_obj.Data.immortal)) {
					_called_skill = _called_skill.sub_skill;
					target_obj = null;
				}
			} else if(attack_result.stop || attack_result.death || attack_result.miss) {
				Trace("_ATTACK_Type10 stop", attack_result.stop);
				Trace("_ATTACK_Type10 dead", attack_result.death);
				Trace("_ATTACK_Type10 miss", attack_result.miss);
				break;
			} else if(_called_count < 0) {
				_called_skill = _called_skill.sub_skill;
				target_obj = attack_result.GetFirstTarget(OTHER_TYPE.NONE);
				if(target_obj == null) {
					break;
				}
			} else if(IsAttackValid(sbase, target_obj, target_pos, attack_pos)) {
				_called_skill = null;
			}
		}
		// ignore_at_times resets the counter instead of counting this use.
		if(d.ignore_at_times) {
			d.tot = 0;
		} else {
			++d.tot;
		}
	}
	private IEnumerator<object> _WaitMove(int move_type, float x, float y) {
		Trace ("_WaitMove", move_type, x, y);
		SetBlock ();
		StartMove (move_type, x, y, null, 0);
		SetCurrentAction (ActionType.MovePos, null, x, y);
		while (IsMoving) {
			yield return null;
		}
	}
	// 子技能调用的状态
	entity.SkillBase _called_skill;
	int _called_count;
	bool self_just_called;
	Vector3 attack_pos;

	/// <summary>
	/// The attack stays valid while this object lives and can attack, and the target is absent,
	/// alive or immortal.
	/// </summary>
	bool IsAttackValid(entity.SkillBase sbase, ObjBehaviour target_obj, Vector3 target_pos, Vector3 from_pos) {
		if (IsDead || !CanAttack()) {
			return false;
		}
		if (target_obj != null && target_obj.IsDead && !target_obj.Data.immortal) {
			return false;
		}
		return true;
	}
	/// <summary>
	/// Sets attack_pos to the target's position, or to this object's own position when there is no
	/// target.
	/// </summary>
	void OnAttackSetting(entity.SkillBase child_sbase, ObjBehaviour target_obj) {
		child_sbase.fight_result = null;
		_called_count = 0;
		attack_pos = target_obj != null ? target_obj.Data.pos : Data.pos;
	}
	/// <summary>
	/// Each call through this overload raises _called_count, which the Type10 loop reads after the
	/// attack.
	/// </summary>
	IEnumerator<object> _Attack(entity.SkillBase sbase, ObjBehaviour target_obj, Vector3 target_pos, Vector3 from_pos) {
		attack_pos = from_pos;
		++_called_count;
		yield return Task.Call(_Attack(sbase, target_obj, target_pos));
	}
}
