using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 血条: value 是剩余的血条数 (整数部分为满条数, 小数部分为当前条的长度; 单条时为 0~1 的比例).
/// 换了目标 (aoi_id) 时重新显示.
/// </summary>
public class HpBarBehaviour : MonoBehaviour
{
    private int _aoi_id;
    private float _value = -1f;

    public void SetValue(int aoi_id, float value)
    {
        if (_aoi_id == aoi_id && _value == value)
            return;
        _aoi_id = aoi_id;
        _value = value;

        float fill = value - Mathf.Floor(value);
        if (fill == 0f && value > 0f)
            fill = 1f;
        Image image = GetComponent<Image>();
        if (image != null)
            image.fillAmount = fill;
    }
}
