/*
 * Flies an object from start toward the target's position raised by height, then reports through
 * call_back with param. Show runs _Show on a task, reusing the cached object when it was built
 * from the same resource and rebuilding it otherwise. Flight ends when the object is within
 * release_distance, when the target is gone, or after 1500 ms of game time. Cached objects are
 * then hidden under the manager; the rest are destroyed.
 */
using resource;
using System;
using System.Collections;
using UnityEngine;

internal class PursueCallbackParam {
    public ObjFightResult result;
    public ObjBehaviour target;
}

internal class PursueEffect {
    //--------------------------------------
    public string res_id;
    public Vector3 start;
    public GameObject target;
    public float speed;
    public float height;
    public float release_distance;
    public bool released;
    public Action<PursueCallbackParam> call_back;

    public PursueCallbackParam param;
    public bool cache;

    /// <summary>
    /// Parking spot far below the scene for hidden cached objects.
    /// </summary>
    private readonly static Vector3 _pos_hide = new Vector3(0f, -1000f, 0f);
    private PursueEffectManager _mgr;
    private Task _task;
    private GameObject _go;

    public PursueEffect(PursueEffectManager mgr) {
        _mgr = mgr;
        _task = new Task(true);
    }

    //--------------------------------------
    public void Stop() {
        _task.Stop();
        // _go stays null until _Show has built it.
        if (!_go)
            return;

        _go.SetActive(false);
        _go.transform.position = _pos_hide;
    }

    public void Destroy() {
        Stop();
        if (!_go)
            return;

        UnityEngine.Object.Destroy(_go);
    }

    //--------------------------------------
    private void InitObject(GameObject go) {
        UnityEngine.Object.DontDestroyOnLoad(go);

        GameObjectUtils.DestroyCollider(go);

        if (go.layer != 1)
            GameObjectUtils.SetLayerRecursively(go, 1);
    }

    public void Show() {
        released = false;
        _task.Start(_Show());
    }

    private IEnumerator _Show() {
        string obj_name = PrefabBundle.GetResName(res_id);

        // A name mismatch means res_id now points to another resource, so the old object is
        // destroyed and a new one is built.
        if (_go && _go.name != obj_name) {
            UnityEngine.Object.Destroy(_go);
            _go = null;
        }

        if (!_go) {
            PrefabBundle bundle = BundleManager.GetBundle<PrefabBundle>(obj_name, false);
            while (!bundle.IsDone)
                yield return null;

            _go = bundle.Build() as GameObject;
            if (!_go)
                yield break;

            InitObject(_go);
            _go.name = obj_name;
        } else {
            // Toggling the object off and on gives its components a fresh OnDisable/OnEnable
            // before reuse.
            _go.SetActive(false);
            _go.SetActive(true);
        }

        Transform trans = _go.transform;
        Transform parent = _mgr.gameObject.transform;
        trans.parent = parent;
        trans.position = start;
        _go.SetActive(true);

        // Enforces a minimum release distance of 0.3.
        if (release_distance < 0.3f)
            release_distance = 0.3f;

        long time = TimeUtils.GetGameTimeMs() + 1500;
        while ((null != target) && (TimeUtils.GetGameTimeMs() <= time)) {
            Vector3 last_pos = target.transform.position + new Vector3(0f, height, 0f);
            float distance = Vector3.Distance(trans.position, last_pos);
            // Release uses VectorUtils.Distance2D, while the snap test below uses the full 3D
            // distance.
            if (VectorUtils.Distance2D(trans.position, last_pos) <= release_distance)
                break;

            float step = speed * Time.deltaTime;
            // For example, speed 10 and deltaTime 0.02 give a step of 0.2; if the 3D distance is
            // at most 0.2, the object snaps onto the target instead of overshooting.
            if (distance <= step)
                trans.position = last_pos;
            else
                trans.position += (last_pos - trans.position).normalized * step;

            trans.LookAt(last_pos);
            yield return null;
        }

        released = true;

        if (null != call_back)
            call_back(param);

        if (!cache) {
            UnityEngine.Object.Destroy(_go);
            yield break;
        }

        // Guards against _go having been destroyed while the coroutine ran.
        if (!_go)
            yield break;

        trans.parent = parent;
        _go.SetActive(false);
        _go.transform.position = _pos_hide;
    }
}
