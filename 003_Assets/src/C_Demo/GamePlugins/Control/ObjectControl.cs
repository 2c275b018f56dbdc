/*
 * Queries the objects held in _obj_map for the object-control plugin. It maps colliders back to
 * their owning object, looks objects up by id, type or base id, and collects fighters by camp
 * inside a circle or a rectangle. The enemy and friend checks ask the scene's current behaviour
 * for the camp, so they only work while a scene behaviour is active. Target pickers narrow the
 * FindObjs results by removing aoi types, then sort them and take the first or first usable entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

partial class ObjectControl : Control
{
	public ObjBehaviour GetObjByCollider(Collider c)
	{
		// Only colliders whose GameObject name starts with GameStrings.OBJ_COLLIDER are treated as
		// object colliders; any other collider gives null.
		string name = c.gameObject.name;
		if (!name.StartsWith(GameStrings.OBJ_COLLIDER))
			return null;
		Transform root = _root.transform;
		Transform grand = c.transform;
		// Climbs the parent chain until it reaches the direct child of _root, and reads
		// ObjBehaviour from that child. For example, a collider at root/Obj/Body/Hit returns Obj's
		// component; a collider outside _root runs out of parents and gives null.
		while (grand != null)
		{
			if (grand.parent == root)
				return grand.gameObject.GetComponent<ObjBehaviour>();
			grand = grand.parent;
		}
		return null;
	}

	/// <summary>
	/// Returns the first match in _obj_map.Values order, or null. With check_alive, matches that
	/// are not IsAlive are skipped, so a later live object with the same id can still be found.
	/// </summary>
	public ObjBehaviour FindObjByObjId(string obj_id, bool check_alive = false)
	{
		ObjBehaviour ret = null;
		ObjBehaviour[] objs = _obj_map.Values;
		for (int i = 0; i < objs.Length; ++i)
		{
			bool check = objs[i].ObjId == obj_id;
			if (!check)
				continue;
			if (check_alive)
			{
				check = objs[i].IsAlive;
			}
			else
			{
				check = true;
			}
			if (!check)
				continue;
			ret = objs[i];
			break;
		}
		return ret;
	}

	public List<ObjBehaviour> FindObjsByObjId(string obj_id)
	{
		List<ObjBehaviour> ret = new List<ObjBehaviour>();
		ObjBehaviour[] objs = _obj_map.Values;
		for (int i = 0; i < objs.Length; ++i)
		{
			ObjBehaviour obj = objs[i];
			bool check = obj.ObjId == obj_id;
			if (!check)
				continue;
			ret.Add(obj);
		}
		return ret;
	}

	/// <summary>
	/// Returns the first object of that aoi type in map order, or null if none.
	/// </summary>
	public ObjBehaviour FindObjByType(int aoi_type)
	{
		ObjBehaviour ret = null;
		ObjBehaviour[] objs = _obj_map.Values;
		for (int i = 0; i < objs.Length; ++i)
		{
			if (objs[i].Data.aoi_type != aoi_type)
				continue;
			ret = objs[i];
			break;
		}
		return ret;
	}

	/// <summary>
	/// A fighter is hit when its 2D distance to point is at most length plus its body_size, but
	/// players and robots add nothing. For example, length 3 and body_size 1.5 reach 4.5 units. If
	/// the scene has no current behaviour, the list gathered so far is returned.
	/// </summary>
	public List<ObjBehaviour> GetCircleEnemy(ObjBehaviour attacker, Vector3 point, float length)
	{
		List<ObjBehaviour> ret = new List<ObjBehaviour>();
		ObjBehaviour[] values = _obj_map.Values;
		for (int i = 0; i < values.Length; i++)
		{
			ObjBehaviour objBehaviour = values[i];
			if (ObjUtils.IsFighter(objBehaviour.Data.aoi_type))
			{
				ISceneBehavior currentBehavior = PluginMM.scene.CurrentBehavior;
				if (currentBehavior == null)
				{
					return ret;
				}
				if (currentBehavior.GetCamp(attacker.Data, objBehaviour.Data) == ObjCampType.Enemy && objBehaviour.IsCanBeAttack())
				{
					float num = 0f;
					if (!ObjUtils.IsPlayerOrRobot(objBehaviour.Data.aoi_type))
					{
						num = objBehaviour.body_size;
					}
					if (VectorUtils.Distance2D(objBehaviour.Data.pos, point) <= length + num)
					{
						ret.Add(objBehaviour);
					}
				}
			}
		}
		return ret;
	}

	public List<ObjBehaviour> GetCircleFriends(ObjBehaviour attacker, Vector3 point, float length)
	{
		List<ObjBehaviour> ret = new List<ObjBehaviour>();
		ObjBehaviour[] values = _obj_map.Values;
		for (int i = 0; i < values.Length; i++)
		{
			ObjBehaviour objBehaviour = values[i];
			if (ObjUtils.IsFighter(objBehaviour.Data.aoi_type))
			{
				ISceneBehavior currentBehavior = PluginMM.scene.CurrentBehavior;
				if (currentBehavior == null)
				{
					return ret;
				}
				// Unlike the enemy search, friends only need to be not dead, not IsCanBeAttack.
				if (currentBehavior.GetCamp(attacker.Data, objBehaviour.Data) == ObjCampType.Friend && !objBehaviour.IsDead)
				{
					float num = 0f;
					if (!ObjUtils.IsPlayerOrRobot(objBehaviour.Data.aoi_type))
					{
						num = objBehaviour.body_size;
					}
					if (VectorUtils.Distance2D(objBehaviour.Data.pos, point) <= length + num)
					{
						ret.Add(objBehaviour);
					}
				}
			}
		}
		return ret;
	}

	public List<ObjBehaviour> GetRectEnemy(ObjBehaviour attacker, Vector3 begin_pos, Vector3 end_pos, float width)
	{
		List<ObjBehaviour> ret = new List<ObjBehaviour>();
		ObjBehaviour[] values = _obj_map.Values;
		for (int i = 0; i < values.Length; i++)
		{
			ObjBehaviour objBehaviour = values[i];
			if (ObjUtils.IsFighter(objBehaviour.Data.aoi_type))
			{
				ISceneBehavior currentBehavior = PluginMM.scene.CurrentBehavior;
				if (currentBehavior == null)
				{
					return ret;
				}
				if (currentBehavior.GetCamp(attacker.Data, objBehaviour.Data) == ObjCampType.Enemy && objBehaviour.IsCanBeAttack())
				{
					// Players and robots get a fixed 0.5 padding and others use body_size. The
					// rectangle is widened by twice the padding, so width 2 with body_size 1 tests
					// a width of 4. A target also counts if it lies strictly within the padding of
					// the attacker or within it of end_pos.
					float num = 0.5f;
					if (!ObjUtils.IsPlayerOrRobot(objBehaviour.Data.aoi_type))
					{
						num = objBehaviour.body_size;
					}
					if (RectUtils.InRect(objBehaviour.Data.pos, begin_pos, end_pos, width + num * 2f) || VectorUtils.Distance2D(objBehaviour.Data.pos, attacker.Data.pos) < num || VectorUtils.Distance2D(objBehaviour.Data.pos, end_pos) <= num)
					{
						ret.Add(objBehaviour);
					}
				}
			}
		}
		return ret;
	}

	public ObjBehaviour FindNearestEnemy(ObjBehaviour self, float radius, bool attack_beast = false)
	{
		List<ObjBehaviour> targets = FindObjs(self, null, radius, ObjCampType.Enemy, true, true);
		if (targets.Count == 0)
		{
			return null;
		}
		// Aoi type 2 is always dropped, and type 11 is dropped unless attack_beast is set. The
		// result is the first target after SortByDistanceAndType that IsCanBeAttack allows, or
		// null.
		RemoveByAoiType(targets, 2);
		if (!attack_beast)
		{
			RemoveByAoiType(targets, 11);
		}
		SortByDistanceAndType(targets);
		using (List<ObjBehaviour>.Enumerator enumerator = targets.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				ObjBehaviour i = enumerator.Current;
				if (i.IsCanBeAttack())
				{
					return i;
				}
			}
		}
		return null;
	}

	public ObjBehaviour FindMonsterByBaseID(int base_id)
	{
		ObjBehaviour ret = null;
		ObjBehaviour[] objs = _obj_map.Values;
		for (int i = 0; i < objs.Length; i++)
		{
			bool flag = objs[i].Data.base_id != base_id;
			if (!flag && objs[i].Data.aoi_type == 5)
			{
				ret = objs[i];
				break;
			}
		}
		return ret;
	}

	/// <summary>
	/// A null or empty ids array gives null. Otherwise it keeps attackable objects of aoi type 5
	/// whose base_id is in ids, sorts them with SortByDistance, and returns the first.
	/// </summary>
	public ObjBehaviour FindMonsterByBaseIDs(int[] ids)
	{
		List<ObjBehaviour> list = null;
		ObjBehaviour[] objs = _obj_map.Values;
		if (ids != null && ids.Length > 0)
		{
			list = new List<ObjBehaviour>();
			for (int i = 0; i < objs.Length; i++)
			{
				ObjBehaviour objbh = objs[i];
				bool flag = objbh.Data.aoi_type == 5 && ArrayUtils.Contains<int>(ids, objbh.Data.base_id);
				if (flag && objbh.IsCanBeAttack())
				{
					list.Add(objbh);
				}
			}
		}
		bool flag2 = list != null;
		ObjBehaviour result;
		if (flag2)
		{
			bool flag3 = list.Count == 0;
			if (flag3)
			{
				result = null;
			}
			else
			{
				SortByDistance(list);
				result = list[0];
			}
		}
		else
		{
			result = null;
		}
		return result;
	}

	public ObjBehaviour FindNpcByBaseID(int base_id)
	{
		ObjBehaviour ret = null;
		ObjBehaviour[] objs = _obj_map.Values;
		for (int i = 0; i < objs.Length; i++)
		{
			bool flag = objs[i].Data.base_id != base_id;
			if (!flag && objs[i].Data.aoi_type == 6)
			{
				ret = objs[i];
				break;
			}
		}
		return ret;
	}

	public ObjBehaviour FindByBaseID(int base_id, int aoi_type)
	{
		ObjBehaviour ret = null;
		ObjBehaviour[] objs = _obj_map.Values;
		for (int i = 0; i < objs.Length; i++)
		{
			bool flag = objs[i].Data.base_id != base_id || objs[i].Data.aoi_type != aoi_type;
			if (!flag)
			{
				ret = objs[i];
				break;
			}
		}
		return ret;
	}

	/// <summary>
	/// Returns the first sorted target not in excludes. If every candidate is excluded, it sets
	/// clear_exlude and returns the first one anyway, so the caller can reset its exclude list and
	/// start the cycle again.
	/// </summary>
	public ObjBehaviour FindEnemyTarget(ObjBehaviour self, List<ObjBehaviour> excludes, float radius, out bool clear_exlude)
	{
		clear_exlude = false;
		Vector3 pos = self.Data.pos;
		List<ObjBehaviour> list = FindObjs(self, null, radius, ObjCampType.Enemy, true, false);
		bool flag = list.Count == 0;
		ObjBehaviour result;
		if (flag)
		{
			result = null;
		}
		else
		{
			RemoveByAoiType(list, 2);
			RemoveByAoiType(list, 11);
			bool flag2 = list.Count == 0;
			if (flag2)
			{
				result = null;
			}
			else
			{
				SortByDistance(list);
				bool flag3 = excludes == null;
				if (flag3)
				{
					result = list[0];
				}
				else
				{
					using (List<ObjBehaviour>.Enumerator enumerator = list.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							ObjBehaviour objBehaviour = enumerator.Current;
							bool flag4 = !excludes.Contains(objBehaviour);
							if (flag4)
							{
								return objBehaviour;
							}
						}
					}
					clear_exlude = true;
					result = list[0];
				}
			}
		}
		return result;
	}

	public ObjBehaviour FindRoleDefaultTarget(ObjBehaviour self, float radius)
	{
		Vector3 src = self.Data.pos;
		// The search radius is fixed at 14. The radius argument is only stored in
		// TMP_SORT_RADIUSE, which the sort comparer reads, so it must be set before the sort.
		List<ObjBehaviour> list = FindObjs(self, null, 14f, ObjCampType.Enemy, true, true);
		bool flag = list.Count == 0;
		ObjBehaviour result;
		if (flag)
		{
			result = null;
		}
		else
		{
			RemoveByAoiType(list, 2);
			RemoveByAoiType(list, 11);
			flag = (list.Count == 0);
			if (flag)
			{
				result = null;
			}
			else
			{
				TMP_SORT_RADIUSE = radius;
				SortByDistanceAndPriority(list);
				result = list[0];
			}
		}
		return result;
	}

	public void SortByDistanceAndPriority(List<ObjBehaviour> list)
	{
		list.Sort(_SortObjByDistanceAndPriority);
	}

	/// <summary>
	/// Takes an object that is cast to ObjData, so any other type throws InvalidCastException. Aoi
	/// types not listed here get priority 0.
	/// </summary>
	private static int GetDefaultSkillPriority(object data)
	{
		int ret = 0;
		byte aoi_type = ((ObjData)data).aoi_type;
		switch (aoi_type)
		{
		case 1:
			ret = 9;
			break;
		case 2:
			ret = 6;
			break;
		case 3:
			ret = 8;
			break;
		case 4:
			ret = 0;
			break;
		case 5:
			// Type 5 gets 10 when either ObjUtils check passes, and 7 otherwise.
			if(ObjUtils.kpy(data)){
				ret = 10;
			}else if(ObjUtils.IsMobaTowerOrHome(data)){
				ret = 10;
			}else{
				ret = 7;
			}
			break;
		case 11:
			ret = 5;
			break;
		}
		return ret;
	}

	// 主角
	public ObjBehaviour ch
	{
		// Reads through PluginMM.mainRole on every access; nothing is cached here.
		get { return PluginMM.mainRole.GetMainRole(); }
	}
}
