/*
 * Keeps the scene's objects in _obj_map, keyed by aoi_id, as they enter and leave view, and
 * attaches appearance data to them. When an object with a positive id leaves, its appearance data
 * is stored in _appear_cache under _scene_ins_id_scale + aoi_id so it can be reused if the object
 * comes back. RequestAppearData first looks in that cache and records misses in
 * _miss_appear_flags. OnGetObjAppearData fills in data that arrives later. Other members walk
 * every registered object to set heights, stop objects at scenario end, refresh team nicknames or
 * reapply visibility.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

using UnityEngine;
using entity;
	internal partial class ObjectControl : Control {
		
		[MethodImpl( MethodImplOptions.NoInlining ) ]
		public void RemoveObject( int aoi_id , bool is_disappear ) {
			// An unknown aoi_id is ignored.
			if (_obj_map.ContainsKey(aoi_id))
			{
				ObjBehaviour obj_behaviour = _obj_map[aoi_id];
				if (is_disappear)
				{
					// PrepDisAppear runs only for a real disappearance, such as the calls from
					// OnObjDisAppear, and always before Destroy.
					obj_behaviour.PrepDisAppear();
				}
				_obj_map.Remove(aoi_id);
				// Objects with non-positive ids never have their appearance data cached.
				if ( aoi_id > 0)
				{
					_miss_appear_flags.Remove(aoi_id);
					ObjAppearData appearData = obj_behaviour.Data.appear;
					if (appearData != null)
					{
						// The key combines the scene-instance scale with the id; for example, a
						// scale of 5000000 and an id of 12 give 5000012.
						long key = _scene_ins_id_scale + aoi_id;
						_appear_cache.Add(key, appearData);
					}
				}
				// A trace entry is refreshed only if the id is already tracked, and it keeps the
				// ObjData after the behaviour is destroyed.
				if (_trace_datas.ContainsKey(aoi_id))
				{
					_trace_datas[aoi_id] = obj_behaviour.Data;
				}
				obj_behaviour.Destroy();
			}
		}
		
		[MethodImpl( MethodImplOptions.NoInlining ) ]
		public void LocalAI_ClearOtherFighter() {
			ObjBehaviour[] array = _obj_map.Values;
			for (int i = 0; i < array.Length; i++)
			{
				ObjBehaviour objBehaviour = array[i];
				ObjData data = objBehaviour.Data;
				// Only fighters that are neither the main role nor its pet are removed.
				bool flag = ObjUtils.IsFighter(data.aoi_type);
				if (flag)
				{
					flag = PluginMM.mainRole.IsMainRoleOrPet(data);
					if (!flag)
					{
						this.RemoveObject(data.aoi_id);
					}
				}
			}
		}
		
		[MethodImpl( MethodImplOptions.NoInlining ) ]
		private void OnObjAppear( List< ObjData > list ) {
			using (List<ObjData>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ObjData objData = enumerator.Current;
					// The main role's own object is also stored as _main_data.
					if (objData.aoi_id == _main_aoi_id)
					{
						_main_data = objData;
						this.AddObject(objData, true);
					}
					else if (objData.master_aoi_id == _main_aoi_id)
					{
						// For objects the main role owns, types 2 and 3 pass true, type 11 passes
						// true only when its BeastBase has is_follow == 1, and every other type
						// passes false.
						switch (objData.aoi_type)
                        {
                            case 2:
                                this.AddObject(objData, true);
                               break;
                            case 11:
								BeastBase tempBase1 = DB.BeastBaseMap[objData.base_id];
                               if (tempBase1.is_follow == 1)
							   {
								   AddObject(objData, true);
							   }
							   else
							   {
								   AddObject(objData, false);
							   }
                               break;
                            case 3:
                               this.AddObject(objData, true);
                               break;
                            default:
                               this.AddObject(objData, false);
                               break;
                        }
					}
					else if (model.IsMainRoleRobot(objData))
					{
						switch (objData.aoi_type)
						{
							case 11:
								BeastBase tempBase2 = DB.BeastBaseMap[objData.base_id];
								if (tempBase2.is_follow == 1)
								{
									AddObject(objData, true);
								}
								else
								{
									AddObject(objData, false);
								}
								break;
							case 10:
								AddObject(objData, false);
								break;
							default:
								AddObject(objData, true);
								break;
						}
					}
					else
					{
						// Every object unrelated to the main role is added with false.
						AddObject(objData, false);
					}
				}
			}
			// The scene behaviour is notified once, after every object in the list has been added.
			_scene_behaviour.OnObjectAppear(list);
		}
		
		[MethodImpl( MethodImplOptions.NoInlining ) ]
		private void OnObjDisAppear(List<int> list) {
			foreach (var aoi_id in list) {
				this.RemoveObject(aoi_id, true);
			}
		}
		
		[MethodImpl( MethodImplOptions.NoInlining ) ]
		public bool RequestAppearData( ObjBehaviour obj ) {
			bool flag = false;
			try {
				if (!obj.IsMainRole)
				{
					ObjData data = obj.Data;
					int aoi_id = data.aoi_id;
					// A non-positive id or existing appearance data throws into the catch, which
					// logs the error and asks the model to fetch this object's appearance data.
					if (aoi_id <= 0)
					{
						throw new Exception();
					}
					if (data.appear != null)
					{
						throw new Exception();
					}
					long key = _scene_ins_id_scale + aoi_id;
					ObjAppearData objAppearData = null;
					if (_appear_cache.TryGetValue(key, out objAppearData))
					{
						// If the aoi_type does not match, the cached entry is left in place and
						// the mismatch is logged.
						if (objAppearData.aoi_type == data.aoi_type)
						{
							data.appear = objAppearData;
							// The cache entry is used up even when the ctime check below discards
							// it.
							_appear_cache.Remove(key);
							data.appear.SetBaseId(data.base_id);
							// When ctime differs from mtime the data is dropped, so the object
							// takes the miss path below.
							if (data.appear.ctime != data.mtime)
							{
								data.appear = null;
							}
						}
						else
						{
							Log.LogError("", _scene_ins_id_scale, aoi_id, PluginMM.scene.model.scene_ins_id);
						}
					}
					if (data.appear != null)
					{
						_miss_appear_flags.Remove(aoi_id);
						obj.OnLoadAppearData();
						if (obj.IsMainRole)
						{
							PluginMM.mainRole.OnMainRoleDataChange();
						}
						AddFollowNvshen(obj);
						AddFollowSpirit(obj);
						flag = true;
					}
					else if (!_miss_appear_flags.ContainsKey(aoi_id))
					{
						_miss_appear_flags.Add(aoi_id, 1);
						_has_miss_appear = true;
					}
					else
					{
						int num = _miss_appear_flags[aoi_id];
						if (num > 1)
						{
							num = (num + 1) % 10;
							_miss_appear_flags[aoi_id] = num;
							if (num == 1)
							{ _has_miss_appear = true; }
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log.LogError("RequestAppearData!+++" + ex.Message);
				ObjectModel objectModel = this.model;
				List< int > list = new List< int >();
				list.Add( obj.Data.aoi_id );
				objectModel.SendGetObjAppearData( list );
				flag = false;
			}
			return flag;
		}
		
		[MethodImpl( MethodImplOptions.NoInlining ) ]
		void OnGetObjAppearData(List<ObjAppearData> list) {
			// Handles data returned for objects that are registered and for objects that are not.
			foreach (var appear in list) {
				ObjBehaviour obj_behaviour = null;
				int aoi_id = appear.aoi_id;
				if (_obj_map.TryGetValue(aoi_id, out obj_behaviour))
				{
					appear.SetBaseId(obj_behaviour.Data.base_id);
					// Type 2 objects are told about the change even when they already have
					// appearance data.
					if (obj_behaviour.Data.aoi_type == 2)
					{
						obj_behaviour.OnChangeAppearData();
					}
					// Data is attached only to an object that has none, so data that is already
					// loaded is kept.
					if (obj_behaviour.Data.appear == null)
					{
						obj_behaviour.Data.appear = appear;
						PluginMM.mainRole.CheckMainroleDragonKai();
						obj_behaviour.OnLoadAppearData();
						if (obj_behaviour.IsMainRole)
						{
							PluginMM.mainRole.OnMainRoleDataChange();
						}
						AddFollowNvshen(obj_behaviour);
						AddFollowSpirit(obj_behaviour);
					}
				}
				else if (aoi_id > 0)
				{
					// For an unregistered positive id the entry is removed and then added, so the
					// newer data replaces any older entry.
					long key = _scene_ins_id_scale + aoi_id;
					_appear_cache.Remove(key);
					_appear_cache.Add(key, appear);
				}
				// The miss flag is cleared for every entry, whether it was applied or not.
				_miss_appear_flags.Remove(aoi_id);
			}
		}
		
		[MethodImpl( MethodImplOptions.NoInlining ) ]
		public void BindDynAppear(Dictionary<string, ObjAppearData> dict) {
		}
		
		[MethodImpl( MethodImplOptions.NoInlining ) ]
		public void InitAllObjHeight() {
			ObjBehaviour[] array = _obj_map.Values;
			for (int i = 0; i < array.Length; i++)
			{
				ObjBehaviour objBehaviour = array[i];
				objBehaviour.SetInitHeight();
			}
		}
		
		[MethodImpl( MethodImplOptions.NoInlining ) ]
		public void UpdateAllObjHeight() {
			ObjBehaviour[] array = _obj_map.Values;
			for (int i = 0; i < array.Length; i++)
			{
				ObjBehaviour objBehaviour = array[i];
				objBehaviour.UpdateHeight();
			}
		}
		
		[MethodImpl( MethodImplOptions.NoInlining ) ]
		public void ScenarioEndGame() {
			ObjBehaviour[] array = _obj_map.Values;
			for (int i = 0; i < array.Length; i++)
			{
				ObjBehaviour objBehaviour = array[i];
				// A destroyed Unity object converts to false, so it is skipped.
				bool flag = objBehaviour;
				if (flag)
				{
					if (objBehaviour.IsMainRole)
					{
						// The main role gets invincibility with a duration of long.MaxValue.
						objBehaviour.LocalSetWuDi(long.MaxValue);
					}
					// Local-AI scenes stop objects for good; other scenes use StopNow.
					flag = _scenebase.is_local_ai == 1;
					if (flag)
					{
						objBehaviour.StopForever();
					}
					else
					{
						objBehaviour.StopNow();
					}
				}
			}
		}
		
		[MethodImpl( MethodImplOptions.NoInlining ) ]
		void BindLastPet( ObjData data ) {
			
		}
		
		[MethodImpl( MethodImplOptions.NoInlining ) ]
		public int GetVisibleAppearCount() {
			int num = 0;
			ObjBehaviour[] array = _obj_map.Values;
			for (int i = 0; i < array.Length; i++)
			{
				ObjBehaviour objBehaviour = array[i];
				// Counts only the objects whose appearance is currently visible.
				bool isAppearVisible = objBehaviour.IsAppearVisible;
				if (isAppearVisible)
				{
					num++;
				}
			}
			return num;
		}


		[MethodImpl( MethodImplOptions.NoInlining ) ]
		public int GetObjCount() {
			return _obj_map.Count;
		}
		
		[MethodImpl( MethodImplOptions.NoInlining ) ]
		void EventTeamChange() {
			ObjBehaviour[] array = _obj_map.Values;
			for (int i = 0; i < array.Length; i++)
			{
				ObjBehaviour objBehaviour = array[i];
				// Only members of the main role's team have their head nickname refreshed.
				bool flag = ObjUtils.IsMainRoleTeamMember(objBehaviour);
				if (flag)
				{
					objBehaviour.UpdateHead_Nick();
				}
			}
		}
		
		public bool OtherAppearVisibleSetting {
			[MethodImpl( MethodImplOptions.NoInlining ) ] get {
				return this._other_appear_visible_setting;
			}
			[MethodImpl( MethodImplOptions.NoInlining ) ]
			set {
				// Setting the same value does nothing; a change recomputes the visibility setting
				// for every registered object.
				bool flag = this._other_appear_visible_setting == value;
				if (!flag) {
					this._other_appear_visible_setting = value;
					ObjBehaviour[] array = this._obj_map.Values;;
					for (int i = 0; i < array.Length; i++)
					{
						ObjBehaviour objBehaviour = array[i];
						objBehaviour.AppearVisibleSetting = this.GetAppearVisibleSetting(objBehaviour.Data);
					}
				}
				
			}
		}
		
		[MethodImpl( MethodImplOptions.NoInlining ) ]
		public bool IsVisibleCanChange( ObjData data ) {
			bool result;
			// Returns false when all objects are shown, or for the main role or anything it owns.
			// Returns true when there is no main data or the main role has no master. Otherwise it
			// is false only when both share a master; for example, main master 7 and object master
			// 7 give false.
			if (_show_all_obj) {
				result = false;
			} else if (data.aoi_id == _main_aoi_id) {
				result = false;
			} else if (data.master_aoi_id == _main_aoi_id) {
				result = false;
			} else if (_main_data == null) {
				result = true;
			} else if (_main_data.master_aoi_id == 0) {
				result = true;
			} else {
				result = (_main_data.master_aoi_id != data.master_aoi_id);
			}
			return result;
		}
		
	}
	
