/*
 * Static lookup helpers over the tables held in DB. They turn scene AOI ids into monster and
 * transfer rows, pick art resource ids for mounts and equipment, filter activity tables by label,
 * level and function-open state, and parse patrol routes into flat coordinates. GetArtConfig adds
 * derived art entries for weapon enhance levels to the shared ArtConfigMap. The per-scene AOI
 * lists are cached in a static dictionary that the two scene-based filters build on. ClearDB
 * empties every CSV cache found on DB by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using entity;
using resource;
using UnityEngine;

/**
 *数据库访问工具包
*/
static class DBUtils {
  // 场景id为11045、11046、11047的AOI内容都是相同的，所以需要对场景加缓存
  // scene_id为key
  // value是scene aoi列表
  private static Dictionary<int, List<SceneAoi>> _scene_aoi_by_scene_id = new Dictionary<int, List<SceneAoi>>();

  /**
   * 根据scene aoi id获得对应战士的MonsterBase
   * 如果scene aoi 没有找到，或者战士不合法，则返回null
   */
  public static MonsterBase GetMonsterBaseBySceneAoiId(int sceneaoi_id) {
    SceneAoi scene_aoi = DB.SceneAoiMap[sceneaoi_id];
    if (scene_aoi == null) return null;
    // Only AOIs of the monster type map to a MonsterBase; class_id is then read as a monster table
    // key.
    bool invalid = (scene_aoi.type != AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER);
    if (invalid) return null;
    return DB.MonsterBaseMap[scene_aoi.class_id];
  }

  public static TransferDotBase GetTransferBaseBySceneAoiId(int sceneaoi_id) {
    SceneAoi scene_aoi = DB.SceneAoiMap[sceneaoi_id];
    if (scene_aoi == null) return null;
    // Same pattern as the monster lookup, but class_id is used as a TransferDotBase key only for
    // transmit-type AOIs.
    bool invalid = (scene_aoi.type != AoiObjectType.AOI_OBJECT_TYPE_ID_TRANSMIT);
    if (invalid) return null;
    return DB.TransferDotBaseMap[scene_aoi.class_id];
  }

  /**
   * 根据res_id获得对应的美术配置
   * 返回值是不能被修改的，因为是缓存的访问而不是复制
   * 武器强化后会更改mesh名称
   * 如果不存在，则返回null
   */
  public static ArtConfig GetArtConfig(int res_id) {
    CsvDataCache<int, ArtConfig> art_config_map = DB.ArtConfigMap;
    // Fast path: plain ids and any derived ids built on an earlier call are both answered from the
    // cache.
    if(art_config_map.HasKey(res_id)) return art_config_map[res_id];
    ArtConfig orig_art_config = null;
    int ori_res_id;
    int weapon_enhance_lv;
    ObjUtils.GetOriResId(res_id, out ori_res_id, out weapon_enhance_lv);
    // When GetOriResId gives back the same id, there is no enhance level to apply, so an id that
    // was not in the table has no config.
    bool using_weapon_disabled_mesh = (res_id == ori_res_id);
    if (using_weapon_disabled_mesh) return null;
    if(art_config_map.HasKey(ori_res_id)) {
      // 查为武器强化后的美术占位数据
      orig_art_config = art_config_map[ori_res_id];
    } else {
      return null;
    }
    // The derived entry copies the base config, so changing it leaves the base entry as it was.
    ArtConfig art_config = new ArtConfig();
    TypeUtils.SimpleCopy(orig_art_config, art_config);
    art_config.id = res_id;
    string[] mesh_names = orig_art_config.res_name.Split('/');
    // Needs res_name to contain at least one '/'. For "a/sword/b" at level 3 the second part
    // becomes "sword_3", giving "a/sword_3/b".
    mesh_names[1] = string.Format("{0}_{1}", mesh_names[1], weapon_enhance_lv);
    string new_mesh_name = string.Join("/", mesh_names);
    // If no mesh has the suffixed name, the copy keeps the base mesh name but still gets its own
    // id.
    bool exist = AnimatBundle.IsMeshNameExist(new_mesh_name);
    if (exist) {
      art_config.res_name = new_mesh_name;
    }
    // Caching under the enhanced id lets the next call return it from the HasKey check at the top.
    art_config_map.Add(res_id, art_config);
    return art_config;
  }

  public static int GetHorseResId(int horse_id, int horse_skin_id, int dragon_star_id, int dragon_train_id) {
    // 龙魂培养替换资源
    bool dragon_train_invalid = dragon_train_id <= 0;
    if (!dragon_train_invalid) {
      return DB.DragonTrainMap[dragon_train_id].res_id;
    }
    // 龙魂
    bool dragon_star_inavid = dragon_star_id <= 0;
    if (!dragon_star_inavid) {
      return DB.DragonUpStarBaseMap[dragon_star_id].res_id;
    }
    /// 马魂换皮肤
    bool replace_skin = horse_skin_id > 0;
    if (replace_skin) {
      // Skin ids are equipment ids whose res_id is kept as a string, so it is converted to an int.
      return ConvertUtils.ToInt(DB.EquipBaseMap[horse_skin_id].res_id);
    }
    // A horse_id of 0 means no mount and returns 0 without logging.
    bool bInvalid = horse_id == 0;
    if (bInvalid) return 0;
    HorseBase horse_base = DB.HorseBaseMap[horse_id];
    if (horse_base == null) {
      Log.LogError("???", horse_id); return 0;
    }
    int horse_res_id = horse_base.res_id;
    return horse_res_id;
  }
  /// <summary>
  /// 确保带了性别信息（若装备有多个美术，以及gender为相应的性别）
  /// </summary>
  public static int GetEquipResId(int equip_id, int? gender = null, int prof = 0) {
    if (equip_id != 0) {
      var equip = DB.EquipBaseMap[equip_id];
      if (equip != null) {
        var res_id_str = equip.res_id;
        var res_ids = res_id_str.Split(',');
        if (res_ids == null || res_ids.Length == 0) {
          return 0;
        }
        // Index 0 is also kept for professions other than 1 to 3 and when the row count does not
        // match.
        var res_id_idx = 0; // 默认使用第一个资源
        // 衣服
        if (equip.equip_sort_id == 1013) { // 上衣
          // The six entries are ordered by profession, male then other: for example prof 2 with
          // gender 2 picks index 3.
          if (res_ids.Length == 6) { // 职业3x性别2
            switch (prof) {
              case 1:
                res_id_idx = (gender.Value == 1) ? 0 : 1;
                break;
              case 2:
                res_id_idx = (gender.Value == 1) ? 2 : 3;
                break;
              case 3:
                res_id_idx = (gender.Value == 1) ? 4 : 5;
                break;
            }
          } else {
            Log.LogError("上衣资源占位字段请占位6个美术资源", equip.id);
          }
        } else {
          // Other equipment uses a second resource only when exactly two are listed and gender is
          // 2; a null gender keeps index 0.
          if (res_ids.Length == 2 && gender.HasValue && gender.Value == 2) {
            res_id_idx = 1;
          }
        }
        return ConvertUtils.ToInt(res_ids[res_id_idx]);
      } else {
          Log.LogError("没有找到对应的装备资源id", equip_id, gender);
      }
    }
    return 0;
  }

  /** 根据场景id，获得scene aoi列表 
  */
  public static List<SceneAoi> GetSceneAoiListBySceneId(int scene_id) {
    List<SceneAoi> result = null;
    // The new list is stored in the cache before it is filled, and the same instance is handed to
    // every caller, so callers should not change it.
    if(!_scene_aoi_by_scene_id.TryGetValue(scene_id, out result)) {
      result = new List<SceneAoi>();
      _scene_aoi_by_scene_id.Add(scene_id, result);
      SceneBase scene_base = DB.SceneBaseMap[scene_id];
      var aoi_ids = scene_base.scene_aoi_ids;
      for (int idx = 0; idx < aoi_ids.Length; idx++) {
        var aoi_id = aoi_ids[idx];
        SceneAoi aoi = DB.SceneAoiMap[aoi_id];
        result.Add(aoi);
      }
    }
    return result;
  }

  /** 根据场景ID、阶段ID、职业，检索出一个列表
  */
  public static List<SceneAoi> GetSceneAoiListBySceneId(int scene_id, int phase_id, int my_prof) {
    // Shares the cached scene list but returns a new list, keeping AOIs of the given phase whose
    // caller_prof is 0 or equals my_prof.
    List<SceneAoi> all = GetSceneAoiListBySceneId(scene_id);
    List<SceneAoi> result = new List<SceneAoi>();
    foreach (var aoi in all) {
      if (aoi.phase_id != phase_id) continue;
      if (aoi.caller_prof != 0 && aoi.caller_prof != my_prof) continue;
      result.Add(aoi);
    }
    return result;
  }

  /// <summary>
  ///  UI中的Boss怪物列表（只返回通用或本职业的Boss）
  /// </summary>
  public static List<SceneAoi> GetMonsterBossLis(int scene_id, int my_prof) {
    List<SceneAoi> lst = GetSceneAoiListBySceneId(scene_id);
    // FindAll builds a new list, so the cached scene list is left unchanged.
    return lst.FindAll((aoi) => { return (aoi.caller_prof == 0 || aoi.caller_prof == my_prof) && ObjUtils.kpz(aoi); });
  }

  /**
   * 解析一个Aoi的巡逻路线
   */
  public static List<float> ParseWays(object aoi) {
    ArrayList ways = ((SceneAoi)aoi).patro_ways;
    if (ways == null || ways.Count == 0) return null;
    // The result is flat x, y pairs starting at the AOI's own position: an AOI at (1, 2) with ways
    // [[3, 4]] gives [1, 2, 3, 4].
    List<float> res = new List<float>();
    res.Add(((SceneAoi)aoi).x);
    res.Add(((SceneAoi)aoi).y);
    foreach (ArrayList way in ways) {
      res.Add(Convert.ToSingle(way[0]));
      res.Add(Convert.ToSingle(way[1]));
    }
    return res;
  }

  public static int GetPetUpgradeExp(int quality, int level) {
    // int.MaxValue is returned when no row matches quality and level; the first matching row wins.
    int exp = int.MaxValue;
    List<PetExpBase> data = DB.PetExpBaseList;
    for (int i = 0; i < data.Count; ++i) {
      PetExpBase v = data[i];
      if (v.quality != quality)
        continue;
      if (v.level != level)
        continue;
      exp = v.exp;
      break;
    }
    return exp;
  }


  /// <summary>
  /// 根据活动实例ID获取对应的主活动实体
  /// </summary>
  /// <param name="room_id">活动实例ID</param>
  /// <returns>ActiveBase实体</returns>
	public static ActiveBase GetActiveBaseByRoomId(uint room_id)
	{
		// The room id is cast to int to find the sub-activity, whose game_type_id then keys the
		// main activity table.
		ActiveSubBase active_sub_base = DB.ActiveSubBaseMap[(int)room_id];
        return DB.ActiveBaseMap[active_sub_base.game_type_id];
	}

    public static List<ActiveSubBase> GetActiveSubBaseEx( int lab_type, int game_id, int role_level)
	{
        List<ActiveSubBase> resultList = new List<ActiveSubBase>();

		// A value of 0 for lab_type, game_id or role_level turns that filter off; every
		// sub-activity list is scanned once for each main activity that passes.
		foreach(ActiveBase active_base in DB.ActiveBaseList)
		{
			if(lab_type != 0  && active_base.label_type != lab_type)
				continue;
            
            if(game_id != 0 && active_base.id != game_id)
                continue;

			if(role_level != 0 &&  active_base.active_open_level > role_level)
				continue;

            foreach(ActiveSubBase active_sub_base in DB.ActiveSubBaseList)
			{

                if (active_sub_base.game_type_id != active_base.id)				
					continue;

				if(role_level != 0 && active_sub_base.sub_active_open_level > role_level)
					continue;

				if(active_sub_base.sub_active_open_level >= 131 && PluginMM.role.model.role.level < 100)
					continue;
				if(!PluginMM.func_open.IsFuncOpen(active_sub_base.func_open_id))
					continue;

                resultList.Add(active_sub_base);
			}
		}

        return resultList;

	}
    public static List<ActiveBase> GetActiveBase(int lab_type)
    {
        List<ActiveBase> resultList = new List<ActiveBase>();
        foreach (ActiveBase active_base in DB.ActiveBaseList)
        {
            
            // Unlike GetActiveSubBaseEx, lab_type is matched exactly here, so 0 only matches rows
            // whose label_type is 0.
            if (active_base.label_type != lab_type)
                continue;

			// Activities whose parent function state is Disabled are hidden; any other state keeps
			// them.
			FuncOpenState visbleState = PluginMM.func_open.GetFuncOpenState(active_base.parent_func_open_id);
			if (visbleState == FuncOpenState.Disabled)
				continue;
			// The Fengbei activity is left out while its module reports it is not open.
			if (!PluginMM.fengbei.model.isOpen() && (int)GameType.Fengbei == active_base.game_type_id)
			{
				continue;
			}
			
            resultList.Add(active_base);
        }
        return resultList;
    }

	public static void ClearDB()
	{
		// Every public static field of DB that holds an ICsvDataCache is cleared, including
		// derived art entries that GetArtConfig added to ArtConfigMap.
		FieldInfo[] fieldInfos = typeof(DB).GetFields(BindingFlags.Public | BindingFlags.Static);
		foreach (FieldInfo fi in fieldInfos)
		{
			ICsvDataCache fv = fi.GetValue(null) as ICsvDataCache;
			if (fv != null)
			{
				fv.ClearData();
			}
		}
	}
}
