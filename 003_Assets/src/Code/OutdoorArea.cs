/*
 * Tracks which of four circular zones the main role's object stands in and whether it is inside
 * the boss PK circle, and reports both to the outdoor controller once per second. CreateArea
 * builds a host GameObject for this component, Start caches the controller, and Update throttles
 * calls to CheckTargetArea. centers must hold at least four points before the first check.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class OutdoorArea : MonoBehaviour {
    bool _inited;
    public List<Vector2> centers;

    /// <summary>
    /// Boss circle centre and radius are read from OutdoorConfig once, when the component is
    /// constructed.
    /// </summary>
    Vector2 boss_area_center = new Vector2(entity.OutdoorConfig.boss_pk_area_circle_center_pos[0], entity.OutdoorConfig.boss_pk_area_circle_center_pos[1]);
    float boss_radius = entity.OutdoorConfig.boss_pk_area_circle_R;

    public GameObject target;

    OutdoorControl _ctrl;

    float _time;

    /// <summary>
    /// 0 means no zone; 1 to 4 are the centers index plus one.
    /// </summary>
    int _current_area_id;

    public bool InPKArea(ObjBehaviour obj)
    {
        bool result = false;
        do
        {
            if (obj == null) break;
            if (obj.Data == null) break;
            result = InPKArea(obj.Data);
        }
        while(false);    
        return result;
    }

    public bool InPKArea(ObjData obj)
    {
        bool result = false;
        do
        {
            if (obj == null) break;

            // Strict less-than, so a point exactly on the radius counts as outside.
            float d = Vector2.Distance(boss_area_center, obj.Pos2);

            result = d < boss_radius;
        }
        while(false);
        return result;
    }

    public static OutdoorArea CreateArea()
    {
        GameObject obj = new GameObject("_PluginOutdoorArea");
        OutdoorArea area = obj.AddComponent<OutdoorArea>();
        return area;
    }

    void Start()
    {
        _ctrl = PluginMM.outdoor;
    }

    /// <summary>
    /// Ids are 1-based: id 2 returns centers[1]. Zero, negative or out-of-range ids return false
    /// with a zero vector.
    /// </summary>
    public bool GetAreaCenter(int area_id, out Vector2 v)
    {
        bool result = false;
        v = Vector2.zero;
        do
        {
            if (area_id <= 0)
            {
                break;
            }

            if (area_id > centers.Count)
            {
                break;
            }

            v = centers[area_id-1];
            result = true;
        }
        while(false);        
        return result;
    }

    void Update()
    {
        do
        {
            // _time starts at 0, so the first check happens once Time.time reaches one second.
            if (Time.time - _time < 1.0f) break;

            _time = Time.time;
            CheckTargetArea();
            return;
        }
        while(false);
    }

    public int CurrentAreaId { get { return _current_area_id; } }

    void CheckTargetArea()
    {
        do
        {
            // Adopts the main role as target when none is set; if there is none, the PK update is
            // skipped and _inited stays false.
            if (target == null)
            {
                ObjBehaviour mr = PluginMM.mainRole.GetMainRole();

                if (mr != null)
                {
                    target = mr.gameObject;
                }
                else
                {
                    return;
                }
            }

            // Checked in order, so overlapping circles resolve to the lower id. OnEnterArea fires
            // on every check, even when the zone is unchanged.
            if (InArea(centers[0], target))
            {
                _current_area_id = 1;
                _ctrl.OnEnterArea(1);
                break;
            }

            if (InArea(centers[1], target))
            {
                _current_area_id = 2;
                _ctrl.OnEnterArea(2);
                break;
            }

            if (InArea(centers[2], target))
            {
                _current_area_id = 3;
                _ctrl.OnEnterArea(3);
                break;
            }

            if (InArea(centers[3], target))
            {
                _current_area_id = 4;
                _ctrl.OnEnterArea(4);
                break;
            }

            _current_area_id = 0;
            _ctrl.OnEnterArea(0);
        }
        while(false);

        // Uses the main role rather than target. _inited is false only on the first report.
        PluginMM.outdoor.SetInPkArea(InPKArea(PluginMM.mainRole.GetMainRole()), _inited);
        _inited = true;
    }

    public bool InArea(Vector2 center, GameObject go)
    {
        // Fixed radius of 18, measured against the 2D value from VectorUtils.XZ.
        float r = 18f;
        bool result = false;
        do
        {
            if (Vector2.Distance(center, VectorUtils.XZ(go.transform.position)) < r)
            {

                result = true;
            }
            else
            {
                result = false;
            }
        }
        while(false);
        return result;
    }

    bool InLineLeft(Vector2 a, Vector2 b, Vector2 c)
    {
        bool result = false;
        do
        {
            // 2D cross product of a→b and a→c. For a=(0,0), b=(1,0), c=(0,1), z=1, so c is on the
            // left.
            float z = (b.x - a.x) * (c.y - a.y) - (c.x - a.x) * (b.y - a.y);
            result = z > 0;
        }
        while(false);        
        return result;
    }

    void OnDrawGizmos()
    {
    }
}
