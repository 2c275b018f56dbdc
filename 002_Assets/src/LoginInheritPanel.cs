/*
 * Takes over an account using a code and a password. Each show requests a user code from the SDK
 * and clears both inputs. The SDK's code-ready event runs updateview, which loads the code picture
 * into the panel. Confirm requires both fields and passes them to the SDK's setInheritByPwd.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class LoginInheritPanel : MyPanel2
{
    private Text m_code_text_go;
    private Text m_pass_text_go;

    public LoginInheritPanel()
        : base("login_inherit_panel")
    {
        _hide_when_click_outside = true;
        _show_mode = ShowMode.ReplaceCurrent;
        _background_mode = BackgroundMode.SolidColor;

        BaseMM.sdk.OnUsercodeOk += updateview;
    }

    protected override void OnInit()
    {
        m_code_text_go = FindChild("text_code/Text").GetComponent<Text>();
        m_pass_text_go = FindChild("text_pass/Text").GetComponent<Text>();
    }

    protected override void OnShow()
    {
        App.sdk.CallSDKFunc("getUserCode");
        m_code_text_go.text = "";
        m_pass_text_go.text = "";
    }

    private void updateview()
    {
        if (!Visible) return;

        string piciname = BaseMM.sdk.code_picname;
        // The picture task starts for any non-null name, including an empty one.
        if (piciname != null)
        {
            StartTask("loadtexture", LoginControl.LoadTexture(piciname, gameObject));
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "btn_fresh")
        {
            App.sdk.CallSDKFunc("getUserCode");
        }
        else if (id == "btnsure")
        {
            string code = m_code_text_go.text;
            string pass = m_pass_text_go.text;

            // The code is checked first, so when both fields are empty only the code tip is shown.
            if (code == "")
            {
                BaseMM.notice.ShowTip(Lang.GetString("login_usercode_empty"));
            }
            else if (pass == "")
            {
                BaseMM.notice.ShowTip(Lang.GetString("login_passwrd_empty"));
            }
            else
                App.sdk.CallSDKFunc("setInheritByPwd", code, pass);
        }
    }
}
