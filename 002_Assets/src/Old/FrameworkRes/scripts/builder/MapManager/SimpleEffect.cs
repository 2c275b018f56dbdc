/*
 * One effect instance started by a SimpleEffectManager. PlayOnce runs a coroutine on the
 * instance's own Task. The coroutine creates an anchor GameObject, takes the prefab from a shared
 * GameObjectCache or builds it from its bundle, waits until time_start, then parents and shows it.
 * It then loops until the effect's SimpleEffectConfig stops being visible. While the effect runs,
 * the instance sits in the manager's list. When the task leaves, the effect object goes back to
 * the cache, the instance is unregistered and the anchor is destroyed. StopPlay asks the config to
 * hide, StopNow stops the task, and the manager can call _ClearEffect directly.
 */
using resource;
using System;
using System.Collections;
using UnityEngine;

public class SimpleEffect
{
    /// <summary>
    /// Shared by all instances and created lazily by CheckInitCache.
    /// </summary>
    private static GameObjectCache     _cache;

    private SimpleEffectManager _mgr;

    private Task _task;

    /// <summary>
    /// Anchor object that takes each call's position, rotation and scale; the effect object is
    /// parented under it.
    /// </summary>
    private GameObject _pos_go;

    private GameObject _eft_go;

    private UIEffectBehaviour _ui_e;

    public string name;

    public string res_id;

    /// <summary>
    /// Both times are in Time.time seconds. Once the config's duration is known, time_end is
    /// recomputed from it.
    /// </summary>
    public float time_start;

    public float time_end;

    public Vector3? local_scale;

    public bool is_ui_effect;

    public bool ignore_timescale;

    public Action<GameObject> OnInitEffect;

    public bool hide_when_leave_scene;

    /// <summary>
    /// Cache key used both to fetch the effect object and to return it.
    /// </summary>
    private string _res_name;

    private bool _has_stop_play;

    /// <summary>
    /// Prevents a second clear, and tells the running coroutine to quit at its next check.
    /// </summary>
    private bool _has_clear_effect;

    private bool _is_visible;

    public GameObject GO
    {
        get
        {
            return _eft_go;
        }
    }

    public SimpleEffect(SimpleEffectManager mgr)
    {
        CheckInitCache();
        _mgr = mgr;
        _task = new Task(true);
    }

    public static void AddToCache(string res_name, GameObject go)
    {
        CheckInitCache();
        _cache.Add(res_name, go);
    }

    public static GameObject GetFromCache(string res_name)
    {
        return _cache.Get(res_name);
    }

    private static void CheckInitCache()
    {
        if(_cache == null)
            _cache = new GameObjectCache("SimpleEffect", 10, 3, 30, 5);
    }

    public Transform transform
    {
        get
        {
            return (_pos_go != null) ? _pos_go.transform : null;
        }
    }

    public Transform FindEffectChild(string id)
    {
        if(_eft_go != null)
            return _eft_go.transform.Find(id);

        return null;
    }

    public void StopPlay()
    {
        _has_stop_play = true;
    }

    public void StopFollow()
    {
        if(_pos_go)
        {
            // Passing true keeps the world position, so the effect stays where it is but no longer
            // moves with its old parent.
            _pos_go.transform.SetParent(_mgr.transform, true);
        }
    }

    public bool IsStopped
    {
        get
        {
            return !_task.IsRunning;
        }
    }

    public void StopNow()
    {
        _task.Stop();
    }

    internal void _ClearEffect()
    {
        if (_has_clear_effect)
            return;

        _has_clear_effect = true;
        
        if(_eft_go != null)
        {
            _eft_go.SetActive(false);
            // Deactivated before going back to the cache, so a later Get receives a hidden object.
            _cache.Add(_res_name, _eft_go);
            _eft_go = null;
        }        

        if (_ui_e != null)
        {
            _ui_e.Unbind();
            _ui_e = null;
        }          

        _is_visible = false;
        // Unregistering happens here, so every path that clears the effect also removes it from
        // the manager's list.
        _mgr._UnregisterEffect(this);
    }

    private void _ClearAll()
    {
        _ClearEffect();

        if (_pos_go)
        {
            UnityEngine.Object.Destroy(_pos_go);
            _pos_go = null;
        }
    }

    // 特效已经在场景里时重新播放它的粒子
    public void Play()
    {
        if (_eft_go == null)
            return;
        _eft_go.SetActive(true);
        foreach (ParticleSystem ps in _eft_go.GetComponentsInChildren<ParticleSystem>(true))
            ps.Play();
    }

    public void PlayOnce(Vector3 pos, Vector3? forward, Transform parent)
    {
        _task.Start(_PlayOnce(pos, forward, parent));
    }

    private IEnumerator _PlayOnce(Vector3 pos, Vector3? forward, Transform parent)
    {
        // Reset so that an instance can be played again after an earlier run.
        _has_stop_play = false;
        _has_clear_effect = false;
        _mgr._RegisterEffect(this);

        // _ClearAll is set as the task's leave handler, so the effect object and the anchor are
        // released when the coroutine ends.
        Task.SetLeave(_ClearAll);
        
        _pos_go = new GameObject("SimpleEffect " + res_id);        
        Transform t = _pos_go.transform;

        if(parent == null)
            parent = _mgr.gameObject.transform;

        // With false, pos is applied as local coordinates under the parent.
        t.SetParent(parent, false);
        t.localPosition = pos;

        if (local_scale != null)
        {
            t.localScale = local_scale.Value;
        }
        else
        {
            t.localScale = Vector3.one;
        }

        if (forward != null)
        {
            // forward is applied in world space; without it, the local rotation is reset instead.
            t.forward = forward.Value;
        }
        else
        {
            t.localRotation = Quaternion.identity;
        }

        _res_name = PrefabBundle.GetResName(res_id);
        _eft_go = _cache.Get(_res_name);
        if (_eft_go == null)
        {
            PrefabBundle bundle = BundleManager.GetBundle<PrefabBundle>(_res_name, is_ui_effect);
            if (FileManager.DumpUnDone && !bundle.IsDone)
            {
                Log.LogError("PlayOne, 未完成, res_name:{0}", _res_name);
            }

            while (!bundle.IsDone)
            {
                yield return null;
            }

            // Loading can outlast the effect's window: with time_end at 5 and the bundle ready at
            // Time.time 6, the coroutine exits without building anything.
            if (Time.time > time_end || _has_clear_effect)
                yield break;

            _eft_go = bundle.Build() as GameObject;

            if (_eft_go == null)
                yield break;


            if(ignore_timescale)
            {
                // Only freshly built objects get this component here.
                _eft_go.AddComponent<UnscaledEffectControl>();
            }
        }

        // Kept hidden while waiting for time_start.
        _eft_go.SetActive(false);

        _ui_e = _eft_go.GetComponent<UIEffectBehaviour>();

        while (Time.time < time_start)
        {
            yield return null;
        }

        if (_has_clear_effect)
            yield break;

        if (_eft_go == null)
            Log.LogError("_eft_go 被意外删除了!");

        SimpleEffectConfig config = _eft_go.GetComponent<SimpleEffectConfig>();

        if (config == null)
        {
            config = _eft_go.AddComponent<SimpleEffectConfig>();
            // Only a prefab without its own config gets the requested window as its duration: a
            // start of 10 and an end of 13 give 3 seconds.
            config.play_duration = time_end - time_start;
        }
         
        time_end = time_start + config.TotalDuration;                 

        Transform eft_t = _eft_go.transform;
        eft_t.SetParent(t, false);
        eft_t.localPosition = Vector3.zero;
        eft_t.localRotation = Quaternion.identity;
        // Resets the local transform so that the anchor alone decides placement.
        eft_t.localScale = Vector3.one;

        if(is_ui_effect)
        {
            if(_ui_e == null)
                _ui_e = _eft_go.AddComponent<UIEffectBehaviour>();

            _ui_e.Bind();
        }
        else if(_ui_e != null)
        {
            // An object reused as a non-UI effect has any UI binding it still carries removed.
            _ui_e.Unbind();
        }

        if (OnInitEffect != null)
        {
            try
            {
                OnInitEffect(_eft_go);
            }catch(Exception er)
            {
                // A failing callback is handled so the effect still shows. The callback is then
                // cleared so it runs at most once.
                MyExpception.HandleException(er);
            }
            OnInitEffect = null;
        }

        _eft_go.SetActive(true);
        _is_visible = true;

        // StartHiding is called every frame while a stop is requested, until the config reports it
        // is no longer visible.
        while (config.IsVisible)
        {
            if(_has_stop_play)
            {
                config.StartHiding();
            }

            if(_has_clear_effect)
                yield break;

            yield return null;
        }        
    }

    public bool IsVisible
    {
        get
        {
            return _is_visible;
        }
    }
}
