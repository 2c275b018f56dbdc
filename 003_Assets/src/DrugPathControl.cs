/*
 * Keeps one lazily built fire path alive across scenes and adds a buff to the main role when it
 * stands within 1 unit of the path's fire, at most every half second. Scene events are hooked at
 * app init, and leaving a scene clears the path. Only SetTarget creates the path.
 */
using UnityEngine;
using scenario;

class DrugPathControl : Control
{
    public override void OnAppInit()
    {
        PluginMM.scene.LeaveSceneEvent += OnLeaveScene;
        PluginMM.scene.SceneUpdateEvent += OnSceneUpdate;
    }

    void OnLeaveScene()
    {
        var p = GetFirePath(false);
        if(p == null) return;
        p.Clear();
    }

    float _time_next_hit;

    void OnSceneUpdate()
    {
        // The timer starts at zero, so the first check can hit at once.
        if(!(Time.time > _time_next_hit)) return;

        var p = GetFirePath(false);

        if(p == null || !p.HasFire) return;

        var obj = PluginMM.mainRole.GetMainRole();
        if(obj == null) return;

        var pos = obj.transform.position;

        if(!p.IsPosInFire(pos, 1f)) return;

        // The cooldown is set only after a hit, so misses are rechecked every update.
        _time_next_hit = Time.time + 0.5f;
        obj.RecvAddBuffer(90000028);
    }

    scenario.FirePathBehaviour _fire_path;

    public void SetTarget(Transform t){
        var p = GetFirePath(true);
        p.SetTarget(t);
    }

    public Transform GetTarget(){
        var p = GetFirePath(false);
        return p != null ? p.GetTarget() : null;
    }

    public bool HasTarget {
        get {
            return GetTarget() != null;
        }
    }

    FirePathBehaviour GetFirePath(bool create)
    {
        if(_fire_path == null)
        {
            if(!create) return null;

            var go = new GameObject("DrugPath");
            go.AddComponent<MakeAlwaysVisible>();
            // The object survives scene loads, so OnLeaveScene clears it instead.
            GameObject.DontDestroyOnLoad(go);
            _fire_path = go.AddComponent<FirePathBehaviour>();
            _fire_path.EffectID = "905";
            _fire_path.Init();
        }
        return _fire_path;
    }
}
