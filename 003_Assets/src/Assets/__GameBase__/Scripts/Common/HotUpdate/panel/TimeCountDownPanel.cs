/*
 * Shows a panel that counts whole seconds down as formatted time text, with an optional title.
 * ShowMMSS builds the panel, stores its arguments in fields and calls Show, and OnShow reads those
 * fields. With auto_count on, OnShow starts the ShowEffect coroutine. Otherwise the fixed time
 * stays on screen until StartCount starts it. When the count ends, the coroutine plays a camera
 * shock, pauses, runs the callback if one was given and hides the panel.
 */
using System;
using System.Collections;
using UnityEngine;
using mygui2;

class TimeCountDownPanel : MyPanel2
{
    GameObject _time_text;

    Action _callback;
    Int32 _second;
    string _title;
    bool _auto_count;

    public static TimeCountDownPanel ShowMMSS(object title, int second, Action callback = null, bool auto_count = true)
    {
        var panel = new TimeCountDownPanel();
        // The cast throws InvalidCastException if title is a non-string object.
        panel._ShowMMSS((string)title, second, (Action)callback, auto_count);
        return panel;
    }

    protected override void OnInit()
    {
        _time_text = FindChild("time", false, true);
    }

    void _ShowMMSS(string title, int second, Action callback, bool auto_count)
    {
        _auto_count = auto_count;
        _second = second;
        _callback = callback;
        _title = title;

        Show();
    }

    protected override void OnShow()
    {
        // An empty or null title hides both the title and its background.
        if (string.IsNullOrEmpty(_title))
        {
            SetActive("title", false);
            SetActive("title_bg", false);
        }
        else
        {
            SetActive("title_bg", true);
            SetActive("title", true);
            SetText("title", _title);
        }

        if (_auto_count)
        {
            StartTask("StartTask", ShowEffect());
        }
        else
        {
            // Only the starting value is shown here. _second is left untouched so StartCount can
            // count down from it later.
            mygui_ext.SetText(_time_text, TimeUtils.Format_Time_By_Seconds(_second, false));
        }
    }

    public override bool OnPressBack()
    {
        return true;
    }

    public void StartCount()
    {
        StartTask("StartTask", ShowEffect());
    }

    IEnumerator ShowEffect()
    {
        // The value is displayed before each decrement, so a start of 3 shows 3, 2, 1. A start of
        // zero or less goes straight to the shock.
        while (_second > 0)
        {
            mygui_ext.SetText(_time_text, TimeUtils.Format_Time_By_Seconds(_second, false));

            yield return 1000;
            _second--;
        }

        PluginMM.camera.PlayShock();
        yield return 1000;

        if (_callback != null)
        {
            _callback();
        }

        Hide();
    }
}
