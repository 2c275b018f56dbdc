/*
 * Offers two QQ login buttons over the loading background. Each button sets the SDK's QQ login
 * type (0 for the first, 1 for the second), but only when the SDK is supported and the build's
 * ly_name is "qq". It then hides the panel and calls Login when logintype is 1, or ReLogin when it
 * is 2.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class SelectQQPanel : MyPanel2
{
    public int logintype = 1; // 1:登陆;2:切换账号

    public SelectQQPanel()
        : base("select_login_panelv118")
    {
        _show_mode = ShowMode.ReplaceCurrent;
    }

    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        gameObject.GetComponent<RawImage>().texture = Resources.Load("images/loading/bg_loading", typeof(Texture)) as Texture;
    }

    protected override void OnClick(string id)
    {
        if (id == "btn1")
        {
            if (App.sdk.IsSupported && BuilderConfig.ly_name == "qq")
            {
                App.sdk.CallSDKFunc("SetQQLogintype", 0);
            }

            // The panel hides before the SDK call. With any logintype other than 1 or 2, it just
            // closes.
            Hide();

            if (logintype == 1)
            {
                App.sdk.Login();
            }
            else if (logintype == 2)
            {
                App.sdk.ReLogin();
            }
        }
        else if (id == "btn2")
        {
            if (App.sdk.IsSupported && BuilderConfig.ly_name == "qq")
            {
                App.sdk.CallSDKFunc("SetQQLogintype", 1);
            }

            Hide();

            if (logintype == 1)
            {
                App.sdk.Login();
            }
            else if (logintype == 2)
            {
                App.sdk.ReLogin();
            }
        }
    }
}
