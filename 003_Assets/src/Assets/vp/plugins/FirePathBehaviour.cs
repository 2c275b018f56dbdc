/*
 * Leaves a trail of fire particles behind a moving target transform. Init loads the effect prefab
 * asynchronously on a Task, which this component advances in Update. Once built, the prefab is
 * parented under this object and its particle system's emission is turned off, so particles come
 * only from explicit Emit calls. Each frame the loop drops expired positions and, while a target
 * is set, records new positions along its path and emits one particle at each.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using scenario;
using resource;

namespace scenario
{


public class FirePathBehaviour : MonoBehaviour
{
    public string EffectID;
    public float live_time;
    public float pos_dist;
    public float pos_xy_range;
    public float fire_size;
    public float fire_size_scale;

    private Task _task;
    private GameObject _go;
    private Transform _target;

    public void Init() {
        _task = new Task(false);
        _task.Start(_LoadAndInit());
    }

    IEnumerator _LoadAndInit() {
        var prefab_res = resource.PrefabBundle.GetResName(EffectID);
        var pb = resource.BundleManager.GetBundle<PrefabBundle>(prefab_res);
        // Waits one frame at a time until the bundle reports it is done.
        while (!pb.IsDone) {
            yield return null;
        }
        var go = pb.Build() as GameObject;
        // If the build fails, the loop never starts and _pos_list stays null, which HasFire and
        // IsPosInFire allow for.
        if (go == null) {
            yield break;
        }

        _go = go;

        var go_transform = go.transform;
        var transform = this.transform;
        go_transform.SetParent(transform, false);
        InitFire(go);

        // Started only after InitFire, so _pos_list and _ps exist when the loop runs.
        _task.Start(_FileLoop());

        go.SetActive(true);
    }

    IEnumerator _FileLoop() {
        // A newly set target starts a fresh fire point instead of interpolating from the old
        // trail's end.
        bool prev_has_target = false;
        while (true) {
            RemoveExpire();

            bool has_target = _target != null;
            if (has_target) {
                CheckAddFire(_target, prev_has_target);
            }
            prev_has_target = has_target;
            yield return null;
        }
    }

    public void SetTarget(Transform t) {
        _target = t;
    }

    public Transform GetTarget() {
        return _target;
    }

    public void Clear() {
        _target = null;
        ClearFire();
    }

    void Update() {
        _task.Update();
    }

    private class PosInfo
    {
        public Vector3 pos;
        public float time;
    }
    private List<PosInfo> _pos_list;

    private ParticleSystem _ps;

    public bool HasFire {
        get { return _pos_list != null && _pos_list.Count > 0; }
    }

    public bool IsPosInFire(Vector3 pos, float error) {
        if (_pos_list == null) {
            return false;
        }

        var error2 = error * error;
        foreach (var info in _pos_list) {
            var d = info.pos - pos;
            // Compares squared distances, which avoids a square root.
            if (d.sqrMagnitude < error2) {
                return true;
            }
        }

        return false;
    }

    void InitFire(GameObject go) {
        _ps = go.GetComponentInFirstChild<ParticleSystem>();
        _pos_list = new List<PosInfo>();
        _ps.enableEmission = false;
    }

    void RemoveExpire() {
        var t = Time.time - live_time;

        // Entries are appended with the current time, so expired ones are all at the front.
        while (_pos_list.Count > 0) {
            var info = _pos_list[0];
            var expired = info.time <= t;
            if (!expired) {
                break;
            }
            _pos_list.RemoveAt(0);
        }
    }

    void CheckAddFire(Transform target, bool prev_has_target) {
        var pos = target.position;
        if (!prev_has_target || _pos_list.Count == 0) {
            AddFire(pos);
            return;
        }

        var info = _pos_list[_pos_list.Count-1];
        var prev_fire_pos = info.pos;

        var d = prev_fire_pos - pos;
        var len = d.magnitude;

        // Example: last fire at 0, target at 2.5, pos_dist 1 gives c = 2, so fires go at 1.25 and
        // 2.5. Below pos_dist, c is 0 and nothing is added until the target moves farther.
        var c = Mathf.FloorToInt(len / pos_dist);
        for (var i = 0; i < c; ++i) {
            var kk = (i+1) / (float)c;

            var v = Vector3.Lerp(prev_fire_pos, pos, kk);
            AddFire(v);
        }
    }

    void AddFire(Vector3 pos) {
        var info = new PosInfo();
        info.pos = pos;
        info.time = Time.time;
        _pos_list.Add(info);

        // The recorded position stays exact; only the emitted particle gets the size change, a
        // lift of half its size and sideways jitter.
        var s = fire_size * Random.Range(1f - fire_size_scale, 1f + fire_size_scale);
        pos.y += s / 2;

        pos.x += Random.Range(-pos_xy_range, pos_xy_range);
        pos.z += Random.Range(-pos_xy_range, pos_xy_range);

        // The particle lifetime equals live_time, matching when RemoveExpire drops the recorded
        // position.
        _ps.Emit(pos, Vector3.zero, s, live_time, Color.white);
    }

    void ClearFire() {
        if (_pos_list != null) {
            _pos_list.Clear();
        }
        if (_ps != null) {
            _ps.Clear();
        }
    }
}
}
