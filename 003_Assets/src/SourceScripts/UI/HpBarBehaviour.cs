using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 多层血条：value 的整数部分是剩下的整条数，小数部分是当前这一条的比例
/// </summary>
public class HpBarBehaviour : MonoBehaviour
{
    int _aoi_id;
    float _value;
    Image _bar;

    public int AoiId { get { return _aoi_id; } }
    public float Value { get { return _value; } }

    public void SetValue(int aoi_id, float value)
    {
        _aoi_id = aoi_id;
        _value = value;
        if (_bar == null)
            _bar = GetComponentInChildren<Image>();
        if (_bar == null)
            return;
        float cur = value - Mathf.Floor(value);
        if (cur == 0 && value > 0)
            cur = 1;
        _bar.fillAmount = cur;
    }
}
