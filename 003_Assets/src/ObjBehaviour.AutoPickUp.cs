/*
 * Drives the main role's automatic combat through coroutines. _AutoFight waits for skills,
 * appearance data and a scene that allows action, then collects nearby drops. If a task position
 * is given, it walks there until an enemy or task monster shows up. It then loops: pick up drops,
 * choose a target, attack it. _AutoPickUp keeps finding drops within range, takes the first one
 * the role may own, and moves onto it. Both run nested steps through Task.Call and end with yield
 * break when nothing is left to do.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class ObjBehaviour : MonoBehaviour {

	IEnumerator _AutoFight(int[] task_monster_ids, Vector2? task_pos){
		if (PluginMM.scene.model.scene_base.scene_sort_id == 17) {
			Assert.AssertTrue (false, "" + PluginMM.scene.CurrentBehavior.GetType ().ToString ());
		}
		if (!IsMainRole) {
			Log.LogError ("");
			yield break;
		}
		// Skill setup is retried until _skills is set, yielding between attempts.
		while (_skills == null) {
			_AutoInitSkills ();
			yield return 500;
		}
		while (_data.appear == null) {
			yield return null;
		}
		while (!PluginMM.scene.CurrentBehavior.CanAction ()) {
			yield return null;
		}
		_prof = ((RoleAppearData)_data.appear).prof;
		yield return Task.Call (_AutoPickUp ());
		if (task_pos.HasValue) {
			bool found = false;
			CheckHandler cb = null;
			// With no task monster ids, walking stops once any enemy is within 1000; otherwise it
			// stops only once a listed monster is found.
			if (task_monster_ids == null || task_monster_ids.Length <= 0) {
				found = PluginMM.obj.FindNearestEnemy (this, 1000f, false);
				cb = new CheckHandler (_CanKeepMoving);
			} else {
				found = PluginMM.obj.FindMonsterByBaseIDs (task_monster_ids);
				cb = new CheckHandler (delegate() {
					return _CanKeepMoving (task_monster_ids);
				});
			}
			// The walk is skipped when a matching target is already present.
			if (!found) {
				yield return Task.Call (_MoveToPos (task_pos.Value.x, task_pos.Value.y, null, 256, cb));
			}
		}
		while (true) {
			yield return Task.Call (_AutoPickUp ());
			ObjBehaviour target = _attack_target;
			// The current target is kept only if its base id is in the task list; otherwise a
			// listed monster is looked up, and the fight ends when none exists.
			if (task_monster_ids != null && task_monster_ids.Length > 0) {
				if (!(_attack_target != null && ArrayUtils.Contains<int> (task_monster_ids, _attack_target.Data.base_id))) {
					target = PluginMM.obj.FindMonsterByBaseIDs (task_monster_ids);
					if (target == null) {
						yield break;
					}
					AttackTarget = target;
				}
			}
			// A target no longer in the enemy camp is cleared, so the nearest enemy is used
			// instead.
			if (target != null && ObjBehaviour._scene_behavior.GetCamp (Data, target.Data) != ObjCampType.Enemy) {
				target = null;
				AttackTarget = target;
			}
			if (target == null) {
				target = PluginMM.obj.FindNearestEnemy (this, 1000f, false);
			}
			if (target == null) {
				yield break;
			}
			yield return Task.Call (_AutoAttackTarget (target));
		}
	}

	IEnumerator _AutoPickUp(){
		if (!IsMainRole) {
			yield break;
		}
		if (!_scene_behavior.AutoPickup ()) {
			yield break;
		}
		while (true) {
			PluginMM.obj.FindDropItems (_tmp_drop_items, this, 10);
			if (_tmp_drop_items == null || _tmp_drop_items.Count == 0) {
				yield break;
			}
			//try pick drop items
			ObjBehaviour drop_item = null;
			foreach (var item in _tmp_drop_items){
				object appear_data = item.Data.appear;
				ItemAppearData data = appear_data as ItemAppearData;
				// An item is eligible when it has no ownership list or the role's gcid is in that
				// list.
				if (data == null || data.own_gcids == null || data.own_gcids.Contains (PluginMM.role.model.role.gcid)) {
					//检查背包是否满
					if (item.Data.base_id == 21010279) {
						PackCounters.counter pack_counters = PluginMM.counter.GetCounter (29);
						if (pack_counters != null) {
							// For this base id, the item is skipped when counter 29's stored count
							// equals its count.
							if (pack_counters.now_storeup_count - pack_counters.count == 0) {
								continue;
							}
						}
					}
					drop_item = item;
					break;
				}
			}
			if (drop_item == null) {
				yield break;
			}
			CheckHandler cb = new CheckHandler (delegate() {
				return drop_item != null;
			});
			yield return Task.Call (_MoveToTarget (drop_item, 0, cb));
			yield return null;
		}
	}

	// 还没找到敌人时继续走
	bool _CanKeepMoving () {
		return PluginMM.obj.FindNearestEnemy (this, 1000f, false) == null;
	}

	// 还没找到任务怪时继续走
	bool _CanKeepMoving (int[] monster_ids) {
		return PluginMM.obj.FindMonsterByBaseIDs (monster_ids) == null;
	}
}
