/*
 * Fires straight-line projectiles from an owner object and damages the main role when one passes
 * close enough. CreateLineBubble works out the start point, the end point and the hide time.
 * CreateBubble then makes a new object under a shared persistent root, and Init stores the
 * projectile's state. StartMoveLine runs a coroutine that moves the object every frame and calls
 * Check on each step. Once the hide time passes, the coroutine destroys the object through _Hide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;

/// <summary>
/// Timing and damage settings for one projectile, with times on the Time.time clock; distance is
/// speed times duration, so speed 10 over 0.5 s gives 5.
/// </summary>
internal class BulletInfo
{
    public float time_start;
    public float time_end;
    public float speed;
    public float radius;
    public int res_id;
    public int hp;
    public int hp_perc;

    public float time_len { [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.time_end - this.time_start;
        }
    }
    public float distance { [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.speed * this.time_len;
        }
    }
}

internal class BulletBehaviour : MonoBehaviour
{
    private ObjBehaviour _master;
    private int _master_aoi_id;
    /// <summary>
    /// aoi_id values this projectile has already damaged, so each target is harmed at most once.
    /// </summary>
    private List<int> _fighted_list;
    private Task _task;

    private BulletInfo _info;
    private Vector3 _pos0;
    /// <summary>
    /// End point of the unobstructed path; it stays unchanged when an obstacle shortens the flight,
    /// and only the hide time is cut.
    /// </summary>
    private Vector3 _pos1;

    /// <summary>
    /// Shared parent for every projectile object, created on first use and kept across scene loads.
    /// </summary>
    private static GameObject _root;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Init(ObjBehaviour master, BulletInfo info, Vector3 pos0, Vector3 pos1, Vector3 forward)
    {
        this._master = master;
        this._master_aoi_id = master.Data.aoi_id;

        this._fighted_list = new List<int>();

        this._info = info;
        base.transform.forward = forward;

        this._pos0 = pos0;
        this._pos1 = pos1;

        this._task = new Task(true);

        string res_name = resource.PrefabBundle.GetResName(info.res_id.ToString());
        resource.PrefabBundle bundle = resource.BundleManager.GetBundle<resource.PrefabBundle>(res_name, false);

        DownloadHelper.DelayAddGameObject(base.gameObject, bundle);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _Hide()
    {
        // Unity defers Destroy until the end of the frame, so the field clearing below still runs
        // on this instance.
        UnityEngine.Object.Destroy(this.gameObject);

        this._info = null;

        this._master = null;
        this._master_aoi_id = 0;

        this._fighted_list.Clear();

        yield return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool Check()
    {
        ObjBehaviour optr = PluginMM.mainRole.GetMainRole();

        if (optr == null || optr.IsDead)
        {
            return true;
        }

        if (this._fighted_list.Contains(optr.Data.aoi_id))
        {
            return true;
        }

        float dis = VectorUtils.Distance2D(optr.Data.pos, this.transform.position);
        // Distance is measured on the horizontal plane, so height differences are ignored.
        if (!(dis <= this._info.radius))
        {
            return true;
        }

        optr.OnFixHarm(this._info.hp, this._info.hp_perc, false);
        this._fighted_list.Add(optr.Data.aoi_id);

        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartMoveLine(float time_hide)
    {
        this._task.Start(this._MoveLine(time_hide));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _MoveLine(float time_hide)
    {
        bool check = false;

        // The loop ends at time_hide, which comes before time_end when the path hit an obstacle.
        while (Time.time < time_hide)
        {
            // Progress counts from time_start, not from spawn, so a late spawn begins partway
            // along; with start 1.0, length 2.0 and now 2.0 it is 0.5, the midpoint. Lerp clamps
            // the value to the range 0 to 1.
            float linear = (Time.time - this._info.time_start) / this._info.time_len;
            this.transform.position = Vector3.Lerp(this._pos0, this._pos1, linear);

            check = this.Check();
            if (!check)
            {
                yield return Task.Call(this._Hide());
                yield break;
            }

            yield return null;
        }

        yield return Task.Call(this._Hide());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateLineBubble(object master, object info, float angle)
    {
        Vector3 pos0 = ((ObjBehaviour)master).Data.pos + Vector3.up * 2 + ((Component)master).transform.forward.normalized * 1.5f;
        Vector3 pos1, target;

        RaycastHit hit;

        Vector3 forward = ((Component)(ObjBehaviour)master).transform.forward;
        // Flattening the facing keeps the shot horizontal before it is rotated by angle degrees
        // around the vertical axis.
        forward.y = 0;
        forward.Normalize();

        forward = Quaternion.Euler(0, angle, 0) * forward;

        pos1 = pos0;
        target = pos0 + forward * ((BulletInfo)info).distance;

        bool test;
        float hide_time = ((BulletInfo)info).time_end;

        // Casts against layer mask 3584. On a hit, hiding moves to the moment the projectile
        // reaches the hit point: time_start 1, a hit 4 units away and speed 8 give 1.5.
        test = !Physics.Linecast(pos1, target, out hit, 3584);
        if (!test)
        {
            float dis = Vector3.Distance(hit.point, pos0);
            hide_time = ((BulletInfo)info).time_start + dis / ((BulletInfo)info).speed;
        }

        // No object is spawned if the projectile would already have been hidden.
        if (Time.time >= hide_time)
        {
            return;
        }

        pos1 = pos0 + forward * ((BulletInfo)info).distance;

        BulletBehaviour fbi = CreateBubble("temp/fbi" + ((BulletInfo)info).res_id);
        fbi.Init((ObjBehaviour)master, (BulletInfo)info, pos0, pos1, forward);
        fbi.StartMoveLine(hide_time);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static BulletBehaviour CreateBubble(object name)
    {
        if (BulletBehaviour._root == null)
        {
            BulletBehaviour._root = new GameObject("BulletBehaviour");
            UnityEngine.Object.DontDestroyOnLoad(BulletBehaviour._root);
        }

        GameObject go = new GameObject((string)name);
        go.transform.parent = BulletBehaviour._root.transform;

        BulletBehaviour fbi = go.AddComponent<BulletBehaviour>();
        return fbi;
    }
}
