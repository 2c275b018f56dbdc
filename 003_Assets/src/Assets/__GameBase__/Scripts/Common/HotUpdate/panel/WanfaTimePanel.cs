/*
 * Shows the time left until an absolute end time in milliseconds, read from either the server
 * clock or the game clock. The coroutine recomputes the remainder from the clock on each pass
 * instead of decrementing a counter, so the display follows the clock itself. At zero it shows a
 * waiting message, pauses, runs the callback if one was given and hides.
 */
using System;
using UnityEngine;
using System.Collections;
using mygui2;

class WanfaTimePanel : MyPanel2
{
    long _e_time;

    bool _is_server;
    Action _callback;

    GameObject _time;

    public static WanfaTimePanel Show(long e_time,bool is_server, object callback = null)
    {
        var panel = new WanfaTimePanel();
        // The cast throws InvalidCastException if callback is an object that isn't an Action.
        panel.ShowTimePanel(e_time,is_server, (Action)callback);
        return panel;
    }

    protected override void OnInit()
    {
        _time = FindChild("time", false, true);
    }

    void ShowTimePanel(long e_time,bool is_server, Action callback)
    {
        _is_server = is_server;
        _e_time = e_time;
        _callback = callback;
        Show();
    }

    protected override void OnShow()
    {
        StartTask("StartTask", ShowEffect());
    }

    IEnumerator ShowEffect()
    {
        int left_second = GetLeftSecond();
        while (left_second > 0)
        {
            mygui_ext.SetText(_time, TimeUtils.Format_Time_By_Seconds(left_second, false));

            // The clock is re-read after each pause, so a delayed pass still shows the true
            // remainder.
            yield return 500;
            left_second = GetLeftSecond();
        }

        mygui_ext.SetText(_time, "等待结算");
        yield return 500;

        if (_callback != null)
        {
            _callback();
        }

        Hide();
    }

    int GetLeftSecond()
    {
        long server_time = 0;
        if (_is_server == false)
        {
            server_time = TimeUtils.GetGameTimeMs();
        }
        else
        {
            server_time = TimeUtils.GetServerTimeMs();
        }

        // Integer division truncates, so an end time of 10500 against a clock of 7000 gives 3. A
        // time already past is clamped to 0, which ends the loop.
        int left_second = (int)((_e_time - server_time) / 1000);

        if (left_second < 0)
        {
            left_second = 0;
        }

        return left_second;
    }
}
