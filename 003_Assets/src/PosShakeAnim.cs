using UnityEngine;

/// <summary>
/// 位置来回晃动 (引导箭头, 新物品标记): 在原位置与 原位置+offset 之间往返
/// </summary>
public class PosShakeAnim : MonoBehaviour {
    // 晃动偏移
    public Vector3 offset;
    // 一次往返的时间(秒)
    public float period = 0.6f;
    public bool use_real_time;

    Vector3 _base_pos;
    float _time_start;
    bool _has_base;

    void Start() {
        Reset();
    }

    /// <summary>
    /// 以当前位置为原位置重新开始
    /// </summary>
    public void Reset() {
        _base_pos = transform.localPosition;
        _time_start = use_real_time ? Time.unscaledTime : Time.time;
        _has_base = true;
    }

    void Update() {
        if (!_has_base)
            return;
        float t = (use_real_time ? Time.unscaledTime : Time.time) - _time_start;
        float rate = Mathf.PingPong(t * 2f / period, 1f);
        transform.localPosition = _base_pos + offset * rate;
    }
}
