/*
 * Keeps a pool of PursueEffect objects on a persistent GameObject so effects can be reused by
 * resource id. AddEffect takes a released pooled effect with the same id, or else a new one. It
 * fills in start, target, motion and callback settings and then shows the effect. Effects made
 * with need_cache false are never added to the pool, so StopAll and ClearCache act only on pooled
 * effects.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

class PursueEffectManager : MonoBehaviour
{
    List<PursueEffect> _eff_list = new List<PursueEffect>();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StopAll()
    {
        foreach (var eff in _eff_list) {
            eff.Stop();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearCache()
    {
        foreach (var eff in _eff_list) {
            eff.Destroy();
        }
        // Once every pooled effect is destroyed the list is emptied, so later calls to AddEffect
        // create fresh effects.
        _eff_list.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    PursueEffect FindUsableEffect(string res_id)
    {
        PursueEffect found = null;
        for (int i = 0, n = _eff_list.Count; i < n; ++i) {
            var eff = _eff_list[i];
            // Only effects with the same resource id that report released are reused, and the
            // first match wins.
            if (eff.res_id == res_id && eff.released) {
                found = eff;
                break;
            }
        }
        if (found == null) {
            // 没有找到，新建一个
            found = new PursueEffect(this);
            // The new effect joins the pool at once, and AddEffect sets its res_id right after.
            _eff_list.Add(found);
        }
        return found;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PursueEffect AddEffect(string res_id, Vector3 start, GameObject target, float height, float speed, float release_distance, Action<PursueCallbackParam> callback = null, PursueCallbackParam param = null, bool need_cache=true)
    {

        PursueEffect eff = null;
        if (need_cache) {
            eff = FindUsableEffect(res_id);
        } else {
            eff = new PursueEffect(this);
        }
        eff.res_id = res_id;
        eff.start = start;
        eff.target = target;
        eff.speed = speed;
        eff.height = height;
        eff.release_distance = release_distance;
        eff.call_back = callback;
        eff.param = param;
        eff.cache = need_cache;
        eff.Show();
        return eff;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static PursueEffectManager CreateInstance(object name)
    {
        // The name argument must hold a string, or the cast throws. DontDestroyOnLoad keeps the
        // manager and its pool across scene loads.
        GameObject go = new GameObject((string)name);
        DontDestroyOnLoad(go);
        var ins = go.AddComponent<PursueEffectManager>();
        return ins;
    }
}
