/*
 * Blinks a UI element by switching its CanvasGroup alpha between visible and hidden in an endless
 * loop, stepped each frame by a Task that Start launches.
 */
using UnityEngine;
using System.Collections;
using System;

public class ShowHideAnim : MonoBehaviour {
    CanvasGroup _canvas_group;
    Task m_task;
    public int showtime;
    public int hidetime;
    void Start () {
        if (m_task == null)
            m_task = new Task();
        _canvas_group = GameObjectUtils.GetOrCreateComponent<CanvasGroup>(this.gameObject);
        m_task.Start(_Showtask());
    }

    // Update is called once per frame
    void Update () {
        if (m_task == null)
            return;
        m_task.Update();
    }

    IEnumerator _Showtask()
    {
        Action _finish = () =>
        {
        };
        Task.SetLeave(_finish);

        while (true)
        {
            _canvas_group.alpha = 1f;
            // The wait yielded to Task is the public showtime or hidetime scaled by 1000.
            yield return showtime * 1000;
            _canvas_group.alpha = 0f;
            yield return hidetime * 1000;
        }
    }
}
