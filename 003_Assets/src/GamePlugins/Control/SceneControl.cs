/*
 * Scene transitions run as coroutines: Leave shows an effect on a topmost panel, flags a transfer,
 * enters the destination scene, then nearly hides the panel shortly before the duration ends, and
 * WaitEntryIndexChange polls the model until its entry index moves or an entry error appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using scenario;
using entity;
using mainui;
using mygui2;



partial class SceneControl : Control
{
    IEnumerator Leave(int dst_scene_id, int eft_id, float duration)
    {
        Log.LogInfo("SceneControl.Leave begin");

        TopmostEffectPanel panel = new TopmostEffectPanel();
        panel.Show();
        SimpleEffect se = panel.PlayEffect(eft_id.ToString(), null, Vector2.zero, 0f, -5);
        // The effect must survive the scene switch that EnterScene performs while it plays.
        se.hide_when_leave_scene = false;
        _is_transmit = true;

        // The callback repeats the end-of-transfer cleanup, so the panel and flag are also reset
        // through this path.
        Task.SetLeave(() =>
        {
            panel.selfAlpha = 0.01f;
            _is_transmit = false;
        });

        float wait_end = Time.time + duration;
        // If the effect stays invisible for the whole duration, the scene is entered at once and
        // this coroutine does no cleanup itself.
        while (!se.IsVisible)
        {
            if (Time.time >= wait_end)
            {
                EnterScene(dst_scene_id);
                yield break;
            }
            yield return null;
        }

        float start_time = Time.time;
        float end_time = start_time + duration;
        // Example: duration 2 starting at time 10 gives end 12, with the panel faded at 11.8.
        float b = end_time - 0.2f;

        yield return 500;
        EnterScene(dst_scene_id);

        while (Time.time < b)
            yield return null;

        panel.selfAlpha = 0.01f;
        _is_transmit = false;

        while (Time.time < end_time)
            yield return null;

        Log.LogInfo("SceneControl.Leave end");
    }

    IEnumerator WaitEntryIndexChange()
    {
        int entry_index = model.entry_index;

        // The wait also ends on an entry error, so callers must check is_enter_error themselves.
        while (model.entry_index == entry_index && !model.is_enter_error)
            yield return 100;
    }
}
