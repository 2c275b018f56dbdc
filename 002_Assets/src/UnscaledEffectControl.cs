using UnityEngine;

/// <summary>
/// 让特效不受 Time.timeScale 影响 (暂停/慢动作时界面特效照常播放): 记录不缩放的播放时间
/// </summary>
public class UnscaledEffectControl : MonoBehaviour
{
    float _time_start;

    public float PlayTime { get { return Time.realtimeSinceStartup - _time_start; } }

    void OnEnable()
    {
        _time_start = Time.realtimeSinceStartup;
    }
}
