using System.Collections;
using UnityEngine;

// 场景里的一个特效对象: 位置和缩放的补间
public class ToolEffect2 : MonoBehaviour
{
    public LinearTween CreateLinearTween(System.Func<Vector3, Vector3, float, Vector3> lerp, Vector3 from, Vector3 to, float duration)
    {
        LinearTween tween = new LinearTween();
        tween.lerp = lerp;
        tween.from = from;
        tween.to = to;
        tween.duration = duration;
        return tween;
    }

    // pos_tween 改位置 (相对开始时的偏移), scale_tween 改缩放
    public IEnumerator PlayTween(LinearTween pos_tween, LinearTween scale_tween)
    {
        Vector3 base_pos = transform.position - pos_tween.from;
        float duration = Mathf.Max(pos_tween.duration, scale_tween.duration);
        float start = Time.time;
        while (true)
        {
            float t = Time.time - start;
            transform.position = base_pos + pos_tween.Evaluate(t);
            transform.localScale = scale_tween.Evaluate(t);
            if (t >= duration)
                break;
            yield return null;
        }
    }

    // 放回去: 隐藏
    public void Reset()
    {
        gameObject.SetActive(false);
    }
}
