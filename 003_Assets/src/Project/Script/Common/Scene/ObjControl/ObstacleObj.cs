/*
 * Handles an object's death and answers queries over every object in `_obj_map`. On death,
 * `RecvObjDie` starts the die animation and notifies the current scene behavior. In local AI mode
 * it also schedules pet and monster cleanup and cascades the death to the dead player's fight pet.
 * Most searches go through the private `FindObj` scan, which `FindObjs`, `FindAttackTargets`, the
 * public `FindNearestObj` and `HasEnemy` all wrap. `FindObj` writes `tmp_dist_sq` on each
 * candidate within range, and `SortByDistance` reads that field, so sorting is only meaningful
 * right after a `FindObj` pass over the same objects.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using entity;

internal partial class ObjectControl : Control
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RecvObjDie(ObjBehaviour obj, bool is_atttack)
	{
		obj.StartDie(is_atttack);
		// The temporary block's key is built from the tower's `aoi_id`; for example, `aoi_id` 12
		// gives "__remove_dead_trap_12__".
		if (_scenebase.is_local_ai == 1 && ObjUtils.IsMobaTower(obj.Data))
		{
			PluginMM.scene.RemoveTempBlock(string.Format("__remove_dead_trap_{0}__", obj.Data.aoi_id));
		}
		ISceneBehavior currentBehavior = PluginMM.scene.CurrentBehavior;
		currentBehavior.OnObjectDead(obj);
		bool b = PluginMM.scene.IsLocalAI;
		if (b)
		{
			// `RemoveDead`'s answer is passed on and decides whether a dead aoi_type 5 object gets
			// a delayed removal.
			bool is_remove_dead = currentBehavior.RemoveDead(obj);
			LocalAi_OnObjDead(obj, is_remove_dead);
			if (ObjUtils.IsPlayerOrRobot(obj.Data.aoi_type))
			{
				obj.RemoveFollowBeasts();
				obj.RemoveFollowTrap();
				if (obj.IsMainRole)
				{
					ObjBehaviour object_FightPet = PluginMM.mainRole.GetMainRolePet();
					// The pet's HP is zeroed before the recursive call, so the pet dies through
					// this same path. `is_atttack` is true, so its killer is read from its
					// `SelfKiller`.
					if ((Object)object_FightPet != (Object)null)
					{
						object_FightPet.SetObjectHp(0L, 0L, 0L);
						obj.FightPet.DieTime = TimeUtils.GetGameTimeMs();
						RecvObjDie(object_FightPet, true);
					}
				}
				else if ((Object)obj.FightPet != (Object)null)
				{
					obj.FightPet.SetObjectHp(0L, 0L, 0L);
					obj.FightPet.DieTime = TimeUtils.GetGameTimeMs();
					RecvObjDie(obj.FightPet, true);
				}
			}
			else
			{
				obj.RemoveAllChilds();
			}
		}
		// The event is raised only when something has subscribed. `killer` is filled only for
		// attack deaths and otherwise stays at its default.
		if (ObjAnimDeadEvent != null)
		{
			DieEventParam e = default(DieEventParam);
			e.dead_obj = obj;
			if (is_atttack)
			{
				e.killer = obj.SelfKiller;
			}
			ObjAnimDeadEvent(e);
		}
	}

	/// <summary>
	/// The main role itself gets nothing here. Objects whose master is the main role run the
	/// pet-death routine. aoi_type 5 objects, the same type `StopAllMonsterAI` targets, are queued
	/// for removal after the 5000 passed in.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void LocalAi_OnObjDead(ObjBehaviour target, bool is_remove_dead)
	{
		ObjData objData = target.Data;
		if (objData.aoi_id == _main_aoi_id)
		{
			return;
		}
		if (objData.master_aoi_id == _main_aoi_id)
		{
			SceneTask.Run(_LocalAI_DoMyPetDead(target));
			return;
		}
		if (objData.aoi_type == 5 && is_remove_dead)
		{
			SceneTask.Run(_LocalAI_DelayRemoveObj(target, 5000));
		}
	}

	/// <summary>
	/// Returns an enumerator object holding this control and the pet; `SceneTask.Run` drives it.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private IEnumerator _LocalAI_DoMyPetDead(ObjBehaviour obj)
	{
		return new ri
		{
			dyy = this,
			obj = obj
		};
	}

	/// <summary>
	/// Returns an enumerator object holding this control, the object and the delay, for
	/// `SceneTask.Run` to drive.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private IEnumerator _LocalAI_DelayRemoveObj(ObjBehaviour obj, int duration)
	{
		return new rj
		{
			dzb = this,
			obj = obj,
			duration = duration
		};
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void StopAllMonsterAI()
	{
		ObjBehaviour[] array = _obj_map.Values;
		int i = 0;
		while (true)
		{
			if (i >= array.Length)
			{
				return;
			}
			ObjBehaviour objBehaviour = array[i];
			// Only living aoi_type 5 objects are stopped, and their attack target is cleared so
			// they do not resume chasing.
			if (objBehaviour.Data.aoi_type == 5 && !objBehaviour.IsDead)
			{
				objBehaviour.StopNow();
				objBehaviour.AttackTarget = null;
			}
			i++;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ObjBehaviour[] GetAllObject()
	{
		return _obj_map.Values;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GetObjIds(List<Collider> c_list, List<string> id_list)
	{
		// The list is cleared first, so it holds only this call's ids. Null colliders, colliders
		// with no mapped object, and objects with an empty id are skipped.
		id_list.Clear();
		for (int i = 0; i < c_list.Count; i++)
		{
			Collider collider = c_list[i];
			if ((Object)collider == (Object)null)
			{
				continue;
			}
			ObjBehaviour objByCollider = GetObjByCollider(collider);
			if ((Object)objByCollider != (Object)null && !string.IsNullOrEmpty(objByCollider.ObjId))
			{
				id_list.Add(objByCollider.ObjId);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LocalAI_GetObjList(List<int> phase_ids, List<ObjBehaviour> obj_list)
	{
		// Appends without clearing `obj_list` and does not filter by death or aoi_type.
		ObjBehaviour[] array = _obj_map.Values;
		for (int i = 0; i < array.Length; i++)
		{
			ObjBehaviour objBehaviour = array[i];
			ObjData data = objBehaviour.Data;
			if (phase_ids.Contains(data.phase_id))
			{
				obj_list.Add(objBehaviour);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsAllDead(List<ObjBehaviour> obj_list)
	{
		// An empty list counts as all dead and returns true.
		using (List<ObjBehaviour>.Enumerator enumerator = obj_list.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				if (!enumerator.Current.IsDead)
				{
					return false;
				}
			}
		}
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LocalAI_StopAll()
	{
		ObjBehaviour[] array = _obj_map.Values;
		int i = 0;
		while (true)
		{
			if (i >= array.Length)
			{
				return;
			}
			ObjBehaviour objBehaviour = array[i];
			objBehaviour.StopNow();
			i++;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsPhaseDead(int phase_id, int aoi_type = 5)
	{
		// Returns true when no living object of that type is in the phase, including when the
		// phase has no such objects at all.
		ObjBehaviour[] array = _obj_map.Values;
		for (int i = 0; i < array.Length; i++)
		{
			ObjBehaviour objBehaviour = array[i];
			ObjData data = objBehaviour.Data;
			if (data.aoi_type == aoi_type && data.phase_id == phase_id && !objBehaviour.IsDead)
			{
				return false;
			}
		}
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public List<ObjBehaviour> FindObjs(ObjBehaviour self, Vector3? pos, float radius, ObjCampType camp_mask, bool alive, bool with_body_size = false)
	{
		List<ObjBehaviour> list = new List<ObjBehaviour>();
		FindObj(self, pos, radius, camp_mask, list, alive, false, with_body_size);
		return list;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetPlayerEnmeyNumber(ObjBehaviour self)
	{
		int num = 0;
		// Counts living players or robots whose camp relative to `self` is `Enemy`.
		ObjBehaviour[] array = _obj_map.Values;
		for (int i = 0; i < array.Length; i++)
		{
			ObjBehaviour objBehaviour = array[i];
			if (objBehaviour.IsDead)
			{
				continue;
			}
			if (ObjUtils.IsPlayerOrRobot(objBehaviour.Data.aoi_type) && PluginMM.scene.CurrentBehavior.GetCamp(self.Data, objBehaviour.Data) == ObjCampType.Enemy)
			{
				num++;
			}
		}
		return num;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public List<ObjBehaviour> FindAttackTargets(ObjBehaviour self, Vector3? pos, float radius, bool need_sort = false)
	{
		List<ObjBehaviour> list = new List<ObjBehaviour>();
		// Searches only living enemies that `IsCanBeAttack` accepts. Sorting is skipped for zero
		// or one result.
		FindObj(self, pos, radius, ObjCampType.Enemy, list, true, true);
		if (need_sort && list.Count > 1)
		{
			SortByDistance(list);
		}
		return list;
	}

	// attack_beast: 灵兽也算目标; max_count: 最多几个
	public List<ObjBehaviour> FindAttackTargets(ObjBehaviour self, Vector3? pos, float radius, bool need_sort, bool attack_beast, int max_count)
	{
		// Beasts (aoi_type 11) are dropped before truncating. With `need_sort`, truncation keeps
		// the nearest. For example, 5 found with `max_count` 3 removes items 3 and 4. A negative
		// `max_count` makes `RemoveRange` throw.
		List<ObjBehaviour> list = FindAttackTargets(self, pos, radius, need_sort);
		if (!attack_beast)
		{
			RemoveByAoiType(list, 11);
		}
		if (list.Count > max_count)
		{
			list.RemoveRange(max_count, list.Count - max_count);
		}
		return list;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SortByDistance(List<ObjBehaviour> list)
	{
		list.Sort(_SortObj);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static int _SortObj(object a, object b)
	{
		// Orders ascending by the `tmp_dist_sq` value the last `FindObj` wrote, which is the 2D
		// distance from `Distance2D`.
		float num = ((ObjBehaviour)a).tmp_dist_sq - ((ObjBehaviour)b).tmp_dist_sq;
		if (num > 0f)
		{
			return 1;
		}
		if (num < 0f)
		{
			return -1;
		}
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RemoveByAoiType(List<ObjBehaviour> list, int aoi_type)
	{
		int i = 0;
		while (i < list.Count)
		{
			ObjBehaviour objBehaviour = list[i];
			if (objBehaviour.Data.aoi_type == aoi_type)
			{
				// The index is not advanced after a removal because the next element shifts into
				// slot `i`. `Remove` finds this same object, since every earlier element was kept
				// as non-matching.
				list.Remove(objBehaviour);
			}
			else
			{
				i++;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ObjBehaviour FindNearestObj(ObjBehaviour self, Vector3? pos, float radius, ObjCampType camp_mask, bool alive)
	{
		return FindObj(self, pos, radius, camp_mask, null, alive, false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private ObjBehaviour FindNearestObj(Vector3 pos, List<ObjBehaviour> list)
	{
		ObjBehaviour objBehaviour = null;
		float num = float.MaxValue;
		using (List<ObjBehaviour>.Enumerator enumerator = list.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				ObjBehaviour current = enumerator.Current;
				float sqrMagnitude = (current.Data.pos - pos).sqrMagnitude;
				// The null check makes the first element the starting candidate even if its
				// distance is not below `float.MaxValue`. An empty list returns null. The distance
				// is taken from `Data.pos`, not the transform.
				if (sqrMagnitude < num || (Object)objBehaviour == (Object)null)
				{
					objBehaviour = current;
					num = sqrMagnitude;
				}
			}
		}
		return objBehaviour;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private ObjBehaviour FindObj(ObjBehaviour self, Vector3? pos, float radius, ObjCampType camp_mask, List<ObjBehaviour> list, bool alive, bool can_attack, bool with_body_size = false)
	{
		if ((Object)self == (Object)null)
		{
			return null;
		}
		if (!pos.HasValue)
		{
			pos = self.transform.position;
		}
		// A zero or negative radius becomes 9999, so `HasEnemy(self)` searches at that radius.
		if (radius <= 0f)
		{
			radius = 9999f;
		}
		ObjData data = self.Data;
		Vector3 value = pos.Value;
		ISceneBehavior currentBehavior = PluginMM.scene.CurrentBehavior;
		if (currentBehavior == null)
		{
			return null;
		}
		ObjBehaviour objBehaviour = null;
		float num = 0f;
		long gameTimeMs = TimeUtils.GetGameTimeMs();
		ObjBehaviour[] array = _obj_map.Values;
		for (int i = 0; i < array.Length; i++)
		{
			ObjBehaviour objBehaviour2 = array[i];
			// Skips `self`, nulls, non-fighters, dead objects when `alive` is set, and
			// unattackable ones when `can_attack` is set.
			if ((Object)objBehaviour2 == (Object)self || (Object)objBehaviour2 == (Object)null || !ObjUtils.IsFighter(objBehaviour2.Data.aoi_type) || (alive && ObjUtils.IsDead(objBehaviour2.Data)) || (can_attack && !objBehaviour2.IsCanBeAttack()))
			{
				continue;
			}
			float num2 = MathUtils.Distance2D(objBehaviour2.transform.position, value);
			float num3 = radius;
			if (with_body_size)
			{
				// The target's body size widens the range. For example, radius 3 with `body_size`
				// 1.5 accepts distances up to 4.5.
				num3 = objBehaviour2.body_size + radius;
			}
			if (!(num2 > num3))
			{
				// Written for every object in range, even one whose camp then fails the mask.
				objBehaviour2.tmp_dist_sq = num2;
				ObjCampType camp = currentBehavior.GetCamp(data, objBehaviour2.Data);
				// The camp is tested as a bit mask, so a combined `camp_mask` accepts any of its
				// camps.
				if ((camp & camp_mask) != 0)
				{
					// A strict less-than keeps the earlier object on equal distances.
					if ((Object)objBehaviour == (Object)null || objBehaviour2.tmp_dist_sq < num)
					{
						objBehaviour = objBehaviour2;
						num = objBehaviour2.tmp_dist_sq;
					}
					if (list != null)
					{
						list.Add(objBehaviour2);
					}
				}
			}
		}
		return objBehaviour;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool HasEnemy(ObjBehaviour self, float dist)
	{
		// `can_attack` is false here, so enemies that cannot be attacked still count.
		ObjBehaviour objBehaviour = FindNearestObj(self, null, dist, ObjCampType.Enemy, true);
		return (Object)objBehaviour != (Object)null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool HasEnemy(ObjBehaviour self)
	{
		return HasEnemy(self, 0f);
	}
}
