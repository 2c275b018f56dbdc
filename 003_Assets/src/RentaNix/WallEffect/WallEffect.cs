/*
 * Spawns a wall-shaped effect prefab stretched between two points and grows or flattens it as
 * Visible changes. Init destroys any earlier instance and starts loading on a Task that Update
 * advances each frame. Once the prefab is built and placed, CheckPlay starts a tween that matches
 * the current Visible value, so a value set during loading still applies.
 */
using UnityEngine;
using System.Collections;
using resource;
using System.Collections.Generic;

public class WallEffectBehaviour : MonoBehaviour
{
    public string type;

    Task _task;

    GameObject _go;

    bool _visible;
    public bool Visible
    {
        get { return _visible; }
        set
        {
            if(_visible == value)
                return;
            _visible = value;
            CheckPlay();
        }
    }

    public void Init(string type, Vector3 pos1, Vector3 pos2, string res_id)
    {
        this.type = type;

        if(_task == null)
            _task = new Task(false);

        if(_go != null)
            Destroy(_go);
        _go = null;

        _task.Start(_LoadAndInit(pos1, pos2, res_id));
    }

    IEnumerator _LoadAndInit(Vector3 pos1, Vector3 pos2, string res_id)
    {
        var res = resource.PrefabBundle.GetResName(res_id);

        var bundle = BundleManager.GetBundle<PrefabBundle>(res, false);

        // The bundle loads asynchronously, so this waits one frame at a time until it is done.
        while(!bundle.IsDone)
            yield return null;

        var go = bundle.Build() as GameObject;

        if(go == null)
            yield break;

        go.name = "WallEffect" + type;

        Vector3 center = (pos1 + pos2) / 2;

        Vector3 dir = pos2 - pos1;

        // For example, pos1 (0,0,0) and pos2 (0,0,2) give dir (0,0,2), an angle of 90, and a Y
        // rotation of -90.
        float rotY = Mathf.Atan2(dir.z, dir.x) * Mathf.Rad2Deg;

        var eft = go.transform;

        var parent = transform;

        // The effect is attached to this object's parent, so it is a sibling of this object rather
        // than its child.
        eft.SetParent(parent.parent, false);

        eft.position = center;

        eft.eulerAngles = new Vector3(0, -rotY, 0);

        go.SetActive(true);

        // The distance between the points sets the X scale, the texture tiling and the emission
        // rates.
        float size = dir.magnitude;

        SetWallSize(eft, size);

        _go = go;

        CheckPlay();
    }

    void CheckPlay()
    {
        // Before loading finishes there is nothing to animate. The end of _LoadAndInit calls this
        // again.
        if(_go == null)
            return;

        _task.Start(_Play());
    }

    IEnumerator _Play()
    {
        var eft = _go.transform;

        if(_visible)
        {
            yield return Task.Call(TweenUtils.ScaleY(eft, 1, 5));
            SetParticleEnable(eft, true);
        }
        else
        {
            yield return Task.Call(TweenUtils.ScaleY(eft, 0, -5));
            SetParticleEnable(eft, false);
        }
    }

    void Update()
    {
        // Nothing in the Task runs unless this per-frame tick advances it.
        _task.Update();
    }

    static void SetWallSize(object t_eft, float scale)
    {
        Transform t;
        Transform t_child;
        Transform t_sub;
        ParticleSystem particle_system;

        // The prefab must contain the child chain Plane/Plane003/Plane004. The Y scale starts at
        // 0, so the wall stays flat until _Play tweens it.
        t = ((Transform)t_eft).FindChild("Plane");
        t_child = t.FindChild("Plane003");
        t_sub = t_child.FindChild("Plane004");

        ((Transform)t_eft).localScale = new Vector3(scale, 0, 1);

        var materials = t.renderer.materials;
        materials[1].mainTextureScale = new Vector2(1f * scale, 1);

        particle_system = t_child.GetComponent<ParticleSystem>();
        // With size 3, the rates become 24 and 30.
        particle_system.emissionRate = 8f * scale;

        particle_system = t_sub.GetComponent<ParticleSystem>();
        particle_system.emissionRate = 10f * scale;
    }

    static void SetParticleEnable(object t_eft, bool enable)
    {
        Transform t;
        Transform t_child;
        Transform t_sub;
        ParticleSystem particle_system;

        t = ((Transform)t_eft).FindChild("Plane");
        t_child = t.FindChild("Plane003");
        t_sub = t_child.FindChild("Plane004");

        particle_system = t_child.GetComponent<ParticleSystem>();
        particle_system.enableEmission = enable;

        particle_system = t_sub.GetComponent<ParticleSystem>();
        particle_system.enableEmission = enable;
    }
}
