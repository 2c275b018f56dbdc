/*
 * Keeps a list of live SimpleEffect objects, which add and remove themselves through the internal
 * register calls, and uses it to limit, find and stop effects. AddEffect first trims overflow,
 * then builds an effect with start and end times and plays it. The stop methods walk the same list
 * by name, by scene flag or by parent transform. CreateInstance puts the manager on its own object
 * that survives scene loads.
 */
using resource;
using mygui2;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SimpleEffectManager : MonoBehaviour
{
    /// <summary>
    /// Limits checked before each add: MaxCount caps all registered effects and MaxSame caps
    /// effects that share one res_id.
    /// </summary>
    public int MaxCount = 100;
    public int MaxSame = 24;

    ArrayListT<SimpleEffect> _eff_list = new ArrayListT<SimpleEffect>();

    internal void _RegisterEffect(SimpleEffect eft)
    {
        _eff_list.Add(eft);
    }

    internal void _UnregisterEffect(SimpleEffect eft)
    {
        _eff_list.Remove(eft);
    }

    public void StopByName(string name, bool stop_now)
    {
        foreach (var eft in _eff_list.Array)
        {
            if (eft.name == name)
            {
                if (stop_now)
                {
                    eft.StopNow();
                }
                else
                {
                    eft.StopPlay();
                }
            }
        }
    }

    public void LeaveScene()
    {
        foreach (var eft in _eff_list.Array)
        {
            if (eft.hide_when_leave_scene)
            {
                eft.StopNow();
            }
        }
    }

    private void StopOverflowEffect(string res_id)
    {
        if(_eff_list.Count == 0)
            return;

        // reject_one ends as the earliest-listed effect with this res_id; youth_one ends as the
        // effect with the smallest time_end.
        int same_count = 0;        
        SimpleEffect reject_one = null;
        SimpleEffect youth_one = _eff_list.Array[0];

        foreach (var eft in _eff_list.Array)
        {
            if (eft.res_id == res_id)
            {
                if (reject_one == null)
                    reject_one = eft;
                ++same_count;
            }

            if(eft.time_end < youth_one.time_end)
            {
                youth_one = eft;
            }
        }
        // With MaxSame at 24, a request that finds 24 matches clears the first one listed.
        if (!(same_count < MaxSame))
        {
            reject_one._ClearEffect();
        }

        // Count is read before the new effect joins, so clearing begins only once more than
        // MaxCount are registered.
        if(_eff_list.Count > MaxCount)
        {
            youth_one._ClearEffect();
        }        
    }

    public SimpleEffect AddEffect(string res_id,
            Vector3 pos, float wait = 0.0f, float duration = 0.0f,
            Vector3? forward = null, Transform parent = null, Vector3? local_scale = null, bool is_ui_effect = false, bool ignore_timescale = false)
    {
        StopOverflowEffect(res_id);

        // A non-positive duration becomes a very large one, so the effect has no practical end
        // time.
        if (duration <= 0.0f)
            duration = 86400000;

        SimpleEffect eft = new SimpleEffect(this);
        eft.res_id = res_id;        
        // Example: at Time.time 10 with wait 0.5 and duration 2, the effect runs from 10.5 to
        // 12.5.
        eft.time_start = Time.time + wait;
        eft.time_end = eft.time_start + duration;
        eft.local_scale = local_scale;
        eft.is_ui_effect = is_ui_effect;
        eft.ignore_timescale = ignore_timescale;
        // Every effect made here is flagged, so LeaveScene stops it.
        eft.hide_when_leave_scene = true;
        eft.PlayOnce(pos, forward, parent);
        return eft;
    }

    public void ClearEffect(Transform parent)
    {
        foreach (var eft in _eff_list.Array)
        {
            Transform t = eft.transform;
            // Matches only effects whose direct parent is the given transform, not deeper
            // descendants.
            if (t != null 
                && t.parent == parent)
            {
                eft.StopNow();
            }
        }
    }

    public bool HasEffect(Transform parent)
    {
        foreach (var eft in _eff_list.Array)
        {
            Transform t = eft.transform;
            if (t != null 
                && t.parent == parent)
            {
                return true;
            }
        }

        return false;
    }

    public static SimpleEffectManager CreateInstance(string name)
    {
        GameObject go = new GameObject(name);
        UnityEngine.Object.DontDestroyOnLoad(go);
        SimpleEffectManager mgr = go.AddComponent<SimpleEffectManager>();
        return mgr;
    }
}
