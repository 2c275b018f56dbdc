/*
 * Runs the entry panel for the junbei activity. On show, it fills six sprites and two localized
 * texts. A click on one fixed id closes the panel. Any other click checks the server time against
 * the war window in the shared junbei model, then either shows a tip or enters directly through
 * the team plugin. Hiding the panel outside the junbei scene disconnects dynamic_pk.
 */
using System;
using mygui2;
using UnityEngine;
using JLSGUbWRWlHBPFk832;

public class JunbeiEnterPanel : MyPanel2
{
    /// <summary>
    /// Cached in OnInit from PluginMM.junbei.model, and OnClick reads its _war_time, so OnInit must
    /// run before any click.
    /// </summary>
    private JunbeiModel _model;

    protected override void OnInit()
    {
        base.OnInit();
        this._model = PluginMM.junbei.model;
    }

    protected override void OnShow()
    {
        mygui_ext.SetSprite(base.FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(687500), false, true), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(687526));
        mygui_ext.SetSprite(base.FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(687568), false, true), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(687594));
        mygui_ext.SetSprite(base.FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(687636), false, true), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(687662));
        mygui_ext.SetSprite(base.FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(687704), false, true), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(687732));
        mygui_ext.SetSprite(base.FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(687774), false, true), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(687802));
        mygui_ext.SetSprite(base.FindChild(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(687844), false, true), sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(687872));
        base.SetText(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(643842), Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(687914)));
        base.SetText(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(687954), Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(687978)));
        return;
    }

    protected override void OnHide()
    {
        // When the panel closes while the junbei scene is already current, the dynamic_pk
        // connection is kept for that scene.
        if (PluginMM.junbei.IsCurrentJunbeiScene())
        {
            return;
        }
        PluginMM.dynamic_pk.Disconnect();
    }

    protected override void OnClick(String id)
    {
        // Only this id closes the panel; every other clicked id is handled as a request to enter.
        if (id == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(271870))
        {
            base.Hide();
            return;
        }
        int now_sec = TimeUtils.GetServerTimeSec();
        // Both bounds are inclusive: with prepare_time 1000 and finish_time 2000, seconds 1000 and
        // 2000 enter, while 999 or 2001 show the tip.
        Boolean is_open = now_sec >= this._model._war_time.prepare_time && now_sec <= this._model._war_time.finish_time;
        if (!is_open)
        {
            BaseMM.notice.ShowTip(Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(688018)), false, false);
            return;
        }
        PluginMM.team.EnterDirect(0x16, 0);
        return;
    }
}
