/*
 * Handles object-level upkeep for the scene. It logs reflective dumps of object data and revives
 * objects either at once or at a queued game time. It also sweeps the object map to refresh
 * temporary titles, custom motion and player data, and removes NPCs whose function is closed.
 * DoRelive with a time queues future revivals in _laster_relive_list, and UpdateReliveObj drains
 * due entries one per call. Immediate revival clears the death timer, restarts the object, tops up
 * the main role's pet in local AI scenes, then invokes dyq.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.Runtime.CompilerServices;
using System.Reflection;
using entity;

partial class ObjectControl : Control {
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DumpObject(int aoi_id) {
		var sb = new StringBuilder();
		sb.AppendFormat("Dumping John Distance : {0}", aoi_id);
		// If no object is found, a fixed marker line is logged in place of the dump.
		var obj = GetObject(aoi_id, false);
		if (obj != null) {
			sb.AppendFormat(DumpObject(obj.Data));
		} else {
			sb.AppendFormat("\r\n\r\n obj===>\r\n\r\n");
		}

		Log.LogInfo(sb.ToString());
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string DumpObject(object obj) {
		var sb = new StringBuilder();
		DumpObject("obj", obj, sb, "");
		return sb.ToString();
	}

	/// <summary>
	/// Writes one "prefix name = value" line, then recurses into public instance fields of
	/// reference types with four more spaces of indent. Value types and null end after their own
	/// line.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void DumpObject(object name, object value, object sb, object prefix) {
		((StringBuilder)sb).AppendFormat("{0}{1} = {2}\r\n", prefix, name, value);
		if (value == null) {
			return;
		}

		Type live = value.GetType();
		if (!live.IsClass) {
			return;
		}

		prefix = (string)prefix + "    ";
		FieldInfo[] fields = live.GetFields(BindingFlags.Instance | BindingFlags.Public);
		int v = 0;

		while (v < fields.Length) {
			FieldInfo field = fields[v];
			object val = field.GetValue(value);
			DumpObject(field.Name, val, sb, prefix);

			++v;
		}

		// Properties are read only while the grown prefix is under 8 characters. A top call with
		// "" grows it to 4 and reads properties, while its children grow it to 8 and skip them.
		// Only the root object's properties are listed.
		if (((string)prefix).Length >= 8) {
			return;
		}

		PropertyInfo[] property = live.GetProperties();
		v = 0;

		while (v < property.Length) {
			// An exception from a getter, such as an indexer read with no arguments, is swallowed
			// so the other properties are still dumped.
			try {
				PropertyInfo p = property[v];

				if (p.CanRead) {
					object val = p.GetValue(value, null);
					DumpObject(p.Name, val, sb, prefix);
				}
			} catch (System.Exception) {}

			++v;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public UnityEngine.GameObject GetRoot() {
		return _root;
	}
	//处理已到时间的延时复活
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateReliveObj() {
		LasterRelive laster_relive = null;
		// Only the first due entry is revived per call. It is removed after the foreach ends,
		// since removing during enumeration would break the enumerator.
		if (_laster_relive_list.Count > 0) {
			foreach (LasterRelive item in _laster_relive_list) {
				if (item.relive_time <= TimeUtils.GetGameTimeMs()) {
					//需要已经是复活时间
					laster_relive = item;
					break;
				}
			}

			if (laster_relive != null) {
				DoRelive(laster_relive.obj, laster_relive.hp, laster_relive.hp_pet_in, laster_relive.hp_pet_out, laster_relive.protect_expire);
				_laster_relive_list.Remove(laster_relive);
			}
		}
	}

	/// <summary>
	/// 复活，未到复活时间则延时处理
	/// </summary>
	/// <param name="obj"></param>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoRelive(ObjBehaviour obj, long hp, long hp_pet_in, long hp_pet_out, long protect_expire, long relive_time) {
		// The test is strict, so a time equal to now is queued. The queued entry is still due on
		// the next UpdateReliveObj, because that check uses <=.
		if (relive_time < TimeUtils.GetGameTimeMs()) {
			//这种是立刻复活
			DoRelive(obj, hp, hp_pet_in, hp_pet_out, protect_expire);
		} else {
			//这种是延时复活
			LasterRelive laster_relive = new LasterRelive();
			laster_relive.obj = obj;
			laster_relive.hp = hp;
			laster_relive.hp_pet_in = hp_pet_in;
			laster_relive.hp_pet_out = hp_pet_out;
			laster_relive.protect_expire = protect_expire;
			laster_relive.relive_time = relive_time;
			_laster_relive_list.Add(laster_relive);
		}
	}

	/// <summary>
	/// 立刻复活，传0表示满血
	/// </summary>
	/// <param name="hp"></param>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void DoRelive(ObjBehaviour obj, long hp, long hp_pet_in, long hp_pet_out, long protect_expire) {
		if (obj == null) {
			return;
		}

		ObjData data = obj.Data;
		FighterAppearData appear = data.appear as FighterAppearData;

		if (appear != null) {
			//复活保护时间
			appear.relive_protect_expire = protect_expire;

			// Zero becomes max_hp only when appear is FighterAppearData. For other appearance
			// data, a zero hp is passed on as is.
			if (hp == 0) {
				//满血
				hp = appear.max_hp;
			}
		}

		// Dropping the aoi_id entry stops the death timer for the revived object.
		if (m_obj_die_time_map.ContainsKey(obj.Data.aoi_id)) {
			//死亡总计时
			m_obj_die_time_map.Remove(obj.Data.aoi_id);
		}

		obj.StartRebirth(hp, hp_pet_in, hp_pet_out);

		// In a local AI scene, reviving the main role also revives a dead pet at full hp with the
		// same protection expiry, or refills a living pet.
		if (data.aoi_id == _main_aoi_id && PluginMM.scene.IsLocalAI) {
			ObjBehaviour pet = PluginMM.mainRole.GetMainRolePet();

			if (pet != null) {
				if (pet.IsDead) {
					DoRelive(pet, pet.Data.max_hp, 0, 0, protect_expire);
				} else {
					pet.SetObjectHp(pet.Data.max_hp, 0, 0);
				}
			}
		}

		if (dyq != null) {
			dyq(obj);
		}
	}
	/// <summary>
	/// 复位自动战斗中主角的战斗属性
	/// </summary>
	/// <param name="obj"></param>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LocalAI_DoRelive(ObjBehaviour obj) {
		if (obj.IsDead) {
			// Passes max_hp explicitly with zero pet hp and zero protection expiry. Cooldowns are
			// cleared whether or not the object was dead.
			DoRelive(obj, obj.Data.max_hp, 0, 0, 0);
		} else {
			obj.FullHp();
		}

		obj.ClearSkillCD();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshTmpTitle() {
		ISceneBehavior sceneBehavior = PluginMM.scene.CurrentBehavior;
		ObjBehaviour[] objBehaviours = _obj_map.Values;
		int v = 0;

		while (v < objBehaviours.Length) {
			ObjBehaviour obj = objBehaviours[v];
			if (obj != null) {
				int title = 0;
				// HasTmpTitle supplies the title id through its out parameter. Objects without one
				// keep their current title.
				if (sceneBehavior.HasTmpTitle(obj, out title) == true) {
					obj.SetTmpTitle(title);
				}
			}

			++v;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetCustomMotion(GetCustomMotionDelegate handler) {
		// Only an actual handler change stores it and tells every object to reapply its custom
		// motion.
		if (ObjBehaviour.GetCustomMotionHandler != handler) {

			ObjBehaviour.GetCustomMotionHandler = handler;
			var objList = GetAllObject();
			for (int i = 0; i < objList.Length; i++) {
				var obj = objList[i];
				obj.OnChangeCustomMotion();
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdatePlayerWanfaData() {
		var objList = _obj_map.Values;
		for (int i = 0; i < objList.Length; i++) {
			var obj = objList[i];
			if (obj.Data.aoi_type == AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER) {
				obj.OnLoadWanfaData();
			}
		}
	}

	/// <summary>
	/// 处理可能由于单位被删除需要处理的事件
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void HandleOpenChangeEvent() {
		List<ObjBehaviour> need_destroy_list = null;
		var objBehaviours = _obj_map.Values;
		bool isValid;
		int i = 0;

		while (i < objBehaviours.Length) {
			ObjBehaviour obj = objBehaviours[i];

			if (obj != null && obj.Data.aoi_type == AoiObjectType.AOI_OBJECT_TYPE_ID_NPC) {
				//只有Npc才需要检测
				entity.NpcBase npcModel = DB.NpcBaseMap[obj.Data.base_id];

				// A func_open_id of 0 or less means the NPC has no gate and is always kept.
				if (npcModel.func_open_id > 0) {
					//判断Npc功能是否已经关闭了
					isValid = PluginMM.func_open.IsFuncOpen(npcModel.func_open_id);
				} else {
					isValid = true;
				}

				if (!isValid) {
					if (need_destroy_list == null) {
						need_destroy_list = new List<ObjBehaviour>();
					}

					need_destroy_list.Add(obj);
				}
			}

			++i;
		}

		// Removal runs only after the scan completes, and the list is created only when at least
		// one NPC must go.
		if ((need_destroy_list != null)) {
			foreach (var item in need_destroy_list) {
				if (item != null)
					RemoveObject(item);
			}
		}
	}
}
