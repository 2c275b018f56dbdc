/*
 * Damages the main role while it stands in an active fire path, and owns the one persistent
 * FirePathBehaviour that draws that path. OnAppInit hooks scene leave and per-frame scene update
 * events. SetTarget creates the behaviour on first use, while every read calls GetFirePath(false),
 * so querying never creates it. Each update checks a half-second cooldown, then fire presence, the
 * main role and its position, before applying harm.
 */
using UnityEngine;
using scenario;
using System.Runtime.CompilerServices;
class FirePathControl : Control
{
    /// <summary>
    /// Time.time after which the next hit may land; it starts at 0, so the first qualifying update
    /// can hit at once.
    /// </summary>
    float _time_next_hit;
    FirePathBehaviour _fire_path;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        PluginMM.scene.LeaveSceneEvent += OnLeaveScene;
        PluginMM.scene.SceneUpdateEvent += OnSceneUpdate;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnLeaveScene()
    {
        FirePathBehaviour fire_path = GetFirePath(false);
        if (fire_path == null)
            return;

        // The behaviour outlives scene loads, so leaving a scene clears its path instead of
        // destroying it.
        fire_path.Clear();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnSceneUpdate()
    {
        if (Time.time <= _time_next_hit)
            return;

        FirePathBehaviour fire_path = GetFirePath(false);
        if(fire_path == null || !fire_path.HasFire)
        {
            return;
        }

        ObjBehaviour main_role = PluginMM.mainRole.GetMainRole();
        if (main_role == null)
            return;

        Vector3 pos = main_role.transform.position;

        bool is_role_in_fire = fire_path.IsPosInFire(pos, 1);
        if (!is_role_in_fire)
            return;

        // Example: a hit at Time.time 10.2 sets 10.7, so updates up to and including 10.7 do
        // nothing.
        _time_next_hit = Time.time + 0.5f;
        main_role.OnFixHarm(0, -10, false);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetTarget(Transform t)
    {
        FirePathBehaviour fire_path = GetFirePath(true);
        fire_path.SetTarget(t);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Transform GetTarget()
    {
        FirePathBehaviour fire_path = GetFirePath(false);
        return fire_path == null ? null : fire_path.GetTarget();
    }
    public bool HasTarget
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return GetTarget() != null;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    FirePathBehaviour GetFirePath(bool create)
    {
        if (_fire_path == null && create)
        {
            GameObject go = new GameObject("fire_path_behaviour");
            // Kept across scene loads so one instance serves every scene.
            GameObject.DontDestroyOnLoad(go);
            go.AddComponent<MakeAlwaysVisible>();
            _fire_path = go.AddComponent<FirePathBehaviour>();
            _fire_path.Init();
        }
        return _fire_path;
    }
}
