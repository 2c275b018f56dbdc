using UnityEngine;

/// <summary>
/// 用 CanvasGroup 的 alpha 做界面的淡入淡出
/// </summary>
public class CanvasGroupAlpha : MonoBehaviour
{
    CanvasGroup _group;
    float _target = 1f;
    float _speed;
    bool _render_as_zero;

    // open: 淡入/淡出; renderAsZero: 淡出后保持显示 (alpha 为 0), 否则隐藏物体; speed: 每秒 alpha 变化量
    public void PlayEffect(bool open, bool renderAsZero, float speed)
    {
        _group = GameObjectUtils.GetOrCreateComponent<CanvasGroup>(gameObject);
        _target = open ? 1f : 0f;
        _render_as_zero = renderAsZero;
        _speed = speed;
        if (open)
            gameObject.SetActive(true);
    }

    void Update()
    {
        if (_group == null || _group.alpha == _target)
            return;

        _group.alpha = Mathf.MoveTowards(_group.alpha, _target, _speed * Time.unscaledDeltaTime);
        if (_group.alpha == 0f && !_render_as_zero)
            gameObject.SetActive(false);
    }
}
