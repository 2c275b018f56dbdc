/*
 * Shakes a UI element by tweening its anchored position back and forth along one axis, stepped
 * each frame by a Task that Start launches. The coroutine never ends, alternating between two
 * targets offset from the starting position.
 */
using UnityEngine;
using System.Collections;
using System;

public class MoveShakeAnim : MonoBehaviour {
    RectTransform _rt;
    Task m_task;
    public float anitime;
    public int shakeDis;

    public enum ShakeDirection
    {
        vertical,
        horizontal
    }

    public ShakeDirection direction;
    void Start() {
        // The as cast leaves _rt null if the object has no RectTransform.
        _rt = this.gameObject.transform as RectTransform;
        if (m_task == null)
            m_task = new Task();
        m_task.Start(_Showtask());
    }

    // Update is called once per frame
    void Update() {
        if (m_task == null)
            return;
        m_task.Update();
    }

    IEnumerator _Showtask()
    {
        Vector2 oldpos = new Vector2();
        Action _finish = () =>
        {
            _rt.anchoredPosition = oldpos;
        };
        // The start position is captured before any movement so that the action passed to
        // Task.SetLeave can put the element back there.
        oldpos.x = _rt.anchoredPosition.x;
        oldpos.y = _rt.anchoredPosition.y;
        Task.SetLeave(_finish);

        Vector2 p;
        Vector2 p1;
        p = new Vector2();
        // Any direction other than vertical offsets x; vertical offsets y.
        if (direction != ShakeDirection.vertical)
        {
            p.x = _rt.anchoredPosition.x + shakeDis;
            p.y = _rt.anchoredPosition.y;
        }
        else
        {
            p.x = _rt.anchoredPosition.x;
            p.y = _rt.anchoredPosition.y + shakeDis;
        }
        // Example: with horizontal direction, start x 0 and shakeDis 10, p.x is 10 and p1.x is
        // -20.
        p1 = new Vector2();
        if (direction != ShakeDirection.vertical)
        {
            p1.x = _rt.anchoredPosition.x - 2 * shakeDis;
            p1.y = _rt.anchoredPosition.y;
        }
        else
        {
            p1.x = _rt.anchoredPosition.x;
            p1.y = _rt.anchoredPosition.y - 2 * shakeDis;
        }
        // The first leg moves shakeDis in anitime; each loop leg then spans 3 * shakeDis in
        // anitime * 2.
        yield return Task.Call(TweenUtils.MovePos(_rt, p, anitime, true));

        while (true)
        {
            yield return Task.Call(TweenUtils.MovePos(_rt, p1, anitime * 2, true));
            yield return Task.Call(TweenUtils.MovePos(_rt, p, anitime * 2, true));
        }
    }
}
