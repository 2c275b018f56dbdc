/*
 * Shows blocking network messages through two static entry points. ShowMaintain builds a new panel
 * on each call at depth 8000 and runs the caller's callback on any click. ShowDisconnect reuses
 * one static instance at depth 7100 and only sets it up when it is not already showing. Clicking
 * that panel restarts the loader, either to reconnect or to change account. GetPanelState reports
 * that instance's state as a string.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using mygui2;


public class NetworkStatusPanel : MyPanel2
{
    private string _text;
    private bool _hide_when_click;
    private Action _click_callback;

    public NetworkStatusPanel()
        : base("network_status_panel")
    {
        _show_mode = ShowMode.ReplaceCurrent;
    }

    protected override void OnShow()
    {
        SetText("content/text", _text);
    }

    /// <summary>
    /// Any click id runs the callback first, then plays the hide animation if the flag is set.
    /// </summary>
    protected override void OnClick(string id)
    {
        if (_click_callback != null) _click_callback();
        if (_hide_when_click) PlayHide();
    }

    public override bool OnPressBack()
    {
        return false;
    }

    public static void ShowMaintain(string text, Action callback)
    {
        
        NetworkStatusPanel panel = new NetworkStatusPanel();
        panel._depth = 8000;
        panel._text = text;
        panel._hide_when_click = true;
        panel._click_callback = callback;
        panel.Show();
        
    }

    /// <summary>
    /// The one shared disconnect panel, created on first use and kept for later calls.
    /// </summary>
    static NetworkStatusPanel _disconnect_panel; 

    public static void ShowDisconnect(bool bShow, bool is_kick_by_other = false)
    {
        if (bShow)
        {
            if (_disconnect_panel == null) _disconnect_panel = new NetworkStatusPanel();
            // Calls made while it is already showing are ignored, even if is_kick_by_other
            // differs, so the first message and restart type stay.
            if (!_disconnect_panel.IsShow)
            {
                // 被踢时使用不同的提示
                string t = Lang.GetString(is_kick_by_other ? "error_net_kick_by_other" : "error_net_disconnect");

                _disconnect_panel._depth = 7100;
                _disconnect_panel._text = t;
                _disconnect_panel._hide_when_click = true;
                _disconnect_panel._click_callback = delegate()
                {
                    RestartType type = RestartType.Reconnect;
                    // Being kicked by another login changes account only in JP builds; everywhere
                    // else it reconnects.
                    if (is_kick_by_other && BaseApp.IsJP) type = RestartType.ChangeAccount;
                    BaseMM.base_loader.Restart(type);
                };
                _disconnect_panel._background_mode = BackgroundMode.SolidColor;

                _disconnect_panel.Show();
            }
        }
        else
        {
            if (_disconnect_panel != null)
            {
                // Hiding keeps the instance, so the next ShowDisconnect reuses it.
                _disconnect_panel.Hide();
            }
        }
    }

    public static string GetPanelState()
    {
        // Visible is checked before IsShow, so "IsShow" means the panel is shown but not visible.
        if (_disconnect_panel == null) return "Null";
        else if (_disconnect_panel.Visible) return "Visible";
        else if (_disconnect_panel.IsShow) return "IsShow";
        else return "Not Show";
    }
}
