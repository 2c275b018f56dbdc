/*
 * Keeps a LaserTowerBehaviour in step with the laser towers in the scene, and damages the main
 * role when an active laser crosses it. With local AI, tower positions come from live scene
 * objects; otherwise they come from small map items. Phase object additions, tower deaths and map
 * item changes all funnel into UpdateTowners, which rebuilds the full position list and passes it
 * to the behaviour. Laser hits arrive through LaserEffectBehaviour's static update event and share
 * one half-second cooldown.
 */
using UnityEngine;
using System.Collections.Generic;
using scenario;
using System.Runtime.CompilerServices;
class LaserTowerControl : Control
{
    /// <summary>
    /// Extra positions appended after the detected towers on every rebuild; null means none.
    /// </summary>
    List<Vector3> _test_poss;
    LaserTowerBehaviour _laser_tower;
    /// <summary>
    /// Shared by every laser that raises the event, so several lasers together still hit at most
    /// once per 0.5 seconds.
    /// </summary>
    float _time_next_hit;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        PluginMM.scene.AddPhaseObjectEvent += OnAddPhaseObj;
        PluginMM.scene.LeaveSceneEvent += ClearTowers;
        PluginMM.small_map.model.ItemChangeEvent += OnMapItemChange;
        PluginMM.obj.ObjDataDeadEvent += OnObjDead;
        LaserEffectBehaviour.LaserUpdateEvent += UpdateTowerHit;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnMapItemChange()
    {
        // Rebuilds on any map item change, whether or not the scene uses local AI.
        UpdateTowners();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnObjDead(ObjBehaviour obj)
    {
        if (PluginMM.scene.IsLocalAI == false)
            return;

        bool is_laser = IsLaserTower(obj);

        if (is_laser == false)
            return;

        UpdateTowners();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnAddPhaseObj(List<ObjBehaviour> list)
    {
        if (PluginMM.scene.IsLocalAI == false)
            return;

        // One rebuild covers the whole batch, however many towers it contains.
        ObjBehaviour laser_obj = list.Find(x => IsLaserTower(x));
        if(laser_obj != null)
        {
            UpdateTowners();
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetTestPoss(List<Vector3> list)
    {
        _test_poss = list;
        UpdateTowners();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    LaserTowerBehaviour GetLaserTowner(bool create)
    {
        if (_laser_tower == null && create)
        {
            GameObject go = new GameObject("laser_tower_behaviour");
            GameObject.DontDestroyOnLoad(go);
            _laser_tower = go.AddComponent<LaserTowerBehaviour>();
        }
        return _laser_tower;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ClearTowers()
    {
        LaserTowerBehaviour laser_tower = GetLaserTowner(false);
        if(laser_tower != null)
        {
            laser_tower.ClearTowers();
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateTowners()
    {
        // GetLaserPoss returns a new list each call, so appending here leaves _test_poss itself
        // unchanged.
        List<Vector3> poss = GetLaserPoss();
        if(_test_poss != null)
        {
            poss.AddRange(_test_poss);
        }
        LaserTowerBehaviour laser_tower = GetLaserTowner(true);
        laser_tower.UpdateTowners(poss);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateTowerHit(LaserEffectBehaviour bhv)
    {
        float weight;
        Vector3 laser_pos1;
        Vector3 laser_pos2;
        if (bhv.GetLaserInfo(out weight, out laser_pos1, out laser_pos2) == false)
            return;

        // Lasers reporting a weight below 1 never hit.
        if (weight < 1)
            return;

        if (Time.time <= _time_next_hit)
            return;

        ObjBehaviour obj = PluginMM.mainRole.GetMainRole();
        if (obj == null)
            return;

        // Uses the role's data position rather than its transform.
        bool is_hit = IsLarseHitPos(laser_pos1, laser_pos2, obj.Data.pos);
        if (!is_hit)
            return;

        _time_next_hit = Time.time + 0.5f;
        obj.OnFixHarm(0, -10, false);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    static bool IsLaserTower(object obj)
    {
        // Precondition: obj must be a non-null ObjBehaviour, or this cast or the next access
        // throws.
        ObjData data = ((ObjBehaviour)obj).Data;
        bool is_tower = data.aoi_type == 5;
        if (is_tower)
        {
            // Objects with the tower aoi_type but non-monster appear data are not laser towers.
            MonsterAppearData monster_appear = data.appear as MonsterAppearData;
            bool is_laser_tower = monster_appear != null && 
                monster_appear.monster_base.monster_sort_id == 7;
            
            return is_laser_tower;
        }
        return false;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    static bool IsLaserMapItem(object item)
    {
        return ((PackSmallMap.SmallMapItem)item).sort_id == 14;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    static List<Vector3> GetLaserPoss()
    {
        List<Vector3> list = new List<Vector3>();
        if (PluginMM.scene.IsLocalAI)
        {
            ObjBehaviour[] objs = PluginMM.obj.GetAllObject();
            for(int i = 0;i < objs.Length;i++)
            {
                ObjBehaviour obj = objs[i];
                if (obj.IsDead)
                    continue;

                bool is_laser = IsLaserTower(obj);
                if(is_laser)
                {
                    list.Add(obj.Data.pos);
                }
            }
        }
        else
        {
            Dictionary<int, PackSmallMap.SmallMapItem> items = PluginMM.small_map.model.items;
            foreach (PackSmallMap.SmallMapItem item in items.Values)
            {
                if (!IsLaserMapItem(item))
                    continue;

                // Map items are 2D, so item.y becomes the world z and height is filled in below.
                Vector3 pos = new Vector3(item.x, 0, item.y);
                list.Add(pos);
            }
        }
        for (int i = 0; i < list.Count; i++)
        {
            Vector3 pos = list[i];
            // Both sources get y set to terrain height plus 1, so ground placement does not depend
            // on the source.
            pos.y = PluginMM.scene.GetHeight(pos.x, pos.z) + 1;
            list[i] = pos;
        }
        return list;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    static bool IsLarseHitPos(Vector3 laser_pos1, Vector3 laser_pos2, Vector3 obj_pos)
    {
        // Only x and z go into the distance, so the height difference between laser and role is
        // ignored; a distance of 1 or less counts as a hit.
        float distance = LineUtils.PointToLineDistance(laser_pos1.x, laser_pos1.z, laser_pos2.x, laser_pos2.z, obj_pos.x, obj_pos.z);
        return distance <= 1;
    }
}
