/*
 * Locates scene objects held in the object registry: movable objects inside hazard blocks,
 * monsters by camp or sort, players or robots, portals, gatherable plants, dropped items, and the
 * object under a screen position. Several queries write a score into each object's tmp_dist_sq and
 * then call SortByDistance, taking element 0 as the chosen object. FindBlockHurtObj must run
 * before DoBlockHurt, because it stores each hit object's cell mask in tmp_mask and DoBlockHurt
 * reads that mask.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

internal partial class ObjectControl : Control
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<ObjBehaviour> FindBlockHurtObj(List<scenario.BlockBehaviour> blocks)
    {
        List<ObjBehaviour> result = new List<ObjBehaviour>();
        var objs = this.GetAllObject();
        for (int i = 0; i < objs.Length; i++)
        {
            var obj = objs[i];
            // Objects that cannot move are never returned, so DoBlockHurt only ever pushes movable
            // objects.
            if (!obj.CanMove()) continue;
            bool is_in = false;
            var pos = obj.Data.Pos2;
            // Flooring maps the position to its grid cell, e.g. (3.7, 5.2) gives cell (3, 5).
            int x = Mathf.FloorToInt(pos.x);
            int y = Mathf.FloorToInt(pos.y);
            foreach (var block in blocks)
            {
                if (block.is_precise)
                {
                    var pos_list = block.GetPosList();
                    // A precise block lists its cells as flat x,y pairs, so the step is 2 and j +
                    // 1 is the y of the pair starting at j.
                    for (int j = 0; j < pos_list.Count; j += 2)
                    {
                        if (pos_list[j] == x && pos_list[j + 1] == y)
                        {
                            is_in = true;
                            break;
                        }
                    }
                }
                else
                {
                    var rect = block.GetBlockRect();
                    // A non-precise block tests the unfloored position against its rectangle
                    // instead of the cell.
                    is_in = rect.Contains(pos);
                }
                // The first block containing the object ends the block scan.
                if (is_in) break;
            }
            if (!is_in) continue;
            // Objects outside the pathfinding grid are dropped.
            var cell = PluginMM.scene.GetAstarCell(x, y);
            if (cell == null) continue;
            // The cell's mask is kept on the object for DoBlockHurt's FindNearest call.
            obj.tmp_mask = cell.mask;
            result.Add(obj);
        }
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DoBlockHurt(List<ObjBehaviour> list, int hurt_percent)
    {
        var astar = PluginMM.scene.GetAStar();
        foreach (var obj in list)
        {
            var pos = obj.Data.Pos2;
            // The search starts from the object's position using the mask saved by
            // FindBlockHurtObj.
            if (astar.FindNearest(pos.x, pos.y, (byte)obj.tmp_mask, 3, out var x, out var y))
            {
                // Adding 0.5 targets the centre of the found cell, e.g. cell (3, 5) becomes (3.5,
                // 5.5).
                var new_pos = PluginMM.scene.GetPos(x + 0.5f, y + 0.5f);
                obj.JiTuiToPos(new_pos);
            }
            // Harm is applied whether or not a cell was found, with the percent passed negated.
            obj.OnFixHarm(0, -hurt_percent);
        }
    }

    /// <summary>
    /// 获取第一个指定阵营和类型的怪物[只存在本地ObjectControl注册表]
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjBehaviour FindMonster(ObjBehaviour self, ObjCampType camp_type, int monster_sort_id)
    {
        var objs = _obj_map.Values;
        ObjBehaviour result = null;
        for (int i = 0; i < objs.Length; i++)
        {
            var obj = objs[i];
            // Only monsters whose camp relative to self equals camp_type pass.
            if (!(_scene_behaviour.GetCamp(self.Data, obj.Data) == camp_type && obj.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)) continue;
            var monster_base = DB.MonsterBaseMap[obj.Data.base_id];
            // A monster_sort_id of 0 accepts every sort; otherwise the monster's base entry must
            // match.
            if (monster_sort_id != 0 && monster_base.monster_sort_id != monster_sort_id) continue;
            result = obj;
            break;
        }
        return result;
    }

    /// <summary>
    /// 获取最近指定阵营的怪物
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjBehaviour FindNearsetMonster(ObjBehaviour self, ObjCampType camp_type)
    {
        List<ObjBehaviour> list = new List<ObjBehaviour>();
        ISceneBehavior bh = PluginMM.scene.CurrentBehavior;
        // With no current scene behaviour, camps cannot be compared, so the search returns null.
        if (bh == null) return null;
        var others = _obj_map.Values;
        for (int i = 0; i < others.Length; i++)
        {
            var other = others[i];
            if (other.Data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER) continue;
            if (other.IsDead == true) continue;
            var otherCampType = bh.GetCamp(self.Data, other.Data);
            if (otherCampType != camp_type) continue;
            // The squared distance from self to the monster's centre is stored so SortByDistance
            // can order candidates without a square root.
            var v = self.Data.pos - other.CenterPos;
            other.tmp_dist_sq = v.sqrMagnitude;
            list.Add(other);
        }    
        if (list.Count == 0) return null;
        SortByDistance(list);
        return list[0];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjBehaviour FindPlayOrRobot(ObjBehaviour self, float radius, bool need_alive)
    {
        ObjBehaviour result = null;
        var objs = _obj_map.Values;
        for (int i = 0; i < objs.Length; i++)
        {
            var obj = objs[i];
            // Dead objects are skipped only when need_alive is true.
            if (need_alive && obj.IsDead) continue;
            if (!ObjUtils.IsPlayerOrRobot(obj.Data.aoi_type)) continue;
            // The first player or robot within radius is returned, not the nearest one.
            if (!self.IsNearBy(obj, radius)) continue;
            result = obj;
            break;
        }
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjBehaviour FindObjByScreenPos(Vector2 spos)
    {
        // The mask 1 << 20 limits the hit test to layer 20.
        var list = GameObjectUtils.FindBehaviourByScreenPos<ObjBehaviour>(spos, 1 << 20);
        if (list == null || list.Count == 0)
        {
            return null;
        }
        {
            foreach (var obj in list)
            {
                // The selection weight replaces the distance in tmp_dist_sq, so SortByDistance
                // orders hits by weight.
                obj.tmp_dist_sq = GetObjSelectWeight(obj.Data);
            }
        }
        SortByDistance(list);
        return list[0];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    static int GetObjSelectWeight(object data)
    {
        int weight = 0;
        int camp_level = 0;
        // Camp is judged relative to the main role.
        ObjCampType type = PluginMM.mainRole.GetCampType((ObjData)data);
        if (type != ObjCampType.Enemy)
        {
            // Objects not enemy to the main role get 10000 added, so every enemy's score stays
            // below every other object's.
            camp_level = 1;
        }
        if (((ObjData)data).aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_TRANSMIT)
        {
            weight = 1;
        }
        else if (((ObjData)data).aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_ENTRANCE)
        {
            weight = 2;
        }
        else if (((ObjData)data).aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER || ((ObjData)data).aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_ROBOT)
        {
            weight = 3;
        }
        else if (((ObjData)data).aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_SURFACE)
        {
            weight = 4;
        }
        else if (((ObjData)data).aoi_id == 11)
        {
            weight = 5;
        }
        else
        {
            weight = 6;
        }
        // For example, a non-enemy player scores 1 * 10000 + 3 = 10003, while an enemy portal
        // scores 1.
        return camp_level * 10000 + weight;
    }

    /// <summary>
    /// 根据场景aoi id获取对象
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjBehaviour FindBySceneAoiId(int sceneaoi_id)
    {
        var objs = _obj_map.Values;
        ObjBehaviour result = null;
        for (int i = 0; i < objs.Length; i++)
        {
            var obj_behaviour = objs[i];
            // The first object whose sceneaoi_id matches is returned; null if none matches.
            if (obj_behaviour.Data.sceneaoi_id != sceneaoi_id) continue;
            result = obj_behaviour;
            break;
        }
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjBehaviour FindByTypeSortId(int aoi_type, int sort_id)
    {
        // Only portal types are handled; any other type logs an error with the type and returns
        // null.
        if (aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_TRANSMIT)
        {
            return FindTransferBySortId(sort_id);
        }
        else
        {
            Log.LogError("SPhQX0pzCUpKR1BDSxM=".DecryptBase64(), aoi_type);
        }
        return null;
    }

    /// <summary>
    /// 获取传送门
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjBehaviour FindTransferBySortId(int sort_id)
    {
        var main_data = PluginMM.mainRole.GetMainRoleData();
        // Without main role data, no distances can be measured, so null is returned.
        if (main_data == null) return null;
        List<ObjBehaviour> list = null;
        var objs = _obj_map.Values;
        for (int i = 0; i < objs.Length; i++)
        {
            var obj_behaviour = objs[i];
            var obj_data = obj_behaviour.Data;
            if (obj_data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_TRANSMIT) continue;
            // Each portal's sort id comes from its base entry looked up by base_id.
            var transfer_base = DB.TransferDotBaseMap[obj_data.base_id];
            if (transfer_base.sort_id != sort_id) continue;
            // The list is created only when the first match is found, so a null list means no
            // portal matched.
            if (list == null) list = new List<ObjBehaviour>();
            var v = main_data.pos - obj_behaviour.CenterPos;
            obj_behaviour.tmp_dist_sq = v.sqrMagnitude;
            list.Add(obj_behaviour);
        }
        if (list == null) return null;
        // With one candidate, sorting is skipped and that portal is returned directly.
        if (list.Count <= 1)
        {
            return list.Count == 1 ? list[0] : null;
        }
        SortByDistance(list);
        return list[0];
    }

    /// <summary>
    /// 获取最近可采集植物
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjBehaviour FindNearestCanGatherPlant(ObjBehaviour self, IEnumerable<int> plant_ids)
    {
        List<ObjBehaviour> list = new List<ObjBehaviour>();
        var objs = _obj_map.Values;
        for (int i = 0; i < objs.Length; i++)
        {
            var monster = objs[i];
            var data = monster.Data;
            if (data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLANT) continue;
            // Contains runs through each plant id of the given sequence for every plant, so
            // plant_ids should be small or a set.
            if (!plant_ids.Contains(data.base_id)) continue;
            if (!monster.IsPlantAlive) continue;
            list.Add(monster);
        }
        // The gatherable live plants are handed to FindNearestObj with self's position to pick the
        // closest.
        return this.FindNearestObj(self.Data.pos, list);
    }

    /// <summary>
    /// 获取附近的一个掉落物品
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjBehaviour FindDropItem(ObjBehaviour self, float distance)
    {
        ObjBehaviour obj = null;
        var all_obj = _obj_map.Values;
        for (int i = 0; i < all_obj.Length; i++)
        {
            ObjBehaviour item_obj = all_obj[i];
            ObjData item_obj_data = item_obj.Data;
            if (item_obj_data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_ITEM) continue;
            // The first item within distance is returned, not the nearest.
            if (!self.IsNearBy(item_obj, distance)) continue;
            obj = item_obj;
            break;
        }
        return obj;
    }

    /// <summary>
    /// 附近的掉落物品
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FindDropItems(List<ObjBehaviour> list, ObjBehaviour self, float distance)
    {
        if (list == null) list = new List<ObjBehaviour>();
        // The list is cleared first, so it holds only the items found by this call.
        list.Clear();
        var all_obj = _obj_map.Values;
        for (int i = 0; i < all_obj.Length; i++)
        {
            ObjBehaviour item_obj = all_obj[i];
            ObjData item_obj_data = item_obj.Data;
            if (item_obj_data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_ITEM) continue;
            if (!self.IsNearBy(item_obj, distance)) continue;
            list.Add(item_obj);
        }
    }
}
