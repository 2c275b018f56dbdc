/*
 * Hosts several appearance models in one GUI room, each keyed by a string id and viewed through a
 * single camera owned by the room. Each id lazily gets a target GameObject plus view-position
 * settings, and model data, rotation and notices are routed to that target by id. Camera setters
 * mark positions dirty so that OnLateUpdate re-places every target once, which also happens when
 * the view size changes. Awake must run before any other call, because it creates the dictionary
 * and the camera.
 */
using obj;
using UnityEngine;
using System.Runtime.CompilerServices;

internal class GuiMultiAppearRoom : GuiBaseRoom
{
    /// <summary>
    /// Entries are only removed in Destroy; ClearAppear keeps the entry and its target object.
    /// </summary>
    System.Collections.Generic.Dictionary<string, AppearInfo> _appears;

    class AppearInfo : ViewPosInfo
    {
        public GameObject target;
        /// <summary>
        /// Stays null until SetAppearData fills it, and is reset to null when the model is
        /// destroyed.
        /// </summary>
        public ObjAppear appear;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppearInfo()
        {
        }
    }

    Camera _camera;
    /// <summary>
    /// Set by the camera setters and cleared by OnLateUpdate once positions are recomputed.
    /// </summary>
    bool _pos_dirty;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        _appears = new System.Collections.Generic.Dictionary<string, AppearInfo>();

        var go = AddGameObject("GuiMultiAppearRoom");
        // SetCameraParams keeps this 180 degree yaw when it changes the pitch.
        go.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
        _camera = go.AddComponent<Camera>();
        InitCamera(_camera, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Destroy()
    {
        foreach (AppearInfo info in _appears.Values)
        {
            if (info.appear == null)
            {
                continue;
            }
            info.appear.Destroy(false);
            info.appear = null;
        }

        _appears.Clear();
        base.Destroy();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnLateUpdate(bool size_changed)
    {
        // SetAppearPos places its own target immediately, so only camera or size changes need a
        // full pass here.
        if (!_pos_dirty && !size_changed)
            return;

        _pos_dirty = false;

        foreach (AppearInfo info in _appears.Values)
        {
            SetViewPos(info.target, info);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetCameraParams(float angle_x, float fov)
    {
        _camera.fieldOfView = fov;
        _camera.transform.localEulerAngles = new Vector3(angle_x, 180f, 0f);
        _pos_dirty = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetCameraOrtho(float size, float near, float far)
    {
        _camera.isOrthoGraphic = true;
        _camera.orthographicSize = size;
        _camera.nearClipPlane = near;
        _camera.farClipPlane = far;
        _pos_dirty = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetAppearPos(string id, Vector2 view_pos, Vector3 rotate, float distance, float offset_y = 0f, bool look_at_camera = false)
    {
        // An unknown id gets a new entry and target here, so callers need not register ids first.
        var appear = GetAppearInfo(id);
        appear.Set(view_pos, distance, rotate, offset_y, look_at_camera);

        SetViewPos(appear.target, appear);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetAppearPos_RotateY(string id, float y_angle)
    {
        var appear = GetAppearInfo(id);

        // An unset rotation counts as zero and the angle accumulates, so two calls with 15 leave y
        // at 30.
        var rotate = appear.rotate ?? Vector3.zero;
        rotate.y += y_angle;
        appear.rotate = rotate;

        SetViewPos(appear.target, appear);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetAppearData(string id, ObjAppearData data, float scale = 1f)
    {
        var appear = GetAppearInfo(id);
        // Passed by ref so the helper can create or replace the model stored in this entry.
        CustomRoom.SetAppearData(appear.target, ref appear.appear, data, scale);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetAppearData(string id, int res_id)
    {
        // Only res_id is filled in, and the scale falls back to 1.
        var data = new FighterAppearData();
        data.res_id = res_id;

        SetAppearData(id, data);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearAppear(string id)
    {
        var info = GetAppearInfo(id);
        if (info == null)
            return;

        if (info.appear != null) {
            info.appear.Destroy(false);
            info.appear = null;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool HasAppear(string id)
    {
        // A fresh id returns false, after its empty entry has been created.
        return GetAppearInfo(id).appear != null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetAppearNotice(string id, ObjNotice notice, object param = null)
    {
        var info = GetAppearInfo(id);
        // Needs SetAppearData to have been called for this id first, so that appear is set.
        info.appear.Notice(notice, param);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vector3 GetAppearPos(string id)
    {
        var info = GetAppearInfo(id);
        // World position of the target, as last placed by SetViewPos.
        return info.target.transform.position;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    AppearInfo GetAppearInfo(string id)
    {
        AppearInfo info;
        if (_appears.TryGetValue(id, out info))
            return info;

        info = new AppearInfo();
        info.target = AddGameObject(id);
        _appears.Add(id, info);
        return info;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjAppear GetAppear(string id)
    {
        var info = GetAppearInfo(id);
        if (info == null)
            return null;

        return info.appear;
    }
}
