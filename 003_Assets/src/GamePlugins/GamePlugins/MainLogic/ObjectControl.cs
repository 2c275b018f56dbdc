/*
 * Finds, orders and changes live objects held in _obj_map. Two comparers rank candidates by a
 * priority and then by tmp_dist_sq, a value each object must already carry when a sort runs.
 * FindEmptyPos walks a ring of spots around a target and asks IsPosEmpty about each one, which
 * checks scene passability and spacing from stationary fighters. Other methods return an
 * enemy-owned trap, kill nearby monsters locally, remove summons owned by a master, or give every
 * monster one AI type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;
using UnityEngine;


internal partial class ObjectControl : Control
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static int _SortObjByDistanceAndPriority(object a, object b)
    {
        ObjBehaviour obj_a = a as ObjBehaviour;
        ObjBehaviour obj_b = b as ObjBehaviour;
        float dist = obj_a.tmp_dist_sq - obj_b.tmp_dist_sq;
        int pri_a = 0;
        int pri_b = 0;
        int retvalue = 0;
        bool ret;

        // ret is false only when both objects pass the radius test, and only then does skill
        // priority decide. For example, priorities 3 and 1 return -1, so a goes first whatever the
        // distances.
        ret = !(obj_a.tmp_dist_sq - obj_a.body_size <= TMP_SORT_RADIUSE)
            || !(obj_b.tmp_dist_sq - obj_b.body_size <= TMP_SORT_RADIUSE);
        if (!ret)
        {
            pri_a = GetDefaultSkillPriority(obj_a.Data);
            pri_b = GetDefaultSkillPriority(obj_b.Data);
            if (pri_a > pri_b)
            {
                return -1;
            }
            if (pri_a < pri_b)
            {
                return 1;
            }
        }

        // Otherwise, or on equal priority, the smaller tmp_dist_sq sorts first, since only the
        // sign of the float difference is used.
        if (dist < 0)
        {
            retvalue = -1;
        }
        else if (dist > 0)
        {
            retvalue = 1;
        }
        else
        {
            retvalue = 0;
        }
        return retvalue;
    }

    /// <summary>
    /// Gets the enemy trap.
    /// </summary>
    /// <param name="self">self.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjBehaviour GetEnemyTrap(ObjBehaviour self)
    {
        ObjBehaviour ret = null;

        // Returns the first trap met whose master_aoi_id differs from self, so with several such
        // traps the map's iteration order picks the result. Null entries and self are skipped.
        foreach (var obj in _obj_map.Values)
        {
            if (obj == null)
                continue;
            if (obj == self)
                continue;
            if (obj.Data.aoi_type == (int)entity.AoiObjectType.AOI_OBJECT_TYPE_ID_TRAP)
            {
                if (obj.Data.master_aoi_id != self.Data.aoi_id)
                {
                    ret = obj;
                    break;
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// Sorts the list by distance and type.
    /// </summary>
    /// <param name="list">List.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SortByDistanceAndType(List<ObjBehaviour> list)
    {
        list.Sort(_SortObjByDisAndType);
    }

    /// <summary>
    /// Sorts the obj by dis and type.
    /// </summary>
    /// <returns>The obj by dis and type.</returns>
    /// <param name="a">First object.</param>
    /// <param name="b">Second object.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static int _SortObjByDisAndType(object a, object b)
    {
        ObjBehaviour obj_a = a as ObjBehaviour;
        ObjBehaviour obj_b = b as ObjBehaviour;
        int pri_a = 0;
        int pri_b = 0;
        int retvalue = 0;

        // Higher type priority sorts first, and equal priorities fall back to ascending
        // tmp_dist_sq. A monster (10) therefore comes before a type-1 object (9) at any distance.
        pri_a = GetAoiTypePriority(obj_a.Data.aoi_type);
        pri_b = GetAoiTypePriority(obj_b.Data.aoi_type);
        if (pri_a > pri_b)
        {
            return -1;
        }
        if (pri_a < pri_b)
        {
            return 1;
        }

        float dist = obj_a.tmp_dist_sq - obj_b.tmp_dist_sq;
        if (dist < 0)
        {
            retvalue = -1;
        }
        else if (dist > 0)
        {
            retvalue = 1;
        }
        else
        {
            retvalue = 0;
        }
        return retvalue;
    }

    /// <summary>
    /// Gets the type of the aoi.
    /// </summary>
    /// <returns>The aoi type.</returns>
    /// <param name="aoi_type">Aoi type.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static int GetAoiTypePriority(int aoi_type)
    {
        int pri = 0;
        // Any type not listed gets 0, so it sorts after every listed type.
        switch (aoi_type)
        {
            case 1:
                pri = 9;
                break;
            case 2:
                pri = 7;
                break;
            case 3:
                pri = 8;
                break;
            case (int)entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER:
                pri = 10;
                break;
            case 11:
                pri = 6;
                break;
        }
        return pri;
    }

    /// <summary>
    /// Finds the empty position.
    /// </summary>
    /// <returns>The empty position.</returns>
    /// <param name="target">Target.</param>
    /// <param name="distance">Distance.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vector3? FindEmptyPos(ObjBehaviour target, ObjBehaviour self, float distance)
    {
        bool ret;
        // If self's own spot is already free, it is returned unchanged.
        ret = IsPosEmpty(self.Data.pos, target, self);
        if (ret) return self.Data.pos;
        Vector3 cur = self.Data.pos;
        Vector3 tar = target.Data.pos;

        // The offset points from target to self. Normalizing before zeroing y shortens it when the
        // heights differ: cur - tar = (0,3,4) becomes (0,0.6,0.8), then (0,0,0.8), and with
        // distance 2 it has length 1.6. If the two positions match, the offset is zero and every
        // candidate equals the target's position.
        Vector3 dir = cur - tar;
        dir.Normalize();
        dir.y = 0;
        dir = dir * distance;

        // Each pass turns the offset 30 degrees about the Y axis, so 12 passes go once round the
        // circle. The first candidate is 30 degrees off the line to self, and the last lies on it.
        // Null means no candidate was free.
        for (int i = 1; i <= 12; i++)
        {
            dir = Quaternion.Euler(0, 30, 0) * dir;
            Vector3 new_pos = tar + dir;
            ret = IsPosEmpty(new_pos, target, self);
            if (ret) return new_pos;
        }
        return null;
    }

    /// <summary>
    /// Determines whether this instance is pos empty the specified pos t.
    /// </summary>
    /// <returns><c>true</c> if this instance is pos empty the specified pos t; otherwise, <c>false</c>.</returns>
    /// <param name="pos">Position.</param>
    /// <param name="t">T.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsPosEmpty(Vector3 pos, ObjBehaviour t, ObjBehaviour s)
    {
        bool ret;
        // The passability query runs from self's current 2D position to the candidate's x and z.
        ret = PluginMM.scene.IsPassable(
            s.Data.Pos2.x
            , s.Data.Pos2.y
            , pos.x, pos.z);
        if (!ret) return false;

        // A spot counts as taken when a fighter that is not moving stands within 1.5 units in 2D.
        // The target, self and non-fighters are ignored.
        foreach (ObjBehaviour o in _obj_map.Values)
        {
            if (o == t) continue;
            if (o == s) continue;
            if (o.IsMoving) continue;
            if (!ObjUtils.IsFighter(o.Data.aoi_type)) continue;
            if (VectorUtils.Distance2D(pos, o.Data.pos) < 1.5f)
            {
                ret = false;
                break;
            }
        }
        return ret;
    }

    /// <summary>
    /// Locals the AI kill near monster.
    /// </summary>
    /// <param name="obj">Object.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LocalAIKillNearMonster(ObjBehaviour obj)
    {
        ObjBehaviour mon;
        entity.MonsterBase mon_data;
        bool ret;

        ret = obj != null;
        if (!ret) return;

        ret = obj.IsDead;
        if (ret) return;

        // Every living monster whose MonsterBase entry has monster_sort_id 1, and which lies
        // within the two body sizes added together, gets a hit effect at its position and is then
        // killed. The method does not stop after the first kill.
        foreach (ObjBehaviour o in _obj_map.Values)
        {
            ret = o.IsDead;
            if (ret) continue;

            ret = o.Data.aoi_type == (int)entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER;
            if (!ret) continue;

            // The monster's static data is looked up in DB.MonsterBaseMap by its base_id.
            mon_data = DB.MonsterBaseMap[o.Data.base_id];

            ret = mon_data.monster_sort_id == 1;
            if (!ret) continue;

            mon = o;

            ret = obj.IsNearBy(mon, mon.body_size + obj.body_size);
            if (!ret) continue;

            SceneEffect.PlayPosEffect(Config.fxAttacked, mon.Data.pos, null);
            LocalAI_KillObj(mon);
        }
    }

    /// <summary>
    /// 清除奇遇神兽
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearQiyuBeast(ObjBehaviour master)
    {
        List<int> del_ids = null;
        bool bret;
        bret = master != null;
        if (!bret) return;

        // Ids are gathered first and removed only after the walk over _obj_map ends, so no removal
        // happens during that enumeration. Only Qiyu summons whose Master is this exact object are
        // chosen.
        del_ids = new List<int>();
        foreach (ObjBehaviour o in _obj_map.Values)
        {
            bret = o.Master != null;
            if (!bret) continue;

            bret = o.Master != master;
            if (bret) continue;

            bret = o.IsQiyuSummon;
            if (!bret) continue;

            del_ids.Add(o.Data.aoi_id);
        }

        foreach (int id in del_ids)
        {
            PluginMM.obj.RemoveObject(id);
        }
    }

    /// <summary>
    /// 设置所有mob的ai
    /// </summary>
    /// <param name="type">Type.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void TestMonsterAI(ObjAIType type)
    {
        // Every monster gets camp 10000 before its AI type is set. Other object types are left as
        // they are.
        ObjBehaviour[] list = _obj_map.Values;
        for (int i = 0; i < list.Length; ++i)
        {
            var o = list[i];
            if (o.Data.aoi_type == (int)entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
            {
                o.SetCamp(10000);
                o.SetAIType(type);
            }
        }
    }

    /// <summary>
    /// Holds an object together with hp, pet hp, protection expiry and relive time values. It has
    /// no logic of its own, and the empty constructor leaves each field at null or 0.
    /// </summary>
    private class LasterRelive
    {
        public ObjBehaviour obj;

        public long hp;

        public long hp_pet_in;
        public long hp_pet_out;

        public long protect_expire;

        public long relive_time;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LasterRelive()
        {
        }
    }
}
