/*
 * Shows the SDK user code and the password fetched for it. Each show requests a new code from the
 * SDK and clears both text fields and the stored password. The SDK's code-ready and password-ready
 * events both run updateview, which loads the code picture and copies the stored password into its
 * text. Confirm sends the typed code to the SDK and rejects an empty one with a tip.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class LoginGetcodePanel : MyPanel2
{
    private Text m_code_text_go;
    private Text m_pass_text_go;


    public LoginGetcodePanel()
        : base("login_getcode_panel")
    {
        _hide_when_click_outside = true;
        _show_mode = ShowMode.ReplaceCurrent;
        _depth = 5000;
        _background_mode = BackgroundMode.SolidColor;

        BaseMM.sdk.OnUsercodeOk += updateview;
        BaseMM.sdk.OnGetpasswdOK += updateview;
    }

    protected override void OnInit()
    {
        m_code_text_go = FindChild("text_code/Text").GetComponent<Text>();
        m_pass_text_go = FindChild("text_pass/Text").GetComponent<Text>();
    }

    protected override void OnShow()
    {
        App.sdk.CallSDKFunc("getUserCode");
        // The stored password is cleared before any callback arrives, so a password from an
        // earlier request is not shown again.
        BaseMM.sdk.getcode_password = "";
        m_code_text_go.text = "";
        m_pass_text_go.text = "";
    }

    private void updateview()
    {
        if (!Visible) return;

        string piciname = BaseMM.sdk.code_picname;
        // The picture loads only for a non-empty name, but the password text is always
        // overwritten, possibly with an empty string.
        if (piciname != "")
        {
            StartTask("loadtexture", LoginControl.LoadTexture(piciname, gameObject));
        }
        m_pass_text_go.text = BaseMM.sdk.getcode_password;
    }

    protected override void OnClick(string id)
    {
        if (id == "btn_fresh")
        {
            App.sdk.CallSDKFunc("getUserCode");
        }
        else if( id== "btnsure")
        {
            string code = m_code_text_go.text;
            // An empty code shows a localized tip instead of calling the SDK.
            if (code == "")
            {
                BaseMM.notice.ShowTip(Lang.GetString("login_usercode_empty"));
            }
            else
                App.sdk.CallSDKFunc("getInheritPwd", code);
        }
    }
}
