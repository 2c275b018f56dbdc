/*
 * Warns an idle player before they are forced out of the empire war, showing a countdown that is
 * refreshed on every pass of a coroutine started when the panel opens. When the player's idle time
 * reaches its limit, the coroutine makes the player leave the war and hides the panel. Clicking
 * either of two controls, or hiding the panel, registers a player action through DoOpertion.
 */
using System.Collections;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class EmpireQuitWarningPanel : mygui2.MyPanel2
{
    public string helpinfo;
    public string title;
    protected override void OnShow()
    {
        StartTask(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(234200), _UpdateQuitTime());
    }

    private IEnumerator _UpdateQuitTime()
    {
        while (true)
        {
            if (TimeUtils.GetGameTimeMs() - PluginMM.mainRole.LastActionTime < 90000)
            {
                // Seconds left are counted from the 90000 limit, with /1000 treating time as
                // milliseconds. Idle 30000 gives 60, idle 89500 gives ceil(500/1000) = 1, and idle
                // 0 gives 90.
                int t = Mathf.CeilToInt((60000 - (TimeUtils.GetGameTimeMs() - PluginMM.mainRole.LastActionTime - 30000)) / 1000f);
                this.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(189220), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(658104), t));
            }
            else
            {
                // The loop keeps running after this, so it relies on Hide stopping the task.
                PluginMM.empire.model.ForceLeave();
                Hide();
            }

            yield return 500;
        }
    }

    protected override void OnHide()
    {
        PluginMM.mainRole.DoOpertion();
    }

    protected override void OnClick(string id)
    {
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(270756) || id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273536))
        {
            PluginMM.mainRole.DoOpertion();
            Hide();
        }
    }
}
