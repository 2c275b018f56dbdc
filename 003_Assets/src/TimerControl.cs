/*
 * Runs an endless coroutine that drives periodic work from client time. It requests server time
 * every 30 seconds and sends the status tied to fang_chengmi_flag at a configurable interval. It
 * also raises the one-second and one-minute events and fires a day-change notice when the server
 * date rolls over. Subscribers join those events through lock-free add and remove accessors. model
 * must be assigned before StartSyncServerTime runs, because the coroutine reads it immediately.
 */
using System;
using System.Collections;
using UnityEngine;

class TimerControl : Control
{
    public TimerModel model;
    //执行1秒一次
    public event Action TimeEvent_1s
    {
        add
        {
            Action i;
            Action j;
            i = _timeEvent1s;

            // Retries until the field still holds the snapshot at the moment of the swap, so
            // concurrent subscribes or unsubscribes are not lost.
            do
            {
                j = i;
                i = System.Threading.Interlocked.CompareExchange<Action>(ref _timeEvent1s, j + value, i);
            } while (i != j);
        }
        remove
        {
            Action i;
            Action j;
            i = _timeEvent1s;

            do
            {
                j = i;
                i = System.Threading.Interlocked.CompareExchange<Action>(ref _timeEvent1s, j - value, i);
            } while (i != j);
        }

    }
    private Action _timeEvent1s;

    //执行1分钟一次
    public event Action TimeEvent_1m
    {
        add
        {
            Action i;
            Action j;
            i = _timeEvent1m;

            do
            {
                j = i;
                i = System.Threading.Interlocked.CompareExchange<Action>(ref _timeEvent1m, j + value, i);
            } while (i != j);
        }
        remove
        {
            Action i;
            Action j;
            i = _timeEvent1m;

            do
            {
                j = i;
                i = System.Threading.Interlocked.CompareExchange<Action>(ref _timeEvent1m, j - value, i);
            } while (i != j);
        }


    }
    private Action _timeEvent1m;

    /// <summary>
    /// This interval is in seconds and is compared against whole-second client time in the loop.
    /// </summary>
    public int fangchengmi_spacetime = 30;
    private Task _task;

    public override void OnAppInit()
    {
    }

    public void Update()
    {
    }

    /// <summary>
    /// Creates the Task once, then starts the SyncServerTime coroutine on it.
    /// </summary>
    public void StartSyncServerTime()
    {
        if (_task == null)
        {
            _task = new Task(true);
        }
        _task.Start(SyncServerTime());
    }

    private IEnumerator SyncServerTime()
    {
        // All markers start at 0, so every interval check fires on the first pass.
        long lastSyncTime = 0L;
        long lastAntiTime = 0L;
        long lastSecondTime = 0L;
        long lastMinuteTime = 0L;
        int lastDay = 0;
        // Day-change checks are skipped until the model raises this above zero.
        model.get_time_count = 0;

        while (true)
        {
            long nowMs = TimeUtils.GetClientTimeMs();
            // Whole seconds are truncated, so 12999 ms and 12000 ms both give 12.
            long now = nowMs / 1000L;

            if (now - lastSyncTime >= 30L)
            {
                lastSyncTime = now;
                if (PluginApp.network.IsConnected)
                {
                    model.SendGetServerTime();
                }
            }

            if (now - lastAntiTime >= fangchengmi_spacetime)
            {
                lastAntiTime = now;
                if (model.fang_chengmi_flag)
                {
                    model.updateIndugleTime();
                    model.SendAntiStatus();
                }
            }

            if (now - lastSecondTime >= 1L)
            {
                lastSecondTime = now;
                if (_timeEvent1s != null)
                {
                    // Routing exceptions to the handler keeps the loop alive, though a throwing
                    // subscriber stops the rest of that invocation list for this tick.
                    try
                    {
                        _timeEvent1s();
                    }
                    catch (Exception ex)
                    {
                        MyExpception.HandleException(ex);
                    }
                }

                // The minute check sits inside the second check, so it is evaluated at most once
                // per elapsed second.
                if (now - lastMinuteTime >= 60L)
                {
                    lastMinuteTime = now;
                    if (_timeEvent1m != null)
                    {
                        try
                        {
                            _timeEvent1m();
                        }
                        catch (Exception ex)
                        {
                            MyExpception.HandleException(ex);
                        }
                    }
                }

                if (model.get_time_count > 0)
                {
                    // The day is taken from server time with a -3000 offset applied.
                    DateTime serverTime = TimeUtils.GetServerTimeAsDateTime_Offset(-3000L);
                    int day = serverTime.Day;
                    if (lastDay != day)
                    {
                        // A lastDay of 0 means this is the first reading, which is only recorded.
                        // lastDay is also updated when login data is absent, so that change is not
                        // fired later.
                        if (lastDay != 0 && PluginMM.scene.model.has_get_logined_data)
                        {
                            PluginMM.FireOnDayChange();
                            PluginApp.network.SendPacket(OpCodes_C2S.C2M_CHARATER_GET_OVER_DAY_MSG);
                        }
                        lastDay = day;
                    }
                }
            }

            // The coroutine hands control back to the Task with 500 before the next pass.
            yield return 500;
        }
    }
}
