/*
 * Shows the login notice from the login model and lets the player tick a checkbox that is saved in
 * player prefs. The key is built from the notice's time, so each notice gets its own saved value.
 * Hiding the panel runs the optional callback, which lets the caller continue after the notice
 * closes.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;


/// <summary>
/// Notice content; time also serves as the suffix of the preference key.
/// </summary>
public class LoginNoticeInfo
{
    public string title = "";
    public string text = "";
    public int time = 0;
}


public class LoginNoticePanel : MyPanel2
{
    /// <summary>
    /// Prefix for the notice preference keys.
    /// </summary>
    public const string NoticePreName = "loginnotice";

    private LoginModel m_model;

    /// <summary>
    /// Run on every hide, if set.
    /// </summary>
    public System.Action callback;

    public LoginNoticePanel()
        : base("login_notice_panel")
    {
        _hide_when_click_outside = true;
        _show_mode = ShowMode.ReplaceCurrent;
        _background_mode = BackgroundMode.SolidColor;
    }

    protected override void OnInit()
    {
        m_model = BaseMM.login.model;
    }

    protected override void OnShow()
    {
        updateview();
    }

    protected override void OnChange(string id)
    {
        if (id == "btn_check")
        {
            // For a notice time of 42, the key is "loginnotice42". Checking the box saves the
            // current DateTime ticks, and unchecking saves 0.
            string key = NoticePreName + m_model.notice_info.time;
            if (FindChild("btn_check").GetComponent<Toggle>().isOn)
            {
                Log.LogInfo("set lasttime:{0}", System.DateTime.Now.Ticks);
                MyPlayerPrefs.SetLong(key, System.DateTime.Now.Ticks);
            }
            else
            {
                Log.LogInfo("set lasttime:{0}", 0);
                MyPlayerPrefs.SetLong(key, 0);
            }
        }
    }

    void updateview()
    {
        mygui_ext.SetText(FindChild("title"), m_model.notice_info.title);
        mygui_ext.SetText(FindChild("bg/textbox/text"), m_model.notice_info.text);
        // The checkbox starts unchecked on each show.
        FindChild("btn_check").GetComponent<Toggle>().isOn = false;
    }
    protected override void OnHide()
    {
        if (callback != null) callback();
    }

    protected override void OnClick(string id)
    {
    }
}
