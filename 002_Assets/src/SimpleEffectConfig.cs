using UnityEngine;

/// <summary>
/// 特效的播放配置: 播放 play_duration 秒, 停止时再用 hide_duration 秒淡出; IsVisible 为假时特效结束
/// </summary>
public class SimpleEffectConfig : MonoBehaviour
{
    public float play_duration = 1f;
    public float hide_duration = 0f;
    public bool loop = false;

    float _time_start = -1f;
    float _time_hide = -1f;

    public float TotalDuration
    {
        get { return loop ? 86400000f : play_duration + hide_duration; }
    }

    void OnEnable()
    {
        _time_start = Time.time;
        _time_hide = -1f;
    }

    public void StartHiding()
    {
        if (_time_hide < 0)
            _time_hide = Time.time;
    }

    public bool IsHiding { get { return _time_hide >= 0; } }

    public bool IsVisible
    {
        get
        {
            float now = Time.time;
            if (_time_hide >= 0)
                return now - _time_hide < hide_duration;
            if (_time_start < 0)
                return true;
            return loop || now - _time_start < TotalDuration;
        }
    }
}
