using UnityEngine;

// 跟着目标 (加偏移) 的面向镜头的特效牌; 目标没了时可以自己销毁
public class ExtendedFixedBillboard : MonoBehaviour
{
    Transform _target;
    Vector3 _offset;
    bool _auto_destroy;
    bool _has_target;

    public void SetTarget(Transform target, Vector3 offset = default(Vector3))
    {
        _target = target;
        _offset = offset;
        _has_target = target != null;
    }

    public void AutoDestroyTargetWhenDestroy(bool auto_destroy)
    {
        _auto_destroy = auto_destroy;
    }

    public void Play()
    {
        gameObject.SetActive(true);
    }

    // 从目标移到 end_pos
    public void Play(Vector3 end_pos)
    {
        _offset = end_pos - (_target != null ? _target.position : Vector3.zero);
        Play();
    }

    void LateUpdate()
    {
        if (_has_target && _target == null)
        {
            if (_auto_destroy)
                Destroy(gameObject);
            return;
        }
        if (_target != null)
            transform.position = _target.position + _offset;
        Camera cam = Camera.main;
        if (cam != null)
            transform.rotation = cam.transform.rotation;
    }
}
