/*
 * Shows the rules panel. It closes when the player clicks outside it or confirms, and the exit
 * button quits the application.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class LoginRulePanel : MyPanel2
{
    public LoginRulePanel()
        : base("login_rule_panel")
    {
        _hide_when_click_outside = true;
        _show_mode = ShowMode.ReplaceCurrent;
        _background_mode = BackgroundMode.SolidColor;
    }

    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
    }

    protected override void OnClick(string id)
    {
        if (id == "btn_exit")
        {
            Log.LogInfo("exit");
            // Exit ends the whole application, not just this panel.
            Application.Quit();
        }
        else if (id == "btnsure")
        {
            Hide();
        }
    }
}
